/*
 * Wraps a Revit text note type and adds nothing beyond Element.
 */
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class TextNoteType : Element
    {
        public TextNoteType(Autodesk.Revit.DB.Element e) : base(e)
        {
        }
    }
}

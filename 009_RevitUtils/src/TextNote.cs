/*
 * Wraps a Revit text note. Text passes straight through to the note, and its type is exposed as a
 * TextNoteType wrapper.
 */
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class TextNote : Element
    {
        public TextNote(Autodesk.Revit.DB.Element e) : base(e)
        {
        }

        public string Text
        {
            get
            {
                return ((Autodesk.Revit.DB.TextNote)_element).Text;
            }
            set
            {
                ((Autodesk.Revit.DB.TextNote)_element).Text = value;
            }
        }

        public global::RevitUtils.TextNoteType TextNoteType
        {
            get { return new TextNoteType(((Autodesk.Revit.DB.TextNote) _element).TextNoteType); }
            // The assigned wrapper must hold a Revit TextNoteType; otherwise the cast throws
            // InvalidCastException.
            set { ((Autodesk.Revit.DB.TextNote)_element).TextNoteType = (Autodesk.Revit.DB.TextNoteType)value.RevitElement; }
        }
    }
}

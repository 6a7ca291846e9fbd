/*
 * Wraps the element type of an annotation symbol as a Symbol.
 */
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class AnnotationSymbolType : Symbol
    {
        public AnnotationSymbolType(Autodesk.Revit.DB.Element s) : base(s) { }
    }

}

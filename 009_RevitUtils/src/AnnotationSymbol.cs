/*
 * Wraps an annotation symbol element and exposes its symbol type, building a new type wrapper on
 * each read.
 */
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class AnnotationSymbol : Element
    {
        public AnnotationSymbol(Autodesk.Revit.DB.Element e) : base(e)
        { }
        public AnnotationSymbolType AnnotationSymbolType
        {
            get
            {
                return new AnnotationSymbolType( ((Autodesk.Revit.DB.AnnotationSymbol)this._element).AnnotationSymbolType);
            }
        }
    }
}

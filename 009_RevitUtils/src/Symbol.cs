/*
 * Wraps a Revit element type and picks the most specific wrapper class for it.
 */
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class Symbol : RevitUtilsObject
    {
        protected Autodesk.Revit.DB.Element _symbol;

        public Symbol(Autodesk.Revit.DB.Element s)
        {
            _symbol = s;
        }

        public global::RevitUtils.Parameter get_Parameter(string name)
        {
            // Looks the parameter up by name and returns null when the type has no parameter with
            // that name.
            Autodesk.Revit.DB.Parameter p = _symbol.LookupParameter(name);
            if (p == null) return null;
            return new global::RevitUtils.Parameter(p);
        }

        public int Id
        {
            get { return _symbol.Id.IntegerValue; }
        }

        /// <summary>
        /// Checks run in the order WallType, AnnotationSymbolType, FamilySymbol; anything else
        /// falls back to a plain Symbol. IsSymbol is true only for those three, so it returns false
        /// for any element this factory wraps as a plain Symbol.
        /// </summary>
        public static Symbol GetSymbolFromAutodeskType(Autodesk.Revit.DB.Element s)
        {
            if (s is Autodesk.Revit.DB.WallType) return new WallType(s);
            if (s is Autodesk.Revit.DB.AnnotationSymbolType) return new AnnotationSymbolType(s);
            if (s is Autodesk.Revit.DB.FamilySymbol) return new FamilySymbol(s);
            return new Symbol(s);
        }

        public static bool IsSymbol(Autodesk.Revit.DB.Element s)
        {
            if (s is Autodesk.Revit.DB.WallType) return true;
            if (s is Autodesk.Revit.DB.AnnotationSymbolType) return true;
            if (s is Autodesk.Revit.DB.FamilySymbol) return true;
            return false;
        }
    }
}

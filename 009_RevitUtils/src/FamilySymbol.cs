namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit family type.
    /// </summary>
    public class FamilySymbol : Symbol
    {
        public FamilySymbol(Autodesk.Revit.DB.Element s) : base(s) { }

        public Family Family
        {
            get { return new Family(((Autodesk.Revit.DB.FamilySymbol)_symbol).Family); }
        }
    }
}

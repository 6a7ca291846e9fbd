namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit family instance such as a door or window.
    /// </summary>
    public class FamilyInstance : Element
    {
        public FamilyInstance(Autodesk.Revit.DB.Element e) : base(e) { }

        public FamilySymbol Symbol
        {
            get
            {
                if (((Autodesk.Revit.DB.FamilyInstance)_element).Symbol == null) return null;
                return new FamilySymbol(((Autodesk.Revit.DB.FamilyInstance)_element).Symbol);
            }
        }

        /// <summary>
        /// The element hosting the instance, for a door its wall; null when unhosted.
        /// </summary>
        public Element Host
        {
            get { return GetElementFromAutodeskType(((Autodesk.Revit.DB.FamilyInstance)_element).Host); }
        }

        /// <summary>
        /// The direction the instance faces, for a door the side it opens to.
        /// </summary>
        public XYZ FacingOrientation
        {
            get { return new XYZ(((Autodesk.Revit.DB.FamilyInstance)_element).FacingOrientation); }
        }
    }
}

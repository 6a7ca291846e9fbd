/*
 * Wraps a Revit category and passes through its name; the wrapped category is fixed at
 * construction.
 */
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class Category
    {
        private Autodesk.Revit.DB.Category _category;

        public Category(Autodesk.Revit.DB.Category c)
        {
            _category = c;
        }
       

        public string Name
        {
            get { return _category.Name; }
        }
    }

}

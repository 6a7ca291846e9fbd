using System.Collections.Generic;
using RevitUtils;

namespace MatchInstanceParameters
{
    public class ParameterTypeFinder
    {
        /// <summary>
        /// The elements an ElementId parameter can be set to: those of the same kind and category
        /// as the element it points at (Id). Empty when it points at nothing.
        /// </summary>
        public static List<Element> FindValidParameters(MIPParameter mipParameter, Application application)
        {
            List<Element> validElements = new List<Element>();
            ElementId id = new ElementId();
            id.Value = mipParameter.Id;
            Element current = application.ActiveDocument.get_Element(id);
            if (current == null)
            {
                return validElements;
            }

            string categoryName = current.Category != null ? current.Category.Name : null;
            foreach (Element element in application.ActiveDocument.Elements)
            {
                if (element.RevitElement.GetType() == current.RevitElement.GetType() &&
                    (element.Category != null ? element.Category.Name : null) == categoryName)
                {
                    validElements.Add(element);
                }
            }
            return validElements;
        }
    }
}

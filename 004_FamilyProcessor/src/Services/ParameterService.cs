/*
 * Wraps a family document and reads its family parameters from the FamilyManager on request.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace FamilyProcessor.Services
{
    public class ParameterService
    {
        // variable for documents
        private Document document;
        public ParameterService(Document document)
        {
            this.document = document;
        }
        public List<FamilyParameter> GetParameters()
        {
            // The list is built anew on every call, so it reflects parameters added or removed
            // since the previous call.
            List<FamilyParameter> parameters = document.FamilyManager.GetParameters().ToList();
            return parameters;
        }
    }
}

// Stand-in for the host API's linked models (Autodesk.Revit.DB.RevitLinkType / RevitLinkInstance): a link type's
// Name is the file name of another model file in the host model's folder (<Element Id="60" Class="RevitLinkType"
// Name="Architecture.rvt"/>, placed by <Element Id="61" Class="RevitLinkInstance" Type="60"/>). As in the host,
// opening a model opens the models it links as documents of the same session.
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    internal static class LinkedModels
    {
        /// <summary>Opens each linked model that is found beside the host and not open yet.</summary>
        internal static void Open(Autodesk.Revit.ApplicationServices.Application application, Document host)
        {
            foreach (RevitLinkType type in host.Elements.Values.OfType<RevitLinkType>().ToList())
            {
                string path = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(host.PathName)), type.Name);
                if (File.Exists(path) && !application.Documents.Cast<Document>().Any(d => Path.GetFullPath(d.PathName) == path))
                    application.OpenDocumentFile(path);
            }
        }
    }
}

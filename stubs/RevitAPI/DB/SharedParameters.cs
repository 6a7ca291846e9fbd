// Stand-in for the host API's shared parameter definitions (Autodesk.Revit.DB).
using System;

namespace Autodesk.Revit.DB
{
    public class ExternalDefinition : Definition
    {
        public Guid GUID { get; internal set; }
    }
}

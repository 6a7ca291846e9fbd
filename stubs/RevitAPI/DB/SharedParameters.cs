// Stand-in for the host API's shared parameter definitions (Autodesk.Revit.DB).
using System;

namespace Autodesk.Revit.DB
{
    public class ExternalDefinition : Definition
    {
        public Guid GUID { get; internal set; }

        // ---- shared parameter file (DefinitionFile.cs) ----
        internal DefinitionGroup OwnerGroupValue;

        /// <summary>The group of the file the definition is in; setting another group of the file moves it there.</summary>
        public DefinitionGroup OwnerGroup
        {
            get { return OwnerGroupValue; }
            set
            {
                if (value == null || OwnerGroupValue == null || value.File != OwnerGroupValue.File)
                    throw new Autodesk.Revit.Exceptions.ArgumentException("The group is not in the definition's shared parameter file.");
                OwnerGroupValue.Definitions.List.Remove(this);
                value.Definitions.List.Add(this);
                OwnerGroupValue = value;
                value.File.Save();
            }
        }

        public bool Visible { get; internal set; }
        public string Description { get; internal set; }
    }
}

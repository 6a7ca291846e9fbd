/*
 * Persists the list of parameter mappings as XML in the user's application data folder. Each
 * mapping pairs a surface and a source parameter with a room parameter, plus an update flag and a
 * SurfaceToUse value. Load reads the saved list when both the folder and the file exist, then
 * appends each built-in default from GetDefaults whose Surface and SourceParameter pair is not
 * already present, so saved edits win and defaults absent from the file still appear. Save writes
 * the whole list back, replacing the file. Equals and GetHashCode define that pair as the identity
 * the merge relies on.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;

namespace RoomParameterExtractor
{
    /// <summary>
    /// XmlSerializer writes only public read/write instance properties, so the static paths and
    /// list labels below never end up in the file.
    /// </summary>
    [Serializable]
    public class ParameterMappingContainer
    {
        /// <summary>
        /// XmlSerializer rebuilds each list element through a public parameterless constructor, so
        /// one must stay available if other constructors are added.
        /// </summary>
        public ParameterMappingContainer()
        {

        }

        /// <summary>
        ///     This value is used to prepopulate the list of parameters in the list editor
        /// </summary>
        public static string FIRSTINLIST = "First material in list";
        /// <summary>
        ///     This value is used to prepopulate the list of parameters in the list editor
        /// </summary>
        public static string LASTINLIST = "Last material in list";
        /// <summary>
        ///     This value is used to prepopulate the list of parameters in the list editor
        /// </summary>
        public static string COMMADELIMITED = "Comma delimited list";

        /// <summary>
        /// Folder under the roaming application data directory; Save creates it on demand, and Load
        /// treats its absence as having no saved file.
        /// </summary>
        public static string ParameterStoragePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\IDS\Room Parameter Extractor";
        /// <summary>
        /// Full path of the XML file; it repeats the folder text of ParameterStoragePath instead of
        /// deriving from it, so both strings must be changed together.
        /// </summary>
        public static string ParameterFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\IDS\Room Parameter Extractor\Parameters.xml";

        /// <summary>
        /// These five properties are the serialized content of each element; only Surface and
        /// SourceParameter take part in equality.
        /// </summary>
        public bool Update { get; set; }
        public string Surface { get; set; }
        public string SourceParameter { get; set; }
        public string RoomParameter { get; set; }
        public string SurfaceToUse { get; set; }

        /// <summary>
        ///     This method saves the list of parameters to disk in an xml file
        /// </summary>
        /// <param name="parameterMappingList">the list of parameters to save</param>
        public static void Save(List<ParameterMappingContainer> parameterMappingList)
        {
            // The list is serialized into memory before the disk is touched, so an exception
            // during serialization leaves any existing file as it was.
            XmlSerializer parameterMappingSerializer = new XmlSerializer(typeof(List<ParameterMappingContainer>));
            StringWriter textWriter = new StringWriter(new System.Text.StringBuilder());
            parameterMappingSerializer.Serialize(textWriter, parameterMappingList);
            // Creating the folder first lets the write succeed on first use, when no data folder
            // exists yet.
            if (!Directory.Exists(ParameterStoragePath))
            {
                Directory.CreateDirectory(ParameterStoragePath);
            }
            if (File.Exists(ParameterFilePath))
            {
                File.Delete(ParameterFilePath);
            }
            File.WriteAllText(ParameterFilePath, textWriter.ToString());

            textWriter.Close();
        }

        /// <summary>
        ///     This method loads the list of parameters from an xml file on disk
        /// </summary>
        /// <returns>the list of parameters from disk</returns>
        public static List<ParameterMappingContainer> Load()
        {
            // Defaults are rebuilt on every load, so the merge below always compares against the
            // full built-in set.
            List<ParameterMappingContainer> defaults = GetDefaults();
            List<ParameterMappingContainer> parameterMappings = new List<ParameterMappingContainer>();
            XmlSerializer parameterMappingSerializer = new XmlSerializer(typeof(List<ParameterMappingContainer>));
            // With no folder or no file, parameterMappings stays empty and the result is exactly
            // the defaults; a file that is not a valid serialized list makes Deserialize throw,
            // and Load does not catch it.
            if (Directory.Exists(ParameterStoragePath) && File.Exists(ParameterFilePath))
            {
                StringReader textReader = new StringReader(File.ReadAllText(ParameterFilePath));
                parameterMappings = (List<ParameterMappingContainer>)parameterMappingSerializer.Deserialize(textReader);
            }

            // Contains uses the overridden Equals, so a default is skipped whenever the loaded
            // list holds an entry with the same Surface and SourceParameter, whatever its
            // RoomParameter, SurfaceToUse or Update. Example: a saved Floor/Area entry mapped to a
            // custom room parameter with Update true is kept unchanged, while a default such as
            // Wall/StructuralMaterial that is absent from the file is appended after the loaded
            // entries.
            foreach (ParameterMappingContainer param in defaults)
            {
                if (!parameterMappings.Contains(param))
                {
                    parameterMappings.Add(param);
                }
            }

            return parameterMappings;
        }

        /// <summary>
        ///     This method gets the default list of parameters to use to extract data to rooms
        /// </summary>
        /// <returns>the list of default parameters</returns>
        public static List<ParameterMappingContainer> GetDefaults()
        {
            // Builds thirteen mappings in a fixed order, each with Update false.
            // Floor/FloorMaterial and all six Shaft entries use the string "0" for SurfaceToUse,
            // and the rest use FIRSTINLIST. No two defaults share a Surface and SourceParameter
            // pair, so Load never drops one default as a duplicate of another.
            List<ParameterMappingContainer> returnList = new List<ParameterMappingContainer>();
            ParameterMappingContainer newItem = new ParameterMappingContainer();

            newItem.Surface = "Floor";
            newItem.SurfaceToUse = "0";
            newItem.SourceParameter = "FloorMaterial";
            newItem.RoomParameter = "Floor Finish";
            newItem.Update = false;
            returnList.Add(newItem);

            // A fresh instance is created before each entry; reusing the previous one would make
            // every slot in the list the same object, holding the last values set.
            newItem = new ParameterMappingContainer();
            newItem.Surface = "Floor";
            newItem.SurfaceToUse = FIRSTINLIST;
            newItem.SourceParameter = "Area";
            newItem.RoomParameter = "Floor Area";
            newItem.Update = false;
            returnList.Add(newItem);

            newItem = new ParameterMappingContainer();
            newItem.Surface = "Floor";
            newItem.SurfaceToUse = FIRSTINLIST;
            newItem.SourceParameter = "StructuralMaterial";
            newItem.RoomParameter = "Floor Structural Material";
            newItem.Update = false;
            returnList.Add(newItem);

            newItem = new ParameterMappingContainer();
            newItem.Surface = "Ceiling";
            newItem.SurfaceToUse = FIRSTINLIST;
            newItem.SourceParameter = "Area";
            newItem.RoomParameter = "Ceiling Area";
            newItem.Update = false;
            returnList.Add(newItem);

            newItem = new ParameterMappingContainer();
            newItem.Surface = "Ceiling";
            newItem.SurfaceToUse = FIRSTINLIST;
            newItem.SourceParameter = "FloorMaterial";
            newItem.RoomParameter = "Ceiling Finish";
            newItem.Update = false;
            returnList.Add(newItem);

            newItem = new ParameterMappingContainer();
            newItem.Surface = "Wall";
            newItem.SurfaceToUse = FIRSTINLIST;
            newItem.SourceParameter = "Area";
            newItem.RoomParameter = "Wall Area";
            newItem.Update = false;
            returnList.Add(newItem);

            newItem = new ParameterMappingContainer();
            newItem.Surface = "Wall";
            newItem.SurfaceToUse = FIRSTINLIST;
            newItem.SourceParameter = "StructuralMaterial";
            newItem.RoomParameter = "Wall Structural Material";
            newItem.Update = false;
            returnList.Add(newItem);

            newItem = new ParameterMappingContainer();
            newItem.Surface = "Shaft Perimeter";
            newItem.SurfaceToUse = "0";
            newItem.SourceParameter = "WallMaterial";
            newItem.RoomParameter = "Shaft Material";
            newItem.Update = false;
            returnList.Add(newItem);

            newItem = new ParameterMappingContainer();
            newItem.Surface = "Shaft Perimeter";
            newItem.SurfaceToUse = "0";
            newItem.SourceParameter = "RoughInFirstWall";
            newItem.RoomParameter = "Shaft Framing";
            newItem.Update = false;
            returnList.Add(newItem);

            newItem = new ParameterMappingContainer();
            newItem.Surface = "Shaft Perimeter";
            newItem.SurfaceToUse = "0";
            newItem.SourceParameter = "Perimeter";
            newItem.RoomParameter = "Shaft Perimeter";
            newItem.Update = false;
            returnList.Add(newItem);

            newItem = new ParameterMappingContainer();
            newItem.Surface = "Shaft Floor";
            newItem.SurfaceToUse = "0";
            newItem.SourceParameter = "WallMaterial";
            newItem.RoomParameter = "Shaft Floor Material";
            newItem.Update = false;
            returnList.Add(newItem);

            newItem = new ParameterMappingContainer();
            newItem.Surface = "Shaft Floor";
            newItem.SurfaceToUse = "0";
            newItem.SourceParameter = "RoughInFirstWall";
            newItem.RoomParameter = "Shaft Floor Framing";
            newItem.Update = false;
            returnList.Add(newItem);

            newItem = new ParameterMappingContainer();
            newItem.Surface = "Shaft Floor";
            newItem.SurfaceToUse = "0";
            newItem.SourceParameter = "Perimeter";
            newItem.RoomParameter = "Shaft Floor Perimeter";
            newItem.Update = false;
            returnList.Add(newItem);

            return returnList;
        }

        /// <summary>
        /// Two mappings are equal when Surface and SourceParameter match by ordinal string
        /// comparison, ignoring the other three properties; a null argument or any other type is
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ParameterMappingContainer)
            {
                ParameterMappingContainer pmc = ((ParameterMappingContainer)obj);
                if (pmc.SourceParameter == this.SourceParameter && pmc.Surface == this.Surface)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Combines the same two properties that Equals compares, so equal mappings hash alike;
        /// both must be non-null, since GetHashCode is called on each.
        /// </summary>
        public override int GetHashCode()
        {
            return SourceParameter.GetHashCode() ^ Surface.GetHashCode();
        }
    }
}

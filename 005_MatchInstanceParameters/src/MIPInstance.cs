/*
 * Holds a snapshot of one element's parameters, used as the source of a match, and saves it as XML
 * in the user's application-data folder so it can be reloaded later. The constructor reads every
 * parameter of a supported element kind through MIPParameter, gives the instance a display name
 * and sorts the parameters. Save updates the in-memory dictionary and writes one file per Name,
 * and LoadMIPInstances reads every file in the folder back into a dictionary keyed by Name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using RevitUtils;

namespace MatchInstanceParameters
{
    [Serializable()]
    public class MIPInstance
    {
        public static String ParameterStoragePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "//DALDELORSettings//ElementParameters";

        /// <summary>
        /// XmlSerializer needs this parameterless constructor, and it starts the instance with an
        /// empty parameter list.
        /// </summary>
        public MIPInstance()
        {
            MIPParameters = new List<MIPParameter>();
        }
        /// <summary>
        /// Name and ElementId are set only for the element kinds listed below. Any other element,
        /// or null, leaves Name null and MIPParameters null because this constructor does not chain
        /// to the parameterless one. DrawWindow uses the null Name to reject the pick.
        /// </summary>
        public MIPInstance(Application application, Element element)
        {
         
                if (element is FamilyInstance)
                {
                    if (element is FamilyInstance)
                    {
                        // A family instance is named "Family.Type" from its symbol's family and
                        // its own name.
                        Name = ((FamilySymbol)element.ObjectType).Family.Name + "." + element.Name;
                        ElementId = element.Id;
                        SetMIPParametersFromElement(application,(Element)element);
                        
                    }
                }
                else if (element is Wall)
                {
                    Name = element.Name;
                    ElementId = element.Id;
                    SetMIPParametersFromElement(application, (Element)element);
                }
                else if (element is Room)
                {
                    Name = "Room";
                    ElementId = element.Id;
                    SetMIPParametersFromElement(application, (Element)element);
                }
                else if (element is Pipe)
                {
                    Name = "Pipe: " + element.Name;
                    ElementId = element.Id;
                    SetMIPParametersFromElement(application, element);
                }
                else if (element is Duct)
                {
                    Name = "Duct: " + element.Name;
                    ElementId = element.Id;
                    SetMIPParametersFromElement(application, element);
                }
                else if (element is Truss)
                {
                    Name = "Truss: " + element.Name;
                    ElementId = element.Id;
                    SetMIPParametersFromElement(application, element);
                }
                else if (element is Floor)
                {
                    Name = "Floor: " + element.Name;
                    ElementId = element.Id;
                    SetMIPParametersFromElement(application, element);
                }
                else if (element is Conduit)
                {
                    Name = "Conduit: " + element.Name;
                    ElementId = element.Id;
                    SetMIPParametersFromElement(application, element);
                }
                else if (element is Ceiling)
                {
                    Name = "Ceiling: " + element.Name;
                    ElementId = element.Id;
                    SetMIPParametersFromElement(application, element);
                }
        }

        
        public string Name { get; set; }

        public int ElementId { get; set; }

        public List<MIPParameter> MIPParameters { get; set; }

        /// <summary>
        /// Builds a new filtered list on each call and returns an empty list when MIPParameters is
        /// null.
        /// </summary>
        public List<MIPParameter> MIPParametersNotReadOnly
        {
            get
            {
                List<MIPParameter> mipParametersNotReadOnly = new List<MIPParameter>();
                if (MIPParameters != null)
                {
                    foreach (MIPParameter mipParameter in MIPParameters)
                    {
                        if (!mipParameter.ReadOnly)
                        {
                            mipParametersNotReadOnly.Add(mipParameter);
                        }
                    }
                }
                return mipParametersNotReadOnly;
            }
        }

        private void SetMIPParametersFromElement(Application application, Element element)
        {
            List<MIPParameter> mipParameters = new List<MIPParameter>();
            foreach (Parameter parameter in element.Parameters)
            {
                MIPParameter mipParameter = new MIPParameter(application, parameter);
                // Analytical parameters are merged into the "Revit Properties" group so that they
                // sort and show with it.
                if (mipParameter.CategoryName == "Analytical Properties")
                {
                    mipParameter.CategoryName = "Revit Properties";
                }
                mipParameters.Add(mipParameter);
            }

            //order by category name
            mipParameters.Sort((x, y) => x.ParameterName.CompareTo(y.ParameterName));
            mipParameters.Sort((x, y) => x.CategoryName.CompareTo(y.CategoryName));

            this.MIPParameters = mipParameters;
        }

        //this for save instance file
        public static void Save(MIPInstance mipInstance, Dictionary<string, MIPInstance> instanceDict)
        {
            // Any failure while serializing or writing is swallowed. The dictionary entry has
            // already been replaced by then, so memory can hold a save that never reached disk.
            try
            {
                instanceDict[mipInstance.Name] = mipInstance;

                // The same Name gives the same file name, so saving an instance again replaces its
                // earlier file.
                string fileName = mipInstance.Name.GetHashCode().ToString() + ".xml";

                XmlSerializer x = new XmlSerializer(typeof(MIPInstance));

                StringWriter stream = new StringWriter(new StringBuilder());

                x.Serialize(stream, mipInstance);

                if (!System.IO.Directory.Exists(ParameterStoragePath))
                {
                    System.IO.Directory.CreateDirectory(ParameterStoragePath);
                }
                if (System.IO.File.Exists(ParameterStoragePath + "//" + fileName))
                {
                    System.IO.File.Delete(ParameterStoragePath + "//" + fileName);
                }
                System.IO.File.WriteAllText(ParameterStoragePath + "//" + fileName, stream.ToString());
                stream.Close();
            }
            catch
            {
                
            }
        }

        //this for load instance file
        public static Dictionary<string, MIPInstance> LoadMIPInstances()
        {
            // Returns an empty dictionary when the folder does not exist. Every file in the folder
            // is read whatever its extension. An exception from any file ends the loop; instances
            // loaded before that file are kept and the message goes to the console.
            Dictionary<string, MIPInstance> mipInstances = new Dictionary<string, MIPInstance>();
          
            try
            {
                XmlSerializer reader = new XmlSerializer(typeof(MIPInstance));
                if (System.IO.Directory.Exists(ParameterStoragePath))
                {
                    foreach (string file in System.IO.Directory.GetFiles(ParameterStoragePath))
                    {

                        StringReader stream = new StringReader(System.IO.File.ReadAllText(file));

                        MIPInstance mipInstance = (MIPInstance)reader.Deserialize(stream);

                        // When two files carry the same Name, the first one read wins.
                        if (!mipInstances.ContainsKey(mipInstance.Name))
                        {
                            mipInstances[mipInstance.Name] = mipInstance;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }

            return mipInstances;

        }

    }
}

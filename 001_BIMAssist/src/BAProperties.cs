/*
 * Stores the add-in's settings as name=value lines in one text file and reads them back. No values
 * are cached: each get and set rereads the whole file, so edits made to it by hand show at once,
 * and a set writes every parsed pair back. The shared instance points at a file in the working
 * folder and is made on first use. The static classes below hold settings keys and fixed texts.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BIMAssist
{
    /// <summary>
    /// The add-in's settings, kept as "name=value" lines in a plain file in the working folder.
    /// </summary>
    public class BAProperties
    {
        private static BAProperties properties;

        private readonly string file;

        public BAProperties(string file)
        {
            this.file = file;
        }

        public static BAProperties Properties
        {
            get
            {
                // Made on first read; every later read returns the same instance and file path.
                if (properties == null)
                {
                    properties = new BAProperties(Path.Combine(WorkingPath, "BAProperties.txt"));
                }

                return properties;
            }
        }

        // Folder of the add-in's own files, created when absent
        public static string WorkingPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BA");
                // CreateDirectory does nothing when the folder already exists, so each read of
                // this property can call it again.
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // Returns null when the property is not set
        public string getProperty(string name)
        {
            string value;
            return Read().TryGetValue(name, out value) ? value : null;
        }

        public void setProperty(string name, string value)
        {
            // Lines without a usable '=' are not kept in the rewritten file, and pairs are written
            // in the dictionary's enumeration order.
            Dictionary<string, string> values = Read();
            values[name] = value;

            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }

            File.WriteAllLines(file, lines.ToArray());
        }

        private Dictionary<string, string> Read()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    // Only the first '=' splits, and separator > 0 skips lines with no name; a
                    // repeated name keeps its last value. Example: ' a = b=c ' gives name 'a' and
                    // value 'b=c'.
                    int separator = line.IndexOf('=');
                    if (separator > 0)
                    {
                        values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                    }
                }
            }

            return values;
        }
    }

    public static class BAConstants
    {
        public const string PropertyDisableExpirationLicense = "DisableExpirationLicense";
        public const string PropertyBimAssistInstallationFolderName = "BimAssistInstallationFolderName";
        public const string PropertyLicenseData = "LicenseData";
        // Where the licence agreements are downloaded from; the vendor's server when not set
        public const string PropertyLicenseAgreementServer = "LicenseAgreementServer";
        public const string LicenseAgreementServer = "https://download.vendor.example";
        public const string ExpirationLicenceDateBuyNew = "https://store.vendor.example/renew";
    }

    public static class LanguageResources
    {
        public const string RevitDatabaseException = "An error occurred while working with the Revit database.";
        public const string ModuleLoadException = "The module could not be loaded: ";
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace SQLDog.Global
{
    /// <summary>
    /// The program's settings, kept as appSettings in the configuration file that
    /// AppConstants.ApplicationName names, beside the executable.
    /// </summary>
    public class MySettings
    {
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        private static string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppConstants.ApplicationName); }
        }

        public static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath))
                return;
            foreach (XElement add in XDocument.Load(FilePath).Descendants("appSettings").Elements("add"))
                values[(string)add.Attribute("key")] = (string)add.Attribute("value");
        }

        public static void Save()
        {
            XDocument document = File.Exists(FilePath) ? XDocument.Load(FilePath) : new XDocument(new XElement("configuration"));
            XElement settings = document.Root.Element("appSettings");
            if (settings == null)
                document.Root.Add(settings = new XElement("appSettings"));
            settings.RemoveAll();
            foreach (KeyValuePair<string, string> pair in values)
                settings.Add(new XElement("add", new XAttribute("key", pair.Key), new XAttribute("value", pair.Value)));
            document.Save(FilePath);
        }

        /// <summary>
        /// The stored text for the key, else the default, converted to type. Text that does not
        /// convert answers the type's own default (false, 0, empty).
        /// </summary>
        public static object GetValue(string key, object defaultValue, Type type)
        {
            string stored;
            object value = values.TryGetValue(key, out stored) ? stored : defaultValue;
            try
            {
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return type == typeof(string) ? string.Empty : Activator.CreateInstance(type);
            }
        }

        public static void SetValue(string key, string value)
        {
            values[key] = value;
        }
    }
}

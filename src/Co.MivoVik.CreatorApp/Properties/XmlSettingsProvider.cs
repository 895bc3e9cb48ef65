/*
 * Stores settings as child elements of a Settings root in an XML file, whose path is the context's
 * SettingsKey entry. Reading fills each requested property from the element of the same name.
 * Writing rebuilds the whole file from the given values.
 */
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Xml.Linq;

namespace Co.MivoVik.CreatorApp.Properties
{
    internal class XmlSettingsProvider : SettingsProvider
    {
        public override string ApplicationName { get; set; }

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name ?? "XmlSettingsProvider", config);
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            var file = (string)context["SettingsKey"];
            // A missing file reads as an empty root, so every property falls back to its default
            // value.
            var root = File.Exists(file) ? XElement.Load(file) : new XElement("Settings");
            var values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                var value = new SettingsPropertyValue(property);
                var element = root.Element(property.Name);
                if (element != null)
                {
                    // Without a matching element, SerializedValue stays unset and the property
                    // keeps its DefaultSettingValue, which for Mixdir is the empty string.
                    value.SerializedValue = element.Value;
                }
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            // A relative key such as gui_settings.xml is resolved against the current folder here,
            // which also gives GetDirectoryName a folder to pass to CreateDirectory.
            var file = Path.GetFullPath((string)context["SettingsKey"]);
            var root = new XElement("Settings");
            foreach (SettingsPropertyValue value in collection)
            {
                // Every value is written and the file is replaced, so elements in the old file
                // that are not in this collection are dropped.
                root.Add(new XElement(value.Name, value.SerializedValue));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            root.Save(file);
        }
    }
}

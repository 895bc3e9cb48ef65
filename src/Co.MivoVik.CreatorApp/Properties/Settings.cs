/*
 * Holds the user's mix folder setting in one shared, synchronized Settings instance that
 * XmlSettingsProvider stores. SettingsKey is also the path of the XML file, so it has to be set
 * before Save or Reload.
 */
using System.Configuration;

namespace Co.MivoVik.CreatorApp.Properties
{
    [SettingsProvider(typeof(XmlSettingsProvider))]
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        //Mono 的 ApplicationSettingsBase 不把 SettingsKey 写进 Context，这里补上
        public new string SettingsKey
        {
            get
            {
                return base.SettingsKey;
            }
            set
            {
                base.SettingsKey = value;
                // The provider takes its file path only from this context entry.
                Context["SettingsKey"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string Mixdir
        {
            get
            {
                // Gives the empty default when the settings file has no Mixdir element.
                return ((string)(this["Mixdir"]));
            }
            set
            {
                this["Mixdir"] = value;
            }
        }
    }
}

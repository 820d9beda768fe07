using System.Configuration;

namespace ControlSiteForms.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The USB serial number of the panel chosen for each slot, by slot number.
        /// </summary>
        [UserScopedSetting]
        public string[] SavedRadio
        {
            get { return (string[])this["SavedRadio"]; }
            set { this["SavedRadio"] = value; }
        }
    }
}

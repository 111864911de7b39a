using System.Configuration;

namespace CyvoRa.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so reads and writes from different threads take a lock.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// User-scoped settings are stored per user, and Reset brings back the empty default.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UpdateToken
        {
            get { return (string)this["UpdateToken"]; }
            set { this["UpdateToken"] = value; }
        }

        /// <summary>
        /// The default of 120 is parsed from its string form into an int.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("120")]
        public int UpdateInterval
        {
            get { return (int)this["UpdateInterval"]; }
            set { this["UpdateInterval"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AutoStart
        {
            get { return (bool)this["AutoStart"]; }
            set { this["AutoStart"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool MinimizeToTray
        {
            get { return (bool)this["MinimizeToTray"]; }
            set { this["MinimizeToTray"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool StartMinimized
        {
            get { return (bool)this["StartMinimized"]; }
            set { this["StartMinimized"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DebugMode
        {
            get { return (bool)this["DebugMode"]; }
            set { this["DebugMode"] = value; }
        }
    }
}

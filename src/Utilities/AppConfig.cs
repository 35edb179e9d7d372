using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace TormeLio.Utilities
{
    /// <summary>
    /// The program's settings in its .config file: appSettings keys, and one connection string
    /// per database type. The configuration is opened afresh for every read and every change, and
    /// each change is saved once.
    /// </summary>
    class AppConfig
    {
        private const string ConnStrName = "DBConnStr";
        private const string ProtectedPrefix = "protected:";

        private static Configuration Open()
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Returns the value of key, or null when the key is absent.
        /// </summary>
        public string GetAppSetting(string key)
        {
            KeyValueConfigurationElement element = Open().AppSettings.Settings[key];
            return element == null ? null : element.Value;
        }

        /// <summary>
        /// Replaces the value of key, adding the key when it is absent.
        /// </summary>
        public void UpdateAppSetting(string key, string value)
        {
            Configuration config = Open();
            KeyValueConfigurationCollection settings = config.AppSettings.Settings;
            if (settings[key] == null)
                settings.Add(key, value);
            else
                settings[key].Value = value;
            config.Save(ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// Returns the saved connection string of the database type, or "" when there is none.
        /// </summary>
        public string GetUserConnStr(int dbType)
        {
            ConnectionStringSettings settings = Open().ConnectionStrings.ConnectionStrings[ConnStrName + dbType];
            if (settings == null)
                return "";
            return Unprotect(settings.ConnectionString);
        }

        public void AddUserConnStr(int dbType, string connStr)
        {
            Configuration config = Open();
            config.ConnectionStrings.ConnectionStrings.Add(
                new ConnectionStringSettings(ConnStrName + dbType, Protect(connStr)));
            config.Save(ConfigurationSaveMode.Modified);
        }

        public void UpdateUserConnStr(int dbType, string connStr)
        {
            Configuration config = Open();
            ConnectionStringSettings settings = config.ConnectionStrings.ConnectionStrings[ConnStrName + dbType];
            if (settings == null)
                config.ConnectionStrings.ConnectionStrings.Add(
                    new ConnectionStringSettings(ConnStrName + dbType, Protect(connStr)));
            else
                settings.ConnectionString = Protect(connStr);
            config.Save(ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// Protects (true) or unprotects (false) every saved connection string, converting the
        /// ones stored the other way. New strings are saved protected.
        /// </summary>
        public void ToggleConnStrProtection(bool protect)
        {
            Configuration config = Open();
            bool changed = false;
            foreach (ConnectionStringSettings settings in config.ConnectionStrings.ConnectionStrings)
            {
                if (!settings.Name.StartsWith(ConnStrName))
                    continue;
                bool isProtected = settings.ConnectionString.StartsWith(ProtectedPrefix);
                if (protect && !isProtected)
                    settings.ConnectionString = Protect(settings.ConnectionString);
                else if (!protect && isProtected)
                    settings.ConnectionString = Unprotect(settings.ConnectionString);
                else
                    continue;
                changed = true;
            }
            if (changed)
                config.Save(ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// Reads the automatic download settings that SetAutoDownloadForm writes; a missing key
        /// leaves the value passed in.
        /// </summary>
        public void GetAutoDownloadSettings(ref bool autoDownload, ref bool refreshAfterDownload, ref int intervalMinutes)
        {
            string value = GetAppSetting("AutoDownload");
            if (value != null)
                autoDownload = value == "1";
            value = GetAppSetting("RefreshAfterAutoDownload");
            if (value != null)
                refreshAfterDownload = value == "1";
            value = GetAppSetting("AutoDownloadInterval");
            int minutes;
            if (value != null && int.TryParse(value, out minutes))
                intervalMinutes = minutes;
        }

        private static string Protect(string connStr)
        {
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(connStr), null, DataProtectionScope.CurrentUser);
            return ProtectedPrefix + Convert.ToBase64String(data);
        }

        private static string Unprotect(string stored)
        {
            if (!stored.StartsWith(ProtectedPrefix))
                return stored;
            byte[] data = Convert.FromBase64String(stored.Substring(ProtectedPrefix.Length));
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser));
        }
    }
}

using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace TELRANIX.Common
{
    /// <summary>
    /// Reads settings from application and library configuration files.
    /// </summary>
    public static class ConfigManager
    {
        /// <summary>
        /// Gets a setting from the application configuration file.
        /// </summary>
        /// <param name="key">Key of the setting.</param>
        /// <returns>Value of the setting.</returns>
        public static string GetAppSetting(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// Gets a setting from the configuration file of the calling library.
        /// </summary>
        /// <param name="key">Key of the setting.</param>
        /// <returns>Value of the setting.</returns>
        public static string GetLibrarySetting(string key)
        {
            // The name and folder come from the assembly that called this method, so the file is
            // found next to the calling library, whatever the working directory.
            Assembly assembly = Assembly.GetCallingAssembly();
            AssemblyName assemblyName = assembly.GetName();
            string fileName = Path.Combine(Path.GetDirectoryName(assembly.Location), String.Format("{0}.dll.config", assemblyName.Name));
            return GetLibrarySetting(fileName, key);
        }

        /// <summary>
        /// Gets a setting from the specified configuration file.
        /// </summary>
        /// <param name="fileName">Path of the configuration file.</param>
        /// <param name="key">Key of the setting.</param>
        /// <returns>Value of the setting.</returns>
        public static string GetLibrarySetting(string fileName, string key)
        {
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
            fileMap.ExeConfigFilename = fileName;
            // The path is relative to the process working directory unless fileName is absolute.
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            // A missing key, or a missing file, gives a null element and so a null value.
            KeyValueConfigurationElement element = config.AppSettings.Settings[key];
            string value = element == null ? null : element.Value;
            return value;
        }
    }
}

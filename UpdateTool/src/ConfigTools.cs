/*
 * Reads and writes single appSettings values in any .config file by mapping it as the executable
 * configuration. Each call reopens the file, so a value saved by Set is visible to the next Get.
 */
using System.Configuration;

namespace Update.Tool
{
    public class ConfigTools
    {
        /// <summary>
        ///     获取项
        /// </summary>
        public static string Get(string configFilePath, string key)
        {
            var efm = new ExeConfigurationFileMap();
            efm.ExeConfigFilename = configFilePath;

            var config = ConfigurationManager.OpenMappedExeConfiguration(efm, ConfigurationUserLevel.None);
            var appSettings = config.AppSettings;

            // A key missing from appSettings makes the indexer return null, so this throws instead
            // of returning a default.
            return appSettings.Settings[key].Value;
        }

        /// <summary>
        ///     设置项
        /// </summary>
        public static void Set(string configFilePath, string key, string value)
        {
            var efm = new ExeConfigurationFileMap();
            efm.ExeConfigFilename = configFilePath;

            var config = ConfigurationManager.OpenMappedExeConfiguration(efm, ConfigurationUserLevel.None);
            config.AppSettings.Settings[key].Value = value;
            config.Save(ConfigurationSaveMode.Modified);
        }
    }
}

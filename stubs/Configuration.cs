// Stand-in for the application's configuration library, which is not part of this project:
// sections of the shared graphic configuration, the file Graphic.config beside the application.
using System;
using System.Configuration;
using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration
{
    /// <summary>
    /// Reads the shared graphic configuration
    /// </summary>
    public static class ConfigurationManager
    {
        /// <summary>
        /// File name of the shared graphic configuration
        /// </summary>
        private const string GraphicConfigFileName = "Graphic.config";

        /// <summary>
        /// Gets a section of the shared graphic configuration
        /// </summary>
        /// <param name="sectionName">name of the section</param>
        /// <returns>the section, or null where the file or the section is missing</returns>
        public static object GetSection(string sectionName)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GraphicConfigFileName);
            if (!File.Exists(path))
            {
                return null;
            }
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = path;
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            return config.GetSection(sectionName);
        }
    }
}

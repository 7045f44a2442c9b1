/*
 * Carries an app's identifier, name, version, and its file and cache paths as plain settable
 * properties with no logic.
 */
namespace calriVio.Core.iTunesSupport.Application
{
    public class AppSyncModel
    {
        public string Identifier { get; set; }

        public string AppName { get; set; }

        public string AppVersion { get; set; }

        /// <summary>
        /// Ipa文件路径
        /// </summary>
        public string AppFilePath { get; set; }

        public string AppCachePath { get; set; }
    }
}

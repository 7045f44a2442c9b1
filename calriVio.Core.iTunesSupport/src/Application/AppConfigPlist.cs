/*
 * Keeps six app-transfer preferences in a binary plist on the device and mirrors them in the
 * properties of this class. The preferences are three archive types, for export to iTunes, to the
 * PC and to the device, and three flags for import-just-data, upgrade and downgrade. The
 * constructor builds two paths, one on the device under its control path and one in a temp folder
 * keyed by serial number, and creates both folders. It then copies the device file to the temp
 * path and parses it into the properties. CreateConfigFile goes the other way: it writes the
 * values it is given to the temp path, replaces the device file with that copy and deletes the
 * local file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using AppTrans.Interactive.Enums;
using calriVio.Core.iTunesAPI;
using calriVio.Core.iPhoneConnector;
using calriVio.Utilities;
using calriVio.Utilities.Plist;
using calriVio.Utilities.PTApplication;

namespace calriVio.Core.iTunesSupport.Application
{
    /// <summary>
    /// AppConfigPlist
    /// To help in the configuration of App,  account for the App upgrade.
    /// </summary>
    public class AppConfigPlist
    {
        /// <summary>
        /// Device that holds the config; when null the constructor sets no paths and parses
        /// nothing, so every property keeps its field default.
        /// </summary>
        private IPhone ipod = null;


        /// <summary>
        /// File name used for both the device copy and the local temp copy.
        /// </summary>
        private readonly string ConfigName = "calriVioAppConfig.plist";
        /// <summary>
        /// Folder name created under the device control path and under the per-serial temp path.
        /// </summary>
        private readonly string DeviceConfigPath = "calriVioConfig";
        /// <summary>
        /// Full device path of the plist, completed in the constructor; it stays empty when no
        /// device is given.
        /// </summary>
        private string configDevicePath = "";
        /// <summary>
        /// Full local path of the plist, completed in the constructor; both reading and writing go
        /// through this file before it reaches the device.
        /// </summary>
        private string configLocalPath = "";

        /// <summary>
        /// Paths are finished and both folders created before ParseConfigFile runs, because the
        /// parse step copies into the local folder and reads from the device folder.
        /// </summary>
        public AppConfigPlist(IPhone pod)
        {
            ipod = pod;
            if (ipod != null)
            {
                // The device folder is created before the file name is appended, so later copies
                // to and from the device have an existing parent folder.
                configDevicePath = Path.Combine(ipod.IPodControlPath,DeviceConfigPath);
                if (!ipod.IsDirectory(configDevicePath))
                    ipod.CreateDirectory(configDevicePath);
                configDevicePath = Path.Combine(configDevicePath, ConfigName);
                // The local copy sits in a temp folder that ApplicationTool picks from the device
                // serial number.
                configLocalPath = Path.Combine(ApplicationTool.GetProgramTempPath(ipod.SerialNumber), DeviceConfigPath);
                if (!Directory.Exists(configLocalPath))
                    Directory.CreateDirectory(configLocalPath);
                configLocalPath = Path.Combine(configLocalPath, ConfigName);
                // Parsing runs last because it needs both completed paths.
                ParseConfigFile();
            }
        }

        /// <summary>
        /// No initializer, so until a file is parsed this holds default(ArchiveTypeEnum);
        /// ParseConfigFile sets All when the key is missing from the file.
        /// </summary>
        private ArchiveTypeEnum _appExportToiTunesType;
        public ArchiveTypeEnum AppExportToiTunesType 
        {
            get { return _appExportToiTunesType; }
            set { _appExportToiTunesType = value; }
        }

        private ArchiveTypeEnum _appExportToPCType;
        public ArchiveTypeEnum AppExportToPCType
        {
            get { return _appExportToPCType; }
            set { _appExportToPCType = value; }
        }

        private ArchiveTypeEnum _appExportToDeviceType;
        public ArchiveTypeEnum AppExportToDeviceType 
        {
            get { return _appExportToDeviceType; }
            set { _appExportToDeviceType = value; }
        }

        /// <summary>
        /// Starts true, and ParseConfigFile also falls back to true when the key is absent.
        /// </summary>
        private bool _isAppImportJustData = true;
        public bool IsAppImportJustData
        {
            get { return _isAppImportJustData; }
            set { _isAppImportJustData = value; }
        }

        /// <summary>
        /// Starts true, and ParseConfigFile also falls back to true when the key is absent.
        /// </summary>
        private bool _isAppUpgrade = true;
        public bool IsAppUpgrade
        {
            get { return _isAppUpgrade; }
            set { _isAppUpgrade = value; }
        }

        /// <summary>
        /// Starts false, and ParseConfigFile also falls back to false when the key is absent.
        /// </summary>
        private bool _isAppDowngrade = false;
        public bool IsAppDowngrade
        {
            get { return _isAppDowngrade; }
            set { _isAppDowngrade = value; }
        }

        /// <summary>
        /// Writes the arguments, not the current properties, and leaves the properties unchanged; a
        /// caller that wants both must set the properties as well.
        /// </summary>
        public void CreateConfigFile(ArchiveTypeEnum ExportToiTunesType, ArchiveTypeEnum ExportToPCType, ArchiveTypeEnum ExportToDeviceType, bool IsImportJustData, bool IsUpgrade, bool IsDowngrade)
        {
            Dictionary<string, object> configDic = new Dictionary<string, object>();
            Dictionary<string, object> keys = new Dictionary<string, object>();
            // Every value is stored as a string from ToString, for example an enum name or
            // "True"/"False", which ParseConfigFile later matches case-insensitively.
            keys.Add("AppExportToiTunesType", ExportToiTunesType.ToString());
            keys.Add("AppExportToPCType", ExportToPCType.ToString());
            keys.Add("AppExportToDeviceType", ExportToDeviceType.ToString());
            keys.Add("IsAppImportJustData", IsImportJustData.ToString());
            keys.Add("IsAppUpgrade", IsUpgrade.ToString());
            keys.Add("IsAppDowngrade", IsDowngrade.ToString());
            // The six values sit under one root key, and ParseConfigFile looks them up under that
            // same key.
            configDic.Add("calriVioAppConfig", keys);
            PListReadWrite.writeBinary(configDic, configLocalPath);
            if (ipod != null)
            {
                FileInfo file = new FileInfo(configLocalPath);
                // The device copy is replaced only when the local write produced a non-empty file;
                // otherwise the existing device file is left as it was.
                if (file.Exists && file.Length > 0)
                {
                    // Any existing device file is deleted first so the copy replaces it.
                    if (ipod.ItemExists(configDevicePath))
                        ipod.DeleteFile(configDevicePath);
                    ipod.CopyFileToDevice(configLocalPath, configDevicePath);
                    // The local file is removed once it is on the device; a delete failure is
                    // ignored.
                    try { File.Delete(configLocalPath); }
                    catch { }
                }
            }
            System.GC.Collect();
        }

        /// <summary>
        /// Does nothing when the device has no config file, so the properties keep their current
        /// values; otherwise it copies the file to the local path and parses it there.
        /// </summary>
        private void ParseConfigFile()
        {
            if (ipod.ItemExists(configDevicePath))
            {
                ipod.CopyFileFromDevice(configDevicePath, configLocalPath);
                try
                {                    
                    // Any read or parse exception is swallowed; properties assigned before the
                    // error keep their new values and the rest stay unchanged.
                    Dictionary<string, object> configDic = PListReadWrite.readPlist(configLocalPath) as Dictionary<string, object>;
                    Dictionary<string, object> keys = null;
                    // A root that is not a dictionary, or is empty, or lacks the root key, leaves
                    // every property untouched.
                    if (configDic != null && configDic.Count > 0)
                    {
                        if (configDic.ContainsKey("calriVioAppConfig"))
                            keys = configDic["calriVioAppConfig"] as Dictionary<string, object>;
                        if (keys != null && keys.Count > 0)
                        {
                            string valueName = "";
                            if (keys.ContainsKey("AppExportToiTunesType"))
                            {
                                // The "all" check runs first, so any value containing it maps to
                                // All; "applicationonly" does not contain "all", so it reaches the
                                // second branch. Any other text, such as "documentsonly", maps to
                                // DocumentsOnly, and a missing key gives All.
                                valueName = keys["AppExportToiTunesType"].ToString().ToLower();
                                if (valueName.Contains("all"))
                                    this.AppExportToiTunesType = ArchiveTypeEnum.All;
                                else if (valueName.Contains("applicationonly"))
                                    this.AppExportToiTunesType = ArchiveTypeEnum.ApplicationOnly;
                                else
                                    this.AppExportToiTunesType = ArchiveTypeEnum.DocumentsOnly;
                            }
                            else
                                this.AppExportToiTunesType = ArchiveTypeEnum.All;
                            if (keys.ContainsKey("AppExportToPCType"))
                            {
                                valueName = keys["AppExportToPCType"].ToString().ToLower();
                                if (valueName.Contains("all"))
                                    this.AppExportToPCType = ArchiveTypeEnum.All;
                                else if (valueName.Contains("applicationonly"))
                                    this.AppExportToPCType = ArchiveTypeEnum.ApplicationOnly;
                                else
                                    this.AppExportToPCType = ArchiveTypeEnum.DocumentsOnly;
                            }
                            else
                                this.AppExportToPCType = ArchiveTypeEnum.All;
                            if (keys.ContainsKey("AppExportToDeviceType"))
                            {
                                valueName = keys["AppExportToDeviceType"].ToString().ToLower();
                                if (valueName.Contains("all"))
                                    this.AppExportToDeviceType = ArchiveTypeEnum.All;
                                else if (valueName.Contains("applicationonly"))
                                    this.AppExportToDeviceType = ArchiveTypeEnum.ApplicationOnly;
                                else
                                    this.AppExportToDeviceType = ArchiveTypeEnum.DocumentsOnly;
                            }
                            else
                                this.AppExportToDeviceType = ArchiveTypeEnum.All;
                            if (keys.ContainsKey("IsAppImportJustData"))
                            {
                                // "True" lowercases to "true" and sets true; any other text sets
                                // false, and a missing key falls back to true.
                                valueName = keys["IsAppImportJustData"].ToString().ToLower();
                                if (valueName.Contains("true"))
                                    this.IsAppImportJustData = true;
                                else
                                    this.IsAppImportJustData = false;
                            }
                            else
                                this.IsAppImportJustData = true;
                            if (keys.ContainsKey("IsAppUpgrade"))
                            {
                                valueName = keys["IsAppUpgrade"].ToString().ToLower();
                                if (valueName.Contains("true"))
                                    this.IsAppUpgrade = true;
                                else
                                    this.IsAppUpgrade = false;
                            }
                            else
                                this.IsAppUpgrade = true;
                            // A missing downgrade key falls back to false, unlike the two flags
                            // above.
                            if (keys.ContainsKey("IsAppDowngrade"))
                            {
                                valueName = keys["IsAppDowngrade"].ToString().ToLower();
                                if (valueName.Contains("true"))
                                    this.IsAppDowngrade = true;
                                else
                                    this.IsAppDowngrade = false;
                            }
                            else
                                this.IsAppDowngrade = false;
                        }
                    }
                }
                catch { }
            }
        }
    }
}

/*
 * Keeps six app export and update options in a binary plist on the device, named
 * calriVioAppConfig.plist, in an calriVioConfig folder under the device control path. The
 * constructor builds that device path and a matching path in the session temp folder. It then
 * pulls the file to the temp copy and loads its values into the properties. CreateConfigFile goes
 * the other way: it writes its arguments to the temp copy, replaces the device file with it and
 * removes the temp copy. Without a device no paths are built, and the properties keep their
 * initial defaults.
 */
using System;

namespace calriVio.Core.iPhoneData.ConfigerPlists
{
    using System.Collections.Generic;
    using System.IO;
    using calriVio.Core.iPhoneConnector;
    using calriVio.Utilities.Plist;

    public class AppConfigPlist
    {
        // Fields
        private IPod ipod;
        /// <summary>
        /// These initial values match the defaults ParseConfigFile assigns when a key is missing,
        /// so an absent file and an absent key give the same settings.
        /// </summary>
        private ArchiveTypeEnum _appExportToiTunesType = ArchiveTypeEnum.All;
        private ArchiveTypeEnum _appExportToPCType = ArchiveTypeEnum.All;
        private ArchiveTypeEnum _appExportToDeviceType = ArchiveTypeEnum.All;
        private bool _isAppImportJustData = true;
        private bool _isAppUpgrade = true;
        private bool _isAppDowngrade = false;
        /// <summary>
        /// The file and folder names are used for both the device path and the local temp path.
        /// </summary>
        private readonly string ConfigName = "calriVioAppConfig.plist";
        private readonly string DeviceConfigPath = "calriVioConfig";
        /// <summary>
        /// Stays empty when no device was given; otherwise it holds the full device file path once
        /// the constructor finishes.
        /// </summary>
        private string configDevicePath = "";
        /// <summary>
        /// Local temp copy, used as a staging file in both directions.
        /// </summary>
        private string configLocalPath = "";
        
        public ArchiveTypeEnum AppExportToiTunesType
        {
            get
            {
                return _appExportToiTunesType;
            }
            set
            {
                _appExportToiTunesType = value;
            }
        }

        public ArchiveTypeEnum AppExportToPCType
        {
            get
            {
                return _appExportToPCType;
            }
            set
            {
                _appExportToPCType = value;
            }
        }

        public ArchiveTypeEnum AppExportToDeviceType
        {
            get
            {
                return _appExportToDeviceType;
            }
            set
            {
                _appExportToDeviceType = value;
            }
        }

        public bool IsAppImportJustData
        {
            get
            {
                return _isAppImportJustData;
            }
            set
            {
                _isAppImportJustData = value;
            }
        }

        public bool IsAppUpgrade
        {
            get
            {
                return _isAppUpgrade;
            }
            set
            {
                _isAppUpgrade = value;
            }
        }

        public bool IsAppDowngrade
        {
            get
            {
                return _isAppDowngrade;
            }
            set
            {
                _isAppDowngrade = value;
            }
        }

        // Methods
        public AppConfigPlist(IPod pod)
        {
            // A null pod skips all setup, so ParseConfigFile, which dereferences ipod, is never
            // reached without a device.
            this.ipod = pod;
            if (this.ipod != null)
            {
                this.configDevicePath = Path.Combine(this.ipod.FileSystem.IPodControlPath, this.DeviceConfigPath);
                // Creates the device folder if it is missing, so the later copy to the device has
                // a target directory.
                if (!this.ipod.FileSystem.DirectoryExists(this.configDevicePath))
                {
                    this.ipod.FileSystem.CreateDirectory(this.configDevicePath);
                }
                this.configDevicePath = Path.Combine(this.configDevicePath, this.ConfigName);
                this.configLocalPath = Path.Combine(this.ipod.Session.TempFilesPath, this.DeviceConfigPath);
                if (!Directory.Exists(this.configLocalPath))
                {
                    Directory.CreateDirectory(this.configLocalPath);
                }
                this.configLocalPath = Path.Combine(this.configLocalPath, this.ConfigName);
                // Parsing runs last, after both paths are complete, and it overrides the field
                // defaults only with what the stored file holds.
                this.ParseConfigFile();
            }
        }

        /// <summary>
        /// Writes the given values, not the current properties, and never updates the properties,
        /// so this object keeps its old values until it is parsed again.
        /// </summary>
        public void CreateConfigFile(ArchiveTypeEnum ExportToiTunesType, ArchiveTypeEnum ExportToPCType, ArchiveTypeEnum ExportToDeviceType, bool IsImportJustData, bool IsUpgrade, bool IsDowngrade)
        {
            var dictionary = new Dictionary<string, object>();
            // Values are stored as strings: enum names come from ToString and booleans are written
            // as True or False. ParseConfigFile later matches these by lowercase substring.
            var settings = new Dictionary<string, object>
            {
                { "AppExportToiTunesType", ExportToiTunesType.ToString() },
                { "AppExportToPCType", ExportToPCType.ToString() },
                { "AppExportToDeviceType", ExportToDeviceType.ToString() },
                { "IsAppImportJustData", IsImportJustData.ToString() },
                { "IsAppUpgrade", IsUpgrade.ToString() },
                { "IsAppDowngrade", IsDowngrade.ToString() }
            };
            // All settings sit under one top-level key, the same key ParseConfigFile looks up.
            dictionary.Add("calriVioAppConfig", settings);
            PListReadWrite.writeBinary(dictionary, this.configLocalPath);
            if (this.ipod != null)
            {
                var info = new FileInfo(this.configLocalPath);
                // Only a written, non-empty local file is pushed, so a failed or empty write
                // leaves the existing device file untouched.
                if (info.Exists && (info.Length > 0L))
                {
                    // Any existing device file is removed first, then the temp copy is sent in its
                    // place.
                    if (this.ipod.FileSystem.FileExists(this.configDevicePath))
                    {
                        this.ipod.FileSystem.DeleteFile(this.configDevicePath);
                    }
                    this.ipod.FileSystem.CopyFileToDevice(this.configLocalPath, this.configDevicePath);
                    try
                    {
                        // Removing the temp copy is best effort; a failure here is ignored and the
                        // device copy stays in place.
                        File.Delete(this.configLocalPath);
                    }
                    catch
                    {
                    }
                }
            }
            GC.Collect();
        }

        /// <summary>
        /// Precondition: ipod is non-null, which the constructor guarantees. If no device file
        /// exists, the properties keep their current values.
        /// </summary>
        private void ParseConfigFile()
        {
            if (this.ipod.FileSystem.FileExists(this.configDevicePath))
            {
                // This copy is outside the try block, so anything it throws propagates to the
                // constructor's caller.
                this.ipod.FileSystem.CopyFileFromDevice(this.configDevicePath, this.configLocalPath);
                try
                {
                    // A file whose root is not a string-keyed dictionary fails this cast and is
                    // absorbed by the catch below, leaving all properties unchanged.
                    var dictionary = (Dictionary<string, object>)PListReadWrite.readPlist(this.configLocalPath);
                    Dictionary<string, object> settings = null;
                    if ((dictionary != null) && (dictionary.Count > 0))
                    {
                        if (dictionary.ContainsKey("calriVioAppConfig"))
                        {
                            settings = (Dictionary<string, object>)dictionary["calriVioAppConfig"];
                        }
                        // A missing or empty section leaves every property as it was. A single
                        // missing key is different: it resets that property to its default.
                        if ((settings != null) && (settings.Count > 0))
                        {
                            string str = "";
                            if(settings.ContainsKey("AppExportToiTunesType"))
                            {
                                // Matching is by lowercase substring, and all is checked first. A
                                // stored ALL becomes all and maps to ALL, while text containing
                                // neither all nor applicationonly, such as NONE, maps to NONE.
                                str = settings["AppExportToiTunesType"].ToString().ToLower();
                                if (str.Contains("all"))
                                {
                                    this.AppExportToiTunesType = ArchiveTypeEnum.All;
                                }
                                else
                                {
                                    if (str.Contains("applicationonly"))
                                    {
                                        this.AppExportToiTunesType = ArchiveTypeEnum.ApplicationOnly;
                                    }
                                    else
                                    {
                                        this.AppExportToiTunesType = ArchiveTypeEnum.NONE;
                                    }
                                }
                            }
                            else
                            {
                                // A missing key resets this type to ALL, the same as the field
                                // initializer.
                                this.AppExportToiTunesType = ArchiveTypeEnum.All;
                            }

                            // Uses the same substring rules as the iTunes type above.
                            if (settings.ContainsKey("AppExportToPCType"))
                            {
                                str = settings["AppExportToPCType"].ToString().ToLower();
                                if (str.Contains("all"))
                                {
                                    this.AppExportToPCType = ArchiveTypeEnum.All;
                                }
                                else
                                {
                                    if (str.Contains("applicationonly"))
                                    {
                                        this.AppExportToPCType = ArchiveTypeEnum.ApplicationOnly;
                                    }
                                    else
                                    {
                                        this.AppExportToPCType = ArchiveTypeEnum.NONE;
                                    }
                                }
                            }
                            else
                            {
                                this.AppExportToPCType = ArchiveTypeEnum.All;
                            }

                            // Same rules, and the same ALL default, as the two export types above.
                            if (settings.ContainsKey("AppExportToDeviceType"))
                            {
                                str = settings["AppExportToDeviceType"].ToString().ToLower();
                                if (str.Contains("all"))
                                {
                                    this.AppExportToDeviceType = ArchiveTypeEnum.All;
                                }
                                else
                                {
                                    if (str.Contains("applicationonly"))
                                    {
                                        this.AppExportToDeviceType = ArchiveTypeEnum.ApplicationOnly;
                                    }
                                    else
                                    {
                                        this.AppExportToDeviceType = ArchiveTypeEnum.NONE;
                                    }
                                }
                            }
                            else
                            {
                                this.AppExportToDeviceType = ArchiveTypeEnum.All;
                            }

                            if(settings.ContainsKey("IsAppImportJustData"))
                            {
                                // Any value whose lowercase text contains true counts as true. A
                                // stored True from CreateConfigFile becomes true, and anything
                                // else becomes false.
                                str = settings["IsAppImportJustData"].ToString().ToLower();
                                if (str.Contains("true"))
                                {
                                    this.IsAppImportJustData = true;
                                }
                                else
                                {
                                    this.IsAppImportJustData = false;
                                }
                            }
                            else
                            {
                                // A missing key defaults to true, matching the field initializer.
                                this.IsAppImportJustData = true;
                            }

                            if (settings.ContainsKey("IsAppUpgrade"))
                            {
                                str = settings["IsAppUpgrade"].ToString().ToLower();
                                if (str.Contains("true"))
                                {
                                    this.IsAppUpgrade = true;
                                }
                                else
                                {
                                    this.IsAppUpgrade = false;
                                }
                            }
                            else
                            {
                                this.IsAppUpgrade = true;
                            }

                            // Unlike the other two flags, a missing IsAppDowngrade key defaults to
                            // false.
                            if (settings.ContainsKey("IsAppDowngrade"))
                            {
                                str = settings["IsAppDowngrade"].ToString().ToLower();
                                if (str.Contains("true"))
                                {
                                    this.IsAppDowngrade = true;
                                }
                                else
                                {
                                    this.IsAppDowngrade = false;
                                }
                            }
                            else
                            {
                                this.IsAppDowngrade = false;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}

/*
 * Keeps three Wi-Fi connection flags in calriVioWifiConfig.plist on the device. It uses the same
 * calriVioConfig folder and the same temp-copy round trip as the app settings file. Unlike that
 * file, values are stored as real plist booleans and read back with Convert.ToBoolean. The
 * constructor loads the stored flags when a device is given, and CreateConfigFile writes new ones
 * and pushes them to the device.
 */
using System;

namespace calriVio.Core.iPhoneData.ConfigerPlists
{
    using System.Collections.Generic;
    using System.IO;
    using calriVio.Utilities.Plist;

    public class WifiConfigPlist
    {
        // Fields
        private IPod ipod;

        /// <summary>
        /// These fields have no initializers, so all three flags start false. That is the same
        /// value parsing assigns for a missing or unreadable key.
        /// </summary>
        private bool _enableWifi;
		private bool _enableSwitchUSBToWifi;
		private bool _enableSwitchWifiToUSB;

        public bool EnableWifi
        {
            get
            {
                return _enableWifi;
            }
            set
            {
                _enableWifi = value;
            }
        }

		public bool EnableSwitchUSBToWifi
		{
			get
			{
				return _enableSwitchUSBToWifi;
			}
			set
			{
				_enableSwitchUSBToWifi = value;
			}
		}

		public bool EnableSwitchWifiToUSB
		{
			get
			{
				return _enableSwitchWifiToUSB;
			}
			set
			{
				_enableSwitchWifiToUSB = value;
			}
		}

        /// <summary>
        /// Shares its folder name with the app settings file, so both files sit in one device
        /// folder and one temp folder.
        /// </summary>
        private readonly string ConfigName = "calriVioWifiConfig.plist";
        private readonly string DeviceConfigPath = "calriVioConfig";
        private string configDevicePath = "";
        private string configLocalPath = "";

        public WifiConfigPlist(IPod pod)
        {
            this.ipod = pod;
            // Without a device the paths stay empty and the flags stay false.
            if (this.ipod != null)
            {
                this.configDevicePath = Path.Combine(this.ipod.FileSystem.IPodControlPath, this.DeviceConfigPath);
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
                this.ParseConfigFile();
            }
        }

		/// <summary>
		/// Writes the arguments only; this call does not update the properties.
		/// </summary>
		public void CreateConfigFile(bool enableWifi, bool switchUSBToWifi, bool switchWifiToUSB)
        {
            var dictionary = new Dictionary<string, object>();
            // The plist keys drop the Enable prefix for the two switch flags, so SwitchUSBToWifi
            // here is read back into EnableSwitchUSBToWifi.
            var settings = new Dictionary<string, object>
			{
                { "EnableWifi", enableWifi },
				{ "SwitchUSBToWifi", switchUSBToWifi },
				{ "SwitchWifiToUSB", switchWifiToUSB }
            };
            dictionary.Add("calriVioWifiConfig", settings);
            PListReadWrite.writeBinary(dictionary, this.configLocalPath);
            if (this.ipod != null)
            {
                var info = new FileInfo(this.configLocalPath);
                // A missing or empty local file is not pushed, which leaves the device file as it
                // was.
                if (info.Exists && (info.Length > 0L))
                {
                    if (this.ipod.FileSystem.FileExists(this.configDevicePath))
                    {
                        this.ipod.FileSystem.DeleteFile(this.configDevicePath);
                    }
                    this.ipod.FileSystem.CopyFileToDevice(this.configLocalPath, this.configDevicePath);
                    try
                    {
                        File.Delete(this.configLocalPath);
                    }
                    catch
                    {
                    }
                }
            }
            GC.Collect();
        }

        private void ParseConfigFile()
        {
            // Called only from the constructor, after ipod was checked for null. With no device
            // file the flags keep their false defaults.
            if (this.ipod.FileSystem.FileExists(this.configDevicePath))
            {
                // This copy is outside the try block, so its exceptions reach the constructor's
                // caller.
                this.ipod.FileSystem.CopyFileFromDevice(this.configDevicePath, this.configLocalPath);
                try
                {
                    var dictionary = (Dictionary<string, object>)PListReadWrite.readPlist(this.configLocalPath);
                    Dictionary<string, object> settings = null;
                    if ((dictionary != null) && (dictionary.Count > 0))
                    {
                        if (dictionary.ContainsKey("calriVioWifiConfig"))
                        {
                            settings = (Dictionary<string, object>)dictionary["calriVioWifiConfig"];
                        }
                        // A missing section or an unreadable file leaves all three flags false,
                        // since nothing has set them yet.
                        if ((settings != null) && (settings.Count > 0))
                        {
                            if (settings.ContainsKey("EnableWifi"))
                            {
                                try
                                {
                                    // Convert.ToBoolean takes a stored bool directly and parses
                                    // strings such as True. Text like yes throws, and the catch
                                    // then sets false.
                                    this.EnableWifi = Convert.ToBoolean(settings["EnableWifi"]);
                                }
                                catch
                                {
                                    this.EnableWifi = false;
                                }
                            }
                            else
                            {
                                this.EnableWifi = false;
                            }

							// Uses the same conversion and the same false fallback as EnableWifi.
							if (settings.ContainsKey("SwitchUSBToWifi"))
							{
								try
								{
									this.EnableSwitchUSBToWifi = Convert.ToBoolean(settings["SwitchUSBToWifi"]);
								}
								catch
								{
									this.EnableSwitchUSBToWifi = false;
								}
							}
							else
							{
								this.EnableSwitchUSBToWifi = false;
							}

							if (settings.ContainsKey("SwitchWifiToUSB"))
							{
								try
								{
									this.EnableSwitchWifiToUSB = Convert.ToBoolean(settings["SwitchWifiToUSB"]);
								}
								catch
								{
									this.EnableSwitchWifiToUSB = false;
								}
							}
							else
							{
								this.EnableSwitchWifiToUSB = false;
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

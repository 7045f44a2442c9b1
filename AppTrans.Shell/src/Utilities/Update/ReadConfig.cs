/*
 * Loads key:value pairs from a text file next to the executable into a dictionary and pushes them
 * into the application's user settings. A single shared instance comes from instance().
 * ReadConfigCatelory rebuilds TrackDic on each call, sets VersionKind, then copies every pair into
 * the settings and saves them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace AppTrans.Shell.Utilities.Update
{
    public class ReadConfig
    {


        private static ReadConfig _readConfig;
        public Dictionary<string, string> TrackDic;
        private ReadConfig()
        {

        }
        /// <summary>
        /// The instance is created on the first call and returned on every later call.
        /// </summary>
        public static ReadConfig instance()
        {
            if (_readConfig == null)
            {
                return _readConfig = new ReadConfig();
            }
            else
            {
                return _readConfig;
            }

        }
        public void ReadConfigCatelory()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "track.txt");
            TrackDic = new Dictionary<string, string>();
            if (File.Exists(path))
            {
                using (StreamReader sw = new StreamReader(path))
                {
                    while (true)
                    {
                        string str = sw.ReadLine();
                        // ReadLine returns null at end of file, so reading stops there or at the
                        // first blank line.
                        if (string.IsNullOrEmpty(str))
                        {
                            break;
                        }
                        // For "a:b:c" the key is "a" and the value "b"; a line with no colon
                        // throws, and a repeated key makes Add throw.
                        string en = str.Split(':')[0];
                        string ep = str.Split(':')[1];
                        TrackDic.Add(en, ep);
                    }
                }
                if (TrackDic.ContainsKey("b") == true)
                {
                    AppTrans.Shell.Properties.Settings.Default.VersionKind = TrackDic["b"];
                }
            }
            else
            {
                // With no file, TrackDic stays empty, so the loop below changes nothing.
                AppTrans.Shell.Properties.Settings.Default.VersionKind = "Free";
            }
            var SettingsCollection = AppTrans.Shell.Properties.Settings.Default.PropertyValues;
            foreach (var v in TrackDic)
            {
                bool isExist = false;
                // A key that matches an existing setting overwrites its current value.
                foreach (var prv in SettingsCollection)
                {
                    System.Configuration.SettingsPropertyValue property = prv as System.Configuration.SettingsPropertyValue;

                    if (v.Key == property.Name)
                    {
                        isExist = true;
                        property.PropertyValue = v.Value;
                    }
                }
                // An unmatched key is added as a new setting whose default is the file's value.
                if (!isExist)
                {
                    AppTrans.Shell.Properties.Settings.Default.PropertyValues.Add(new System.Configuration.SettingsPropertyValue(
                        new System.Configuration.SettingsProperty(v.Key)
                        {
                            DefaultValue = v.Value,
                        }
                    ));
                }
            }
            AppTrans.Shell.Properties.Settings.Default.Save();
        }
    }
}

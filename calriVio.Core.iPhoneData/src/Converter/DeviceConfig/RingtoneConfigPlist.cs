/*
 * Reads the ringtone length preference. The first constructor gets it from the application's
 * ringtone settings file through ApplicationTool, and the second from a dictionary the caller
 * supplies. The value of "RingtoneLength" maps to 40 seconds, 25 seconds or the rest of the track.
 * An empty or missing configuration resets everything to a zero start and 40 seconds. AllSkip
 * always ends up false after parsing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using calriVio.Utilities.Plist;
using calriVio.Utilities.PTApplication;
using System.Diagnostics;

namespace calriVio.Core.iPhoneData.Converter.DeviceConfig
{
    public class RingtoneConfigPlist
    {
        private string configDevicePath = "";
        private string configLocalPath = "";

        /// <summary>
        /// Parsing never reads a start time from the configuration. It assigns this value only, as
        /// 0, when the configuration is empty.
        /// </summary>
        private double _startSecond = 0;
        public double StartSecond
        {
            get
            {
                return _startSecond;
            }
            set
            {
                _startSecond = value;
            }
        }

        private RingtoneSizeEnum _convertSize = RingtoneSizeEnum.Sec40;

        public RingtoneSizeEnum ConvertSize
        {
            get
            {
                return _convertSize;
            }
            set
            {
                _convertSize = value;
            }
        }


        private bool _allSkip = false;
        public bool AllSkip
        {
            get
            {
                return _allSkip;
            }
            set
            {
                _allSkip = value;
            }
        }

        public RingtoneConfigPlist()
        {
            ParseConfigFile();
        }

        public RingtoneConfigPlist(Dictionary<string, object> setDict)
        {
            ParseConfigFile(setDict);
        }

        /// <summary>
        /// 解析plist配置文件
        /// </summary>
        private void ParseConfigFile()
        {
            string configpath = "";

            try
            {
                // A failure to locate the settings file is logged and treated like a missing file,
                // which leads to the defaults below.
                configpath = ApplicationTool.GetRingtoneSettingConfig();
            }
            catch (Exception ex2)
            {
                configpath = "";
                Trace.TraceError("Get Export Setting exception:" + ex2.Message);
            }

            Dictionary<string, object> configDict = null;
            if (!string.IsNullOrEmpty(configpath) && File.Exists(configpath))
            {
                    configDict = ApplicationTool.ReadExportSettingConfig(configpath);
            }
            // A missing file, unreadable settings or an empty dictionary all give start 0, 40
            // seconds and no skip.
            if (configDict == null || configDict.Count == 0)
            {
                StartSecond = 0;
                ConvertSize = RingtoneSizeEnum.Sec40;
                AllSkip = false;
                return;
            }

            string RingtoneLengthKey = "40sec";
            if (configDict.ContainsKey("RingtoneLength"))
            {
                // A key that is present but holds a null value is treated as "40sec".
                RingtoneLengthKey = configDict["RingtoneLength"] != null ? configDict["RingtoneLength"].ToString() : "40sec";
            }

            // The match is exact and case-sensitive. For example, "25sec" gives Sec25, but "25Sec"
            // or "25 sec" falls to the default, Sec40.
            switch (RingtoneLengthKey)
            {
                case "40sec":
                    ConvertSize = RingtoneSizeEnum.Sec40;
                    break;

                case "25sec":
                    ConvertSize = RingtoneSizeEnum.Sec25;
                    break;

                case "original":
                    ConvertSize = RingtoneSizeEnum.SecRest;
                    break;

                default:
                    ConvertSize = RingtoneSizeEnum.Sec40;
                    break;
            }

            AllSkip = false;
        }

        private double ConvertMinuteSecondText(string Minute, string Second)
        {
            int minute = 0;
            if (!string.IsNullOrEmpty(Minute))
            {
                try
                {
                    minute = Convert.ToInt32(Minute);
                }
                catch
                {
                    minute = 0;
                }
            }

            int second = 0;
            try
            {
                second = Convert.ToInt32(Second);
            }
            catch
            {
                second = 0;
            }
            return second + minute * 60;
        }

        /// <summary>
        /// Applies the same mapping as the file-based parser to a dictionary the caller passes in.
        /// Both switch blocks must be kept in step.
        /// </summary>
        private void ParseConfigFile(Dictionary<string, object> setDict)
        {
            Dictionary<string, object> configDict = setDict;

            if (configDict == null || configDict.Count == 0)
            {
                StartSecond = 0;
                ConvertSize = RingtoneSizeEnum.Sec40;
                AllSkip = false;
                return;
            }

            string RingtoneLengthKey = "40sec";
            if (configDict.ContainsKey("RingtoneLength"))
            {
                RingtoneLengthKey = configDict["RingtoneLength"] != null ? configDict["RingtoneLength"].ToString() : "40sec";
            }

            switch (RingtoneLengthKey)
            {
                case "40sec":
                    ConvertSize = RingtoneSizeEnum.Sec40;
                    break;

                case "25sec":
                    ConvertSize = RingtoneSizeEnum.Sec25;
                    break;

                case "original":
                    ConvertSize = RingtoneSizeEnum.SecRest;
                    break;

                default:
                    ConvertSize = RingtoneSizeEnum.Sec40;
                    break;
            }

            AllSkip = false;
        }
    }
}

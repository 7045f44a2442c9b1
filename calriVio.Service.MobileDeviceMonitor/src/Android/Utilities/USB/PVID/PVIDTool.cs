/*
 * Identifies Android USB devices from WMI device events by their vendor id. A lazily created
 * single instance fills a table of vendor-id strings mapped to vendor labels, then builds a copy
 * with non-ASCII characters removed from the keys. The event helpers pull the device id string out
 * of an event's TargetInstance. MatchVID, MatchVIDByRegex and MatchPIDByRegex extract ids from
 * such strings, and IsAndroidDevice and GetDeviceNameByVID look the extracted vendor id up in the
 * cleaned table.
 */
using calriVio.Service.MobileDeviceMonitor.Utility;
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.PVID
{
    /// <summary>
    /// VID,PID处理类
    /// </summary>
    internal class PVIDTool
    {
        private static object _lockInit = new object();
        private static PVIDTool _pvidTool;
        /// <summary>
        /// Every read takes the lock, so concurrent first reads create a single instance, and the
        /// constructor fills both tables before the instance is returned.
        /// </summary>
        public static PVIDTool Instance
        {
            get
            {
                lock (_lockInit)
                {
                    if (_pvidTool == null)
                    {
                        _pvidTool = new PVIDTool();
                    }

                    return _pvidTool;
                }
            }
        }

        /// <summary>
        /// resDict holds the raw entries; checkDict holds them under cleaned keys and is the table
        /// the lookups read.
        /// </summary>
        Dictionary<string, string> resDict = new Dictionary<string, string>();
        Dictionary<string, string> checkDict = new Dictionary<string, string>();

        private PVIDTool()
        {
            InitSupportDeviceConfig();
        }

        /// <summary>
        /// 初始化功能支持的手机厂商
        /// </summary>

        private void InitSupportDeviceConfig()
        {
            // Dictionary.Add throws on a repeated raw key, which would fail the constructor and
            // with it the Instance getter.
            resDict.Add("0489", "Foxconn");
            resDict.Add("1782", "Ivvi");
            resDict.Add("04c5", "Fujitsu");
            resDict.Add("201e", "Haier");
            resDict.Add("2116", "KT Tech");
            resDict.Add("0482", "Kyocera");
            resDict.Add("1d4d", "Pegatron");
            resDict.Add("0471", "Philips");
            resDict.Add("04da", "PMC-Sierra");
            resDict.Add("1f53", "SK Telesys");
            resDict.Add("04dd", "Sharp");
            resDict.Add("054c", "Sony");
            resDict.Add("2340", "Teleepoch");
            resDict.Add("0930", "Toshiba");
            resDict.Add("9bb5", "ViVo");
            resDict.Add("29a9", "Smartisan");
            resDict.Add("0502", "ACER");
            // Some keys carry invisible non-ASCII characters before or after the id; the loop
            // below strips them when building checkDict.
            resDict.Add("1f3a\u202C", "ALLWINNER");
            resDict.Add("1b8e\u202C", "AMLOGIC");
            resDict.Add("0b05\u202C", "ASUS");
            resDict.Add("413c\u202C\u202C", "Dell Streak 7");
            resDict.Add("091e", "GARMIN_ASUS");
            resDict.Add("271d", "GIONEE");
            resDict.Add("18d1", "GOOGLE");
            resDict.Add("109b", "HISENSE");
            resDict.Add("0bb4", "HTC");
            resDict.Add("12d1", "HUAWEI");
            resDict.Add("8087", "INTEL");
            resDict.Add("\u202D24e3", "K_TOUCH");
            resDict.Add("17ef", "LENOVO");
            resDict.Add("\u202D2006\u202C", "LENOVOMOBILE");
            resDict.Add("1004", "LG");
            resDict.Add("25e3", "LUMIGON");
            resDict.Add("22b8", "MOTOROLA");
            resDict.Add("0e8d", "MediaTek");
            resDict.Add("0409", "NEC");
            resDict.Add("0955", "NVIDIA");
            resDict.Add("22d9", "OPPO");
            resDict.Add("2d95", "vivo");
            resDict.Add("2257", "OTGV");
            resDict.Add("10a9", "PANTECH");
            resDict.Add("05c6", "QUALCOMM");
            resDict.Add("2207", "ROCKCHIP");
            resDict.Add("04e8", "SAMSUNG");
            resDict.Add("\u202D0fce", "SONY_ERICSSON");
            resDict.Add("2717", "XIAOMI");
            resDict.Add("\u202D2916", "YOTADEVICES");
            resDict.Add("\u202D1ebf\u202C", "YULONG_COOLPAD");
            resDict.Add("19d2", "ZTE");
            resDict.Add("2a45", "MeiZu");
            resDict.Add("2a70\u202C", "OnePlus");
            resDict.Add("2ae5\u202C", "Fairphone");
            resDict.Add("\u202D2b0e", "LeShi");
            resDict.Add("29d5", "DOOV");
            resDict.Add("2b4c", "ZUK");
            resDict.Add("0fca", "BlackBerry(Priv)");
            resDict.Add("2c73", "360N4");
            resDict.Add("2e04", "Nokia");
            resDict.Add("2e17", "PH");

            checkDict.Clear();
            foreach (var item in resDict)
            {
                // ASCII encoding replaces each non-ASCII character with ?, which is then removed;
                // e.g. 1f3a followed by U+202C becomes 1f3a? and then 1f3a. Keys that clean to an
                // empty string or to a key already added are skipped, so the first entry wins.
                byte[] by = Encoding.ASCII.GetBytes(item.Key);
                string key = Encoding.Default.GetString(by);
                string str = !String.IsNullOrEmpty(key) ? key.Replace("?", "") : "";
                if (!String.IsNullOrEmpty(str) && !checkDict.ContainsKey(str))
                {
                    checkDict.Add(str, item.Value);
                }
            }
        }


        /// <summary>
        /// 获取所有设备连接的Android设备的vid ,pid
        /// </summary>
        /// <param name="e"></param>
        internal void GetConnectingDeivcePVID(EventArrivedEventArgs e, ref string vid, ref string pid)
        {
            // Both outputs are reset first, so every early return leaves them empty.
            vid = "";
            pid = "";

            if (e.NewEvent == null || e.NewEvent.Properties == null)
            {
                return;
            }

            bool hasTargetInstanceNode = false;
            // Looks for TargetInstance by case-insensitive name first, since indexing the event by
            // a name it lacks would throw.
            foreach (PropertyData pr in e.NewEvent.Properties)
            {
                if (pr.Name?.ToLower() == "targetinstance")
                {
                    hasTargetInstanceNode = true;
                    break;
                }
            }
            if (!hasTargetInstanceNode)
            {
                return;
            }

            ManagementBaseObject targetInstance = e.NewEvent["TargetInstance"] as ManagementBaseObject;
            if (targetInstance != null)
            {
                foreach (PropertyData vproperty in targetInstance.Properties)
                {
                    string testKey = vproperty.Name?.ToLower();
                    // Only the first property named DeviceID or Dependent is used; e.g.
                    // USB\VID_18D1&PID_4EE7\X gives VID_18D1 and PID_4EE7, with their prefixes
                    // kept.
                    if (testKey == "deviceid" || testKey == "dependent")
                    {
                        vid = MatchVIDByRegex(vproperty.Value?.ToString());
                        pid = MatchPIDByRegex(vproperty.Value?.ToString());
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 获取所有设备连接的Android设备的vid ,pid,返回deviceID
        /// </summary>
        /// <param name="e"></param>
        internal string GetConnectingDeviceID(EventArrivedEventArgs e)
        {
            string deviceID = "";

            bool hasTargetInstanceNode = false;
            foreach (PropertyData pr in e.NewEvent.Properties)
            {
                if (pr.Name.ToLower() == "TargetInstance".ToLower())
                {
                    hasTargetInstanceNode = true;
                    break;
                }
            }
            if (!hasTargetInstanceNode)
            {
                return deviceID;
            }

            ManagementBaseObject targetInstance = e.NewEvent["TargetInstance"] as ManagementBaseObject;
            if (targetInstance != null)
            {
                foreach (PropertyData vproperty in targetInstance.Properties)
                {
                    string testKey = vproperty.Name?.ToLower();
                    // Only a property named Dependent is read here; a DeviceID property is
                    // ignored.
                    if (testKey == "dependent")
                    {
                        deviceID = vproperty.Value?.ToString();
                        if (!String.IsNullOrEmpty(deviceID))
                        {
                            string str = vproperty.Value.ToString();
                            // Keeps the text from the first = onward, then removes every quote and
                            // =; e.g. Type.DeviceID="abc" gives abc. If no = follows the first
                            // character, the whole value is returned as is.
                            int index = str.IndexOf("=");
                            if (index > 0)
                            {
                                deviceID = str.Substring(index, str.Length - index);
                                if (!String.IsNullOrEmpty(deviceID))
                                {
                                    deviceID = deviceID.Replace("\"", "").Replace("=", "");
                                }
                            }
                        }
                        return deviceID;
                    }
                }
            }

            return deviceID;
        }

        /// <summary>
        /// 获取deviceID中的serviceNumber
        /// </summary>
        /// <param name="deviceID"></param>
        internal string GetConnectingDeviceSerNumber(string deviceID)
        {
            string serviceNumber = "";

            try
            {
                //USB\VID_1004&PID_F000\HT660D313182
                if (deviceID.Contains("\\"))
                {
                    // Backslashes become * and the string is split on them with empty parts
                    // dropped; e.g. USB\VID_18D1&PID_4EE7\ABC123 gives three parts, and the third,
                    // ABC123, is returned.
                    deviceID = deviceID.Replace("\\", "*");
                    string[] arrDeviceID = deviceID.Split(new string[] { "*" }, StringSplitOptions.RemoveEmptyEntries);

                    //3&12029375&0&0000
                    if (arrDeviceID.Length == 3)
                    {
                        //3&25d324e6&3&0000
                        Regex reg = new Regex("^[0-9]{1}&[0-9a-zA-Z]{8}&0&0000$");
                        // A third part containing &, like the instance ids shown above, yields an
                        // empty string, and so does an id with any other number of parts.
                        if (!arrDeviceID[2].Contains("&"))
                        {
                            serviceNumber = arrDeviceID[2];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A null deviceID throws on Contains and ends up here, so the result is an empty
                // string.
                System.Diagnostics.Trace.TraceWarning("get serial number of <" + deviceID + "> failed: " + ex.Message);
            }

            return serviceNumber;
        }

        /// <summary>
        /// 检查是否是Android设备
        /// </summary>
        /// <param name="vidString"></param>
        internal bool IsAndroidDevice(string vidString)
        {
            bool isAndroid = false;
            // The argument goes through MatchVID first, so either a bare id or a full device id
            // string such as USB\VID_18D1&PID_4EE7 can be looked up.
            string vid = MatchVID(vidString);
            if (!string.IsNullOrEmpty(vid))
            {
                isAndroid = checkDict.ContainsKey(vid);
            }
            return isAndroid;
        }

        internal string GetDeviceNameByVID(string vidString)
        {
            // Returned as is when no id can be extracted or the id is not in checkDict.
            string vendor = "Unknown Device";

            string vid = MatchVID(vidString);
            if (!string.IsNullOrEmpty(vid))
            {
                if (checkDict.ContainsKey(vid))
                {
                    vendor = checkDict[vid];
                }
            }


            return vendor;

        }


        #region 正则


        /// <summary>
        /// 获取VID
        /// </summary>
        /// <param name="vid"></param>
        /// <returns></returns>
        internal string MatchVID(string vid)
        {
            if (string.IsNullOrEmpty(vid))
            {
                return "";
            }
            // When no vid_ is found, the trimmed lowercase input itself is returned, so a bare id
            // such as 18D1 becomes 18d1.
            string result = vid.Trim().ToLower();

            string str = vid.Trim().ToLower();
            int index;
            // Input starting with vid_ keeps the text before the first &; e.g. VID_18D1&PID_4EE7
            // gives vid_18d1 and then 18d1.
            if (str.StartsWith("vid_"))
            {
                if (str.Contains("&"))
                {
                    index = str.IndexOf("&");
                    if (index > 0)
                    {
                        result = str.Substring(0, index);
                    }

                }
                else
                {
                    result = str;
                }

                if (!string.IsNullOrEmpty(result))
                {
                    result = result.Replace("vid_", "").Replace("0", "0");
                }

                return result;
            }

            {
                // For vid_ inside the string, the id is the text between vid_ and the first &;
                // e.g. usb\vid_18d1&pid_4ee7 has start 4 and end 12, giving Substring(8, 4), which
                // is 18d1. If the first & comes before vid_, the whole string is kept.
                int start = str.IndexOf("vid_");
                int end = str.IndexOf("&");
                if (start > 0 && end > 0 && end > start)
                {
                    int startIndex = start + 4;
                    int strLength = end - startIndex;
                    result = str.Substring(startIndex, strLength);
                }
            }

            if (!string.IsNullOrEmpty(result))
            {
                // Removing vid_ only changes anything in the whole-string fallback, where any vid_
                // text is dropped from the result.
                result = result.Replace("vid_", "").Replace("0", "0");
            }

            return result;

        }

        /// <summary>
        /// 获取VID by 正则表达式
        /// </summary>
        /// <param name="pidString"></param>
        /// <returns></returns>
        internal string MatchVIDByRegex(string pidString)
        {
            string VID = "";
            // Matching is case-sensitive here, unlike MatchVID, so only uppercase VID_ is found,
            // and the prefix stays in the result, e.g. VID_18D1. A null argument makes Regex.Match
            // throw.
            Match mc = Regex.Match(pidString, @"VID_[0-9|A-F]{4}");
            if (mc.Success)
            {
                VID = mc.Value;
            }
            return VID;
        }

        /// <summary>
        /// 获取PID by 正则表达式
        /// </summary>
        /// <param name="pidString"></param>
        /// <returns></returns>
        internal string MatchPIDByRegex(string pidString)
        {
            string PID = "";
            // Follows the same rules as MatchVIDByRegex, for PID_; e.g. PID_4EE7.
            Match mc = Regex.Match(pidString, @"PID_[0-9|A-F]{4}");
            if (mc.Success)
            {
                PID = mc.Value;
            }
            return PID;
        }
        #endregion



    }
}

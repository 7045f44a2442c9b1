/*
 * Maps a USB vendor ID, taken from a hardware ID string, to a phone maker's name, and reports
 * whether that vendor is in the known list. One shared instance holds two tables: a raw table of
 * hex IDs and a cleaned copy that every lookup uses. InitDeviceConfig must run first, because
 * until then the cleaned table is empty and every lookup returns "" or false. Lookups lowercase
 * the input and cut out the hex digits after "vid_" before they search.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace calriVio.AndroidCore.Android
{
    public class DEVICEPVID
    {
        private static DEVICEPVID _instance;
        /// <summary>
        /// Raw table of lowercase four-digit hex vendor IDs to names. Some keys carry extra
        /// non-ASCII formatting characters around the digits.
        /// </summary>
        private Dictionary<string, string> resDict = new Dictionary<string, string>();
        /// <summary>
        /// Cleaned table that every lookup reads. InitDeviceConfig rebuilds it from resDict with
        /// the non-ASCII characters removed.
        /// </summary>
        private Dictionary<string, string> checkDict = new Dictionary<string, string>();
        private DEVICEPVID()
        {
        }
        public static DEVICEPVID Instance()
        {
            if (_instance == null)
            {
                _instance = new DEVICEPVID();
            }
            return _instance;
        }
        public void InitDeviceConfig()
        {
            if (resDict != null)
            {
                // Clearing first lets InitDeviceConfig run again. Without it, the Add calls below
                // would throw on keys that are already present.
                resDict.Clear();
            }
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
            resDict.Add("054c","Sony"); 
            resDict.Add("2340", "Teleepoch");
            resDict.Add("0930", "Toshiba");
            resDict.Add("9bb5", "ViVo");
            resDict.Add("29a9", "Smartisan");
            resDict.Add("0502", "ACER");
            resDict.Add("1f3a\u202C", "ALLWINNER");
            resDict.Add("1b8e\u202C", "AMLOGIC");
            resDict.Add("0b05\u202C", "ASUS");
            resDict.Add("413c\u202C\u202C", "Dell Streak 7");
            resDict.Add("091e", "GARMIN_ASUS");
            resDict.Add("271d", "GIONEE");
            resDict.Add("18d1", "GOOGLE");
            resDict.Add("109b","HISENSE");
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
            foreach (KeyValuePair<string, string> pair in resDict)
            {
                byte[] base64 =System.Text.Encoding.ASCII.GetBytes(pair.Key);
                
                string encodedText = System.Text.Encoding.Default.GetString(base64);
                string fullText = !string.IsNullOrEmpty(encodedText) ? encodedText.Replace("?", "") : "";
                if (!string.IsNullOrEmpty(fullText) && !checkDict.ContainsKey(fullText))
                {
                    checkDict.Add(fullText, pair.Value);
                }
            }
        }
        /// <summary>
        /// Returns false for an empty VID or before InitDeviceConfig has filled checkDict. The key
        /// lookup is case-sensitive, so callers pass the lowercased value from MatchVID.
        /// </summary>
        private bool CheckIsExist(string VID)
        {
            if (string.IsNullOrEmpty(VID))
            {
                return false;
            }
            if (checkDict == null || checkDict.Count == 0)
            {
                return false;
            }
            return checkDict.ContainsKey(VID);
        }
        /// <summary>
        /// Returns "" for empty input, an empty table, an ID with no usable vid_ part, or an
        /// unknown vendor. For example, "VID_12D1&amp;PID_107E" gives "HUAWEI".
        /// </summary>
        public string GetDeviceTypeName(string VID)
        {
            if (string.IsNullOrEmpty(VID))
            {
                return "";
            }
            if (checkDict == null || checkDict.Count == 0)
            {
                return "";
            }
            string tmpVID = MatchVID(VID);
            if (string.IsNullOrEmpty(tmpVID))
            {
                return "";
            }
            string name = "";
            if (checkDict.ContainsKey(tmpVID))
            {
                name = checkDict[tmpVID];
            }
            return name;
        }
        /// <summary>
        /// Follows the same path as GetDeviceTypeName, but returns false and traces the reason
        /// instead of returning an empty name.
        /// </summary>
        public  bool CheckIsAndroidDevice(string VID)
        {
            if (string.IsNullOrEmpty(VID))
            {
                return false;
            }
            string tmpVID = MatchVID(VID);
            if (string.IsNullOrEmpty(tmpVID))
            {
                Trace.TraceInformation("get vid of <" + VID + "> filed.");
                return false;
            }
            if (!CheckIsExist(tmpVID))
            {
                Trace.TraceInformation("vid of <" + VID + "> is not support.");
                return false;
            }

            return true;
        }
        /// <summary>
        /// Callers pass a non-empty string. Two shapes are handled: one that starts with vid_, and
        /// one where vid_ appears later and is followed by an &amp;.
        /// </summary>
        private string MatchVID(string VPID)
        {
            string vid = "";
            string input = VPID.Trim().ToLower();
            int startIndex;
            if (input.StartsWith("vid_"))
            {
                // Example: "VID_18D1&PID_4EE7" lowercases to "vid_18d1&pid_4ee7". The & is at
                // index 8, so "vid_18d1" is kept and "18d1" is returned. With no &, everything
                // after vid_ is returned, and any trailing text makes the lookup miss.
                if (input.Contains("&"))
                {
                    startIndex = input.IndexOf("&");
                    if (startIndex > 0)
                    {
                        vid = input.Substring(0, startIndex);
                    }
                }
                else
                {
                    vid = input;
                }

                if (!string.IsNullOrEmpty(vid))
                {
                    vid = vid.Replace("vid_", "").Replace("0", "0");
                }
                return vid;
            }

            // Example: "usb\vid_18d1&pid_4ee7" gives indvid 4 and indand 12, so start is 8 and
            // length is 4, which yields "18d1". IndexOf finds the first &, so an & that comes
            // before vid_ leaves vid empty.
            int indvid = input.IndexOf("vid_");
            int indand = input.IndexOf("&");

            if (indvid > 0 && indand > 0 && indand > indvid)
            {
                int start = indvid + 4;
                int length = indand - start;
                vid = input.Substring(start, length);
            }

            if (!string.IsNullOrEmpty(vid))
            {
                vid = vid.Replace("vid_", "").Replace("0", "0");
            }
            return vid;
        }
    }//class
}

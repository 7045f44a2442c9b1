/*
 * Pulls identifiers out of USB device ID strings, either the VID/PID segment or a trailing serial,
 * and returns an empty string whenever the input lacks the expected shape.
 */
using System;
using System.Linq;

namespace calriVio.AndroidCore.Android
{
    public class USBInfoManager
    {

        /// <summary>
        /// Example: `USB\\VID_1234&amp;PID_5678\X` loses its prefix and yields
        /// `VID_1234&amp;PID_5678`, which is the text before the next single backslash.
        /// </summary>
        public static string getUsbVPIdByUsbccgp(string dependent)
        {
            string vpId = "";
            if (dependent.Contains("USB\\\\"))
            {
                dependent = dependent.Replace("USB\\\\", "");
                int end = dependent.IndexOf("\\");
                if (end >= 0)
                {
                    vpId = dependent.Substring(0, end);
                }
            }
            return vpId;
        }

        /// <summary>
        /// Example: `USB\VID_1234&amp;PID_5678\ABC123` splits into three parts and yields `ABC123`;
        /// a third part that contains '&amp;' counts only if it equals the literal below.
        /// </summary>
        public static string getUsbDeviceSerNumber(string dependent)
        {
            string serNumber = "";
            try
            {
                if (dependent.Contains("\\"))
                {
                    dependent = dependent.Replace("\\", "*");
                    string[] strArr = dependent.Split(new string[] { "*" }, StringSplitOptions.RemoveEmptyEntries);
                    if (strArr.Length == 3)
                    {
                        if (!strArr[2].Contains("&"))
                        {
                            serNumber = strArr[2];
                        }
                        else
                        {
                            if("6&219500E3&0&000" == strArr[2])
                            {
                                serNumber = strArr[2];
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return serNumber;
        }

        
    }
}

/*
 * Makes sure the adb_usb.ini file in the user's .android folder lists a given vendor id, creating
 * the folder when absent and asking ResourceTool.ReleaseResource to write the file when it is
 * missing. CheckADBVenderRecord resolves the path with GetADBUsbFilePath, reads the whole file and
 * passes its text to CheckVenderAppendRecord. That method pulls the VID_ part out of the id,
 * compares it as a lowercase 0x value against each line and appends it if missing. Both checks
 * return -1 for failure, 0 for appended and 1 for already present.
 */
using calriVio.Service.MobileDeviceMonitor.Utility;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.ADB
{
    public static class ADBDriverTool
    {

        /// <summary>
        /// 检测adb_usb.ini文件是否添加对应厂商
        /// </summary>
        /// <param name="VPID">标准的厂商VID且厂商ID</param>
        /// <returns>-1失败，0成功添加，1设备已存在，无需添加</returns>
        public static int CheckADBVenderRecord(string VPID)
        {
            if (string.IsNullOrEmpty(VPID))
            {
                return -1;
            }

            // An empty path means neither the HOMEDRIVE/HOMEPATH pair nor the user profile folder
            // could be resolved.
            string adbUsbFilePath = GetADBUsbFilePath();

            if (string.IsNullOrEmpty(adbUsbFilePath))
            {
                return -1;
            }

            string oldAdbUsbContent = "";
            try
            {
                // The second existence check covers the case where releasing the resource did not
                // produce the file.
                if (!File.Exists(adbUsbFilePath))
                {
                    ResourceTool.ReleaseResource("adb_usb.ini", adbUsbFilePath);
                }

                if (File.Exists(adbUsbFilePath))
                {
                    // The file is opened only to read it, and the stream is closed before
                    // CheckVenderAppendRecord reopens the file for appending.
                    FileStream fs = new FileStream(adbUsbFilePath, FileMode.Open, FileAccess.ReadWrite);
                    StreamReader sr = new StreamReader(fs);
                    oldAdbUsbContent = sr.ReadToEnd();
                    sr.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceWarning("read adb_usb.ini exception:" + ex.Message);
            }

            // Text is empty here when the read failed, the file could not be created, or the file
            // exists but is empty; all three give -1 without touching the file.
            if (string.IsNullOrEmpty(oldAdbUsbContent))
            {
                return -1;
            }

            return CheckVenderAppendRecord(oldAdbUsbContent, VPID);
        }

        /// <summary>
        /// 获取adb_usb文件路径
        /// 一、1.win7 c.users目录 .android\\adb_usb.ini；
        ///     2.HOMEDRIVE=c:,HOMEPATH=\Users\Administrator
        ///  ①c.USERS\\目录下获取  .android\\adb_usb.ini
        ///  ②HOMEDRIVE=c:,HOMEPATH=\Users\Administrator 获取 
        /// </summary>
        /// <returns></returns>
        private static string GetADBUsbFilePath()
        {
            string adb_usb_Path = "";

            try
            {
                string HOMEDRIVE = Environment.GetEnvironmentVariable("HOMEDRIVE");//调用API：kernel32获取环境变量
                string HOMEPATH = Environment.GetEnvironmentVariable("HOMEPATH");//调用API：kernel32获取环境变量
                // String concatenation treats a missing variable as empty, so the path is empty
                // only when both are missing; e.g. C: plus \Users\name gives C:\Users\name.
                string userProfile = HOMEDRIVE + HOMEPATH;
                if (!string.IsNullOrEmpty(userProfile))
                {
                    string androidFolderPath = Path.Combine(userProfile, ".android");
                    // CreateDirectory does nothing when the folder already exists, so the .android
                    // folder exists before the file path is returned.
                    Directory.CreateDirectory(androidFolderPath);
                    adb_usb_Path = Path.Combine(androidFolderPath, "adb_usb.ini");
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceWarning("get adb file path exception:" + ex.Message);
            }
            finally
            {
                // Runs after a failure above or an empty HOMEDRIVE+HOMEPATH and falls back to the
                // user profile folder; if that also fails, an empty string is returned.
                if (string.IsNullOrEmpty(adb_usb_Path))
                {
                    string appDataPath;
                    try
                    {
                        appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    }
                    catch (Exception ex)
                    {
                        appDataPath = "";
                        Trace.TraceWarning("get appdata path failed: " + ex.Message);
                    }

                    if (!string.IsNullOrEmpty(appDataPath))
                    {
                        string androidFolderPath = Path.Combine(appDataPath, ".android");
                        Directory.CreateDirectory(androidFolderPath);
                        adb_usb_Path = Path.Combine(androidFolderPath, "adb_usb.ini");
                    }
                }

            }

            return adb_usb_Path;
        }

        /// <summary>
        /// 写入资源文件
        /// </summary>
        /// <param name="resourceUrl"></param>
        /// <returns></returns>
        private static byte[] GetResourceFileBytes(string resourceUrl)
        {
            // Returns null when no manifest resource has exactly this name.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceUrl);
            if (stream == null)
            {
                return null;
            }

            // The buffer is sized from the stream length, cast to int, and filled with a single
            // Read call.
            int length = (int)stream.Length;
            byte[] bytes = new byte[length];
            stream.Read(bytes, 0, length);
            stream.Close();
            stream.Dispose();
            return bytes;
        }

        /// <summary>
        /// 检测adb_usb.ini文件是否添加对应厂商
        /// </summary>
        /// <param name="usbContent">adb_usb.in文件内容</param>
        /// <param name="VID">厂商VID且厂商ID</param>
        /// <returns>-1失败，0成功添加，1设备已存在，无需添加</returns>
        private static int CheckVenderAppendRecord(string usbContent, string VID)
        {
            if (string.IsNullOrEmpty(usbContent))
            {
                return -1;
            }

            int flag = 0;
            try
            {
                //【1】获取传入的手机厂商的VID
                string VIDnumStr = "";
                // The id is uppercased before matching, so input such as usb\vid_18d1 still
                // matches; only the first match is used.
                Match mc = Regex.Match(VID.ToUpper(), @"VID_[0-9|A-F]{4}");
                if (mc.Success)
                {
                    VIDnumStr = mc.Value;
                    if (!string.IsNullOrEmpty(VIDnumStr))
                    {
                        // Converts to the form compared with the file's lines: VID_18D1 becomes
                        // 0x18D1 and then 0x18d1.
                        VIDnumStr = VIDnumStr.Replace("VID_", "0x");
                        VIDnumStr = VIDnumStr.ToLower();
                    }
                }

                if (string.IsNullOrEmpty(VIDnumStr))
                {
                    return -1;
                }

                if (!string.IsNullOrEmpty(usbContent))
                {
                    // Lines are split on CRLF or LF. A line is counted as present when its trimmed,
                    // lowercase text equals the id.
                    string[] arrContent = usbContent.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrContent != null && arrContent.Length > 0)
                    {
                        //【2】遍历adb_usb.ini文件内容，判断固件中是否已经添加了该VID
                        bool VIDexists = false;
                        foreach (var item in arrContent)
                        {
                            // After trimming and lowercasing the comparison is exact, so " 0x18D1
                            // " matches but 18d1 without the prefix does not.
                            if (item.ToLower().Trim() == VIDnumStr)
                            {
                                VIDexists = true; //1
                                break;
                            }
                        }

                        if (!VIDexists)
                        {
                            //【3】如果厂商VID未添加到adb_usb.ini文件中，则往该文件中添加此厂商VID
                            string usbFilePath = GetADBUsbFilePath();

                            if (!string.IsNullOrEmpty(usbFilePath))
                            {

                                // FileMode.Append keeps the existing lines and writes after them.
                                FileStream fs = new FileStream(usbFilePath, FileMode.Append, FileAccess.Write);
                                System.IO.StreamWriter sw = new StreamWriter(fs);
                                // Adds a line break first when the last line has none, so the new
                                // id does not run into it.
                                if (!usbContent.EndsWith("\n"))
                                {
                                    sw.WriteLine();
                                }
                                sw.WriteLine(VIDnumStr);
                                sw.Close();
                                fs.Close();
                                flag = 0;
                            }
                        }
                        else
                        {
                            flag = 1;
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Any exception, including one from opening the file for appending, is reported as
                // -1.
                flag = -1;
            }
            return flag;
        }
    }
}

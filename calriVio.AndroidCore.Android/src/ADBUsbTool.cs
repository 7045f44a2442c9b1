/*
 * Finds the debugging bridge's adb_usb.ini file in the user's .android folder and makes sure a
 * given USB vendor ID is listed in it. CheckADBVenderRecord first gets the path, creating the
 * folder if needed. It then either seeds a missing file from an embedded resource or reads the
 * existing file. It passes the text to CheckVenderAppendRecord, which turns the "VID_xxxx" token
 * into "0xxxxx" form and appends it when no line already matches. The path is worked out once for
 * reading and again for appending, so both steps rely on the same environment lookups.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace calriVio.AndroidCore.Android
{
    public class ADBUsbTool
    {
        /// <summary>
        /// Tries HOMEDRIVE plus HOMEPATH first, then falls back to the UserProfile special folder.
        /// Returns an empty string when neither gives a directory. Either route creates the
        /// .android directory as a side effect.
        /// </summary>
        private string GetADBUsbFilePath()
        {
            string userHomePath = "";
            string adbIniPath = "";
            string homeDir = "";
            try
            {
                string curHomeDrive = System.Environment.GetEnvironmentVariable("HOMEDRIVE");
                string curHomePath = System.Environment.GetEnvironmentVariable("HOMEPATH");
                // Concatenating two unset (null) variables gives an empty string, so the check
                // below skips this route. For example, "C:" plus "\Users\x" gives "C:\Users\x".
                string curHomePathFull = curHomeDrive + curHomePath;
                if (!String.IsNullOrEmpty(curHomePathFull))
                {
                    homeDir = Path.Combine(curHomePathFull, ".android");
                    if (!Directory.Exists(homeDir))
                        Directory.CreateDirectory(homeDir);
                    adbIniPath = Path.Combine(homeDir, "adb_usb.ini");
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {
                // The fallback sits in finally, so it also runs when the first route threw.
                // adbIniPath is only set after the directory step succeeds. Only GetFolderPath is
                // guarded here; a failure creating the directory in this block reaches the caller.
                if (string.IsNullOrEmpty(adbIniPath))
                {
                    try
                    {
                        userHomePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile); //获取个人文件夹路径
                    }
                    catch (Exception)
                    {
                        userHomePath = "";
                    }
                  
                    if (!String.IsNullOrEmpty(userHomePath))
                    {
                        homeDir = Path.Combine(userHomePath, ".android");
                        if (!Directory.Exists(homeDir))
                            Directory.CreateDirectory(homeDir);
                        adbIniPath = Path.Combine(homeDir, "adb_usb.ini");
                    }
                }
            }
            return adbIniPath;
        }
        /// <summary>
        /// 检测adb_usb.ini中是否有相应设备描述
        /// </summary>
        /// <param name="VPID"></param>
        /// <returns>-1：错误 0：创建成功，写入成功 1：供应商描述已存在</returns>
        public int CheckADBVenderRecord(string VPID)
        {
            // Returns -1 for empty input, an unresolved path, or when no text could be obtained.
            // Otherwise the result comes from CheckVenderAppendRecord.
            if (string.IsNullOrEmpty(VPID))
                return -1;
            string usbContent = "";
            string adbIniPath = GetADBUsbFilePath();
            if (string.IsNullOrEmpty(adbIniPath))
                return -1;
            try
            {
                if (!File.Exists(adbIniPath))
                {
                    // The resource name is the executing assembly's name plus
                    // ".Resource.adb_usb.ini". If the resource is absent or empty, no file is
                    // written and usbContent stays empty, which leads to -1.
                    byte[] resFileBytes = InitializationFileHelper.GetResourceFile(Assembly.GetExecutingAssembly().GetName().Name + ".Resource.adb_usb.ini");
                    if (resFileBytes != null && resFileBytes.Length > 0)
                    {
                        FileStream fs = new FileStream(adbIniPath, FileMode.Create, FileAccess.ReadWrite);
                        BinaryWriter w = new BinaryWriter(fs);
                        w.Write(resFileBytes);
                        w.Close();
                        fs.Close();
                        // The seeded bytes are decoded as UTF-8, so the vendor check works on the
                        // text just written without reading the file back.
                        usbContent = Encoding.UTF8.GetString(resFileBytes);
                    }
                }
                else
                {
                    FileStream fs = new FileStream(adbIniPath, FileMode.Open, FileAccess.ReadWrite);
                    StreamReader sr = new StreamReader(fs);
                    usbContent = sr.ReadToEnd();
                    sr.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // Read and create failures are only traced. usbContent then stays empty and the
                // method returns -1.
                Trace.TraceWarning("Read adb_usb.ini exception:" + ex.Message );
            }
            // An existing but zero-length file also ends here, so an empty adb_usb.ini is never
            // appended to.
            if (string.IsNullOrEmpty(usbContent))
                return -1;
            return CheckVenderAppendRecord(usbContent, VPID);
        }
        /// <summary>
        /// 检测是否需要追加供应商描述
        /// </summary>
        /// <param name="usbContent"></param>
        /// <param name="VID"></param>
        /// <returns></returns>
        private int CheckVenderAppendRecord(string usbContent, string VID)
        {
            if (string.IsNullOrEmpty(usbContent))
                return -1;
            int result = 0;
            try
            {
                string curVenderDescribeStr = "";
                // Upper-casing lets lowercase input match. Only the first VID token is used:
                // "usb\vid_12ab&pid_34cd" becomes "VID_12AB", then "0x12ab".
                Match m = Regex.Match(VID.ToUpper(), @"VID_[0-9|A-F]{4}");
                if (m.Success)
                {
                    curVenderDescribeStr = m.Value;
                    if (!string.IsNullOrEmpty(curVenderDescribeStr))
                    {
                        curVenderDescribeStr = curVenderDescribeStr.Replace("VID_", "0x");
                        curVenderDescribeStr = curVenderDescribeStr.ToLower();
                    }
                }
                // Input without a VID token returns -1 and writes nothing.
                if (string.IsNullOrEmpty(curVenderDescribeStr))
                    return -1;
                if (!string.IsNullOrEmpty(usbContent))
                {
                    // Lines are split on CRLF or LF, so LF-only line endings are read line by
                    // line too.
                    var curVenderDescribeList = usbContent.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (curVenderDescribeList != null && curVenderDescribeList.Length > 0)
                    {
                        bool isExist = false;
                        foreach (string venderDescribeStr in curVenderDescribeList)
                        {
                            // Each line is lowercased and trimmed, so " 0X12AB " in the file
                            // counts as the same ID as "0x12ab".
                            if(venderDescribeStr.ToLower().Trim() == curVenderDescribeStr)
                            {
                                isExist = true;
                                break;
                            }
                        }
                        if (!isExist)
                        {
                            // The path is resolved again here instead of being passed in. Result 0
                            // means the ID was appended; 1 means it was already present.
                            string adbIniPath = GetADBUsbFilePath();
                            if(!string.IsNullOrEmpty( adbIniPath))
                            {
                                FileStream fs = new FileStream(adbIniPath, FileMode.Append, FileAccess.Write);
                                StreamWriter sw = new StreamWriter(fs);
                                // On Windows, WriteLine ends the entry with CRLF, which matches
                                // the separator used when splitting above. A last line without a
                                // line break is ended first.
                                if (!usbContent.EndsWith("\n"))
                                {
                                    sw.WriteLine();
                                }
                                sw.WriteLine(curVenderDescribeStr);
                                sw.Close();
                                fs.Close();
                                result = 0;
                            }
                        }
                        else
                        {
                            result = 1;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including a failed append, is reported as -1.
                result = -1;
            }
            return result;
        }
    }
}

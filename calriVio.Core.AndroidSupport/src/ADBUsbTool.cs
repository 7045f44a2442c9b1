/*
 * Makes sure a USB vendor ID is listed in the adb_usb.ini file under the user's .android folder.
 * It creates that folder if needed and, when the file is missing, seeds the file from a resource
 * embedded in the assembly. CheckADBVenderRecord resolves the path with GetADBUsbFilePath, reads
 * or seeds the content, and hands it to CheckVenderAppendRecord. That method derives a 0x-prefixed
 * lowercase vendor ID, looks for it line by line and appends it when absent, resolving the path
 * again with the same rules. Results are 1 when already listed, -1 on a missing ID, path or
 * content or an exception, and 0 otherwise, which covers an append.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace calriVio.Core.AndroidSupport
{
    /// <summary>
    /// Holds no state; every call goes back to the file on disk.
    /// </summary>
    public class ADBUsbTool
    {
        /// <summary>
        /// adb_usb.ini file path
        /// </summary>
        /// <returns></returns>
        private string GetADBUsbFilePath()
        {
            string userPath = "";
            string usbFilePath = "";
            string androidPath = "";
            try
            {
                // HOMEDRIVE and HOMEPATH are tried first; if both are unset, their concatenation
                // is the empty string and the UserProfile fallback below takes over.
                string homeDrive = System.Environment.GetEnvironmentVariable("HOMEDRIVE");
                string homePath = System.Environment.GetEnvironmentVariable("HOMEPATH");
                string homeNew = homeDrive + homePath;
                if (!String.IsNullOrEmpty(homeNew))
                {
                    androidPath = Path.Combine(homeNew, ".android");
                    if (!Directory.Exists(androidPath))
                    {
                        // The .android directory is created as a side effect of asking for the
                        // path, so callers can write the file on first use.
                        System.IO.Directory.CreateDirectory(androidPath);
                    }
                    usbFilePath = Path.Combine(androidPath, "adb_usb.ini");
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Runs in finally so the fallback is tried both when the environment variables
                // gave nothing and when the first attempt threw, for example because
                // CreateDirectory failed.
                if (string.IsNullOrEmpty(usbFilePath))
                {
                    try
                    {
                        userPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
                    }
                    catch (System.Exception)
                    {
                        userPath = "";
                    }

                    if (!String.IsNullOrEmpty(userPath))
                    {
                        androidPath = Path.Combine(userPath, ".android");
                        if (!Directory.Exists(androidPath))
                        {
                            System.IO.Directory.CreateDirectory(androidPath);
                        }
                        usbFilePath = Path.Combine(androidPath, "adb_usb.ini");

                    }
                }
            }

            // Empty when neither source gave a usable folder; callers treat that as failure.
            return usbFilePath;
        }

        /// <summary>
        /// Check ADB Vender record
        /// </summary>
        /// <param name="VPID"></param>
        /// <returns>-1 on error, 0 if the record was added, 1 if it already exists</returns>
        public int CheckADBVenderRecord(string VPID)
        {
            if (string.IsNullOrEmpty(VPID))
            {
                return -1;
            }

            string usbContent = "";
            string usbFilePath = GetADBUsbFilePath();
            if (string.IsNullOrEmpty(usbFilePath))
            {
                return -1;
            }
            try
            {
                // A missing file is created from the embedded resource named "<assembly
                // name>.Resource.adb_usb.ini", and those same bytes, decoded as UTF-8, become the
                // content checked below.
                if (!File.Exists(usbFilePath))
                {
                    string usbFileRevPath = Assembly.GetExecutingAssembly().GetName().Name + ".Resource.adb_usb.ini";
                    byte[] bytes = InitializationFileHelper.GetResourceFile(usbFileRevPath);
                    // If the resource comes back null or empty, nothing is written and usbContent
                    // stays empty, so the method returns -1.
                    if (bytes != null && bytes.Length > 0)
                    {
                        FileStream fsw = new FileStream(usbFilePath, FileMode.Create, FileAccess.ReadWrite);
                        BinaryWriter w = new BinaryWriter(fsw);
                        w.Write(bytes);

                        w.Close();
                        fsw.Close();
                        usbContent = System.Text.Encoding.UTF8.GetString(bytes);
                    }
                }
                else
                {
                    // An existing file is read whole as text, UTF-8 unless a byte order mark says
                    // otherwise.
                    FileStream fsw = new FileStream(usbFilePath, FileMode.Open, FileAccess.ReadWrite);
                    StreamReader rd = new StreamReader(fsw);
                    usbContent = rd.ReadToEnd();
                    rd.Close();
                    fsw.Close();
                }
            }
            catch (System.Exception ex)
            {
                // Read or seed failures are only traced; they surface as -1 through the
                // empty-content check below.
                Trace.TraceWarning("Read adb_usb.ini exception:" + ex.Message);
            }

            if (string.IsNullOrEmpty(usbContent))
            {
                return -1;
            }
            return CheckVenderAppendRecord(usbContent, VPID);
        }

        /// <summary>
        /// Check usb vender whether exist, append it when missing
        /// </summary>
        /// <param name="usbContent"></param>
        /// <param name="VID"></param>
        /// <returns>-1 on error, 0 if the record was added, 1 if it already exists</returns>
        private int CheckVenderAppendRecord(string usbContent, string VID)
        {
            if (string.IsNullOrEmpty(usbContent))
            {
                return -1;
            }
            int state = 0;
            try
            {
                string venderInfo = "";
                // Uppercasing first lets a lowercase "vid_18d1" match. Example:
                // "USB\VID_18D1&PID_4EE7" gives "VID_18D1", then "0x18D1", then "0x18d1", which is
                // the form compared against and written to the file.
                Match venderMatch = Regex.Match(VID.ToUpper(), @"VID_[0-9|A-F]{4}");
                if (venderMatch.Success)
                {
                    venderInfo = venderMatch.Value;
                    if (!string.IsNullOrEmpty(venderInfo))
                    {
                        venderInfo = venderInfo.Replace("VID_", "0x");
                        venderInfo = venderInfo.ToLower();
                    }
                }

                // Input with no four-digit vendor ID cannot be checked, so -1.
                if (string.IsNullOrEmpty(venderInfo))
                {
                    return -1;
                }

                if (!string.IsNullOrEmpty(usbContent))
                {
                    // Splits on CRLF or LF, so a file with LF-only line endings is read line by
                    // line too.
                    string[] deviceInfoArray = usbContent.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (deviceInfoArray != null && deviceInfoArray.Length > 0)
                    {
                        bool flag = false;
                        foreach (string deviceitmes in deviceInfoArray)
                        {
                            // Each line is lowercased and trimmed, so " 0x18D1 " matches "0x18d1";
                            // a line carrying anything else, such as trailing text, does not.
                            if (deviceitmes.ToLower().Trim() == venderInfo)
                            {
                                flag = true;
                                break;
                            }
                        }

                        if (!flag)
                        {
                            // If the path lookup now comes back empty, nothing is written and
                            // state stays 0.
                            string adbUsbFilePath = GetADBUsbFilePath();
                            if (!string.IsNullOrEmpty(adbUsbFilePath))
                            {
                                FileStream fsw = new FileStream(adbUsbFilePath, FileMode.Append, FileAccess.Write);

                                StreamWriter rd = new StreamWriter(fsw);
                                // When the existing text lacks a trailing newline, one is written
                                // first so the new ID does not join the last line.
                                if (!usbContent.EndsWith("\n"))
                                {
                                    rd.WriteLine();
                                }
                                rd.WriteLine(venderInfo);

                                rd.Close();
                                fsw.Close();

                                state = 0;
                            }
                        }
                        else
                        {
                            state = 1;
                        }
                    }
                }
            }
            catch (System.Exception)
            {

                state = -1;
            }

            return state;
        }
    }
}

/*
 * Finds the media player's library file on disk by trying three places in order: the location
 * recorded in the player's preferences file under the roaming application-data folder, then the
 * user's Music folder, then a Music folder under the user profile. Each folder lookup first asks
 * the .NET special-folder API and falls back to the registry shell-folder keys when that gives
 * nothing. Caught failures are written to Trace instead of being thrown. CheckiTunesITLFile turns
 * the search into an existence test, because the search itself returns its last candidate even
 * when that file does not exist.
 */
using calriVio.Utilities.Win32;
using calriVio.Utilities.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Diagnostics;
using calriVio.Utilities;

namespace PhoneTrans.Query.iTunes.Utilities
{
    public static class iTunesTool
    {
        /// 検証 iTuens資料庫文件

        internal static bool CheckiTunesITLFile()
        {
            var itunesFilePath = GetiTunesLibraryItlFilePath();
            // A false result means none of the three search locations held the file, and the path
            // that was tried is traced.
            if (!itunesFilePath.IsExistsFile())
            {
                Trace.TraceError($"itunes itl file <{itunesFilePath}> is not exist.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each stage runs only when the previous candidate is not an existing file. The last
        /// candidate is returned even when it is missing, so callers must test the result
        /// themselves.
        /// </summary>
        public static string GetiTunesLibraryItlFilePath()
        {
            var itunesPath = "";
            
            itunesPath = LastGetiTunesLibraryItlFilePath();
            if (itunesPath.IsExistsFile())
            {
                return itunesPath;
            }

            Trace.TraceInformation("didn't find user prefered itunes folder,the we have to use the default music folder");
            var musicFolder = ReadiTunesMuiscFolder();
            if(!musicFolder.IsNullOrEmpty())
            {
                // The fixed relative part is joined under the Music folder, e.g. C:\M gives
                // C:\M\iTunes\iTunes Library.itl. When the folder lookup came back empty,
                // itunesPath keeps whatever the preferences stage produced and fails the next
                // check.
                itunesPath = Path.Combine(musicFolder, "iTunes\\iTunes Library.itl");
            }
            if (!itunesPath.IsExistsFile())
            {
                Trace.TraceInformation("default music folder doesn't contain iTunesLibrary.itl file");
                string folderPath = null;
                try
                {
                    folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
                }catch(Exception ex)
                {
                    Trace.TraceInformation("system special folder error:" + ex.Message);
                }
                itunesPath = Path.Combine(folderPath, "Music\\iTunes\\iTunes Library.itl");
                if (!File.Exists(itunesPath))
                {
                    var users = WindowsTool.GetAllUsersOfSystem();
                    string userNames="";
                    if (users != null && users.Count > 0)
                    {
                        foreach (var user in users)
                        {
                            if (string.IsNullOrEmpty(userNames))
                            {
                                userNames += user;
                            }
                            else
                            {
                                userNames += "," + user;
                            }
                        }
                    }
                }
            }
            return itunesPath;
        }

        /// <summary>
        /// Reads the player's preferences file and takes the library location from one of three
        /// keys. It returns the empty string whenever the folder, the file, a key or the target
        /// path is absent, or the file is unreadable.
        /// </summary>
        private static string LastGetiTunesLibraryItlFilePath()
        {
            var itunesPath = "";
            var itunesPrefsPath = GetUserAppleComputerPath();
            if(!string.IsNullOrEmpty(itunesPrefsPath))
            {
                // The XML preferences file is tried first, and the property-list file under
                // Preferences only when the XML file is absent.
                var plistPath = Path.Combine(itunesPrefsPath, "iTunes\\iTunesPrefs.xml");
                if (!File.Exists(plistPath))
                {
                    plistPath = Path.Combine(itunesPrefsPath, "Preferences\\com.apple.iTunes.plist");
                }
                if (File.Exists(plistPath))
                {
                    object plist = null;
                    try
                    {
                        // Any parse exception is swallowed and handled as an unreadable file,
                        // which logs and leaves the path empty.
                        plist = calriVio.Utilities.Plist.PListReadWrite.readPlist(plistPath);
                    }
                    catch
                    {
                        plist = null;
                    }
                    if (plist != null)
                    {
                        Dictionary<string, object> dict = plist as Dictionary<string, object>;
                        // Two layouts are handled: a User Preferences dictionary that stores the
                        // location as raw bytes, or a top-level Database Location string.
                        if (dict.ContainsKey("User Preferences"))
                        {
                            Dictionary<string, object> userDict = dict["User Preferences"] as Dictionary<string, object>;
                            if (userDict.ContainsKey("iTunes Library Location:1"))
                            {
                                // The bytes are decoded as UTF-16 little-endian text naming the
                                // library folder. The library file name is appended only when that
                                // folder exists.
                                byte[] librayPtah = (byte[])userDict["iTunes Library Location:1"];
                                var path = Encoding.Unicode.GetString(librayPtah);
                                if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                                {
                                    itunesPath = Path.Combine(path, "iTunes Library.itl");
                                }
                            }
                            else if (userDict.ContainsKey("iTunes Library XML Location:1"))
                            {
                                // This key is read only when the folder key is missing. Its value
                                // names a file inside the library folder, so that file's directory
                                // is taken and the library file name is joined to it.
                                byte[] librayPtah = (byte[])userDict["iTunes Library XML Location:1"];
                                var path = Encoding.Unicode.GetString(librayPtah);
                                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                                {
                                    itunesPath = Path.Combine(Path.GetDirectoryName(path), "iTunes Library.itl");
                                }
                            }
                        }
                        else if (dict.ContainsKey("Database Location"))
                        {
                            // for iTunes 12.8 for windows
                            var path = dict["Database Location"]?.ToString();
                            if (!string.IsNullOrEmpty(path))
                            {
                                //file://localhost/C:/Users/Administrator/Music/iTunes/iTunes Library.itl
                                if (path.StartsWith("file://localhost/"))
                                {
                                    path = path.Replace("file://localhost/", "");
                                }
                                itunesPath = calriVio.Internet.NetworkToolkit.Utilities.HttpUtilityTools.RequestUrlDecodee(path);
                            }
                        }
                    }
                    else
                    {
                        System.Diagnostics.Trace.TraceInformation("Read iTunesPrefs.xml File Failed!");
                    }
                }
                else
                {
                    System.Diagnostics.Trace.TraceInformation("iTunesPrefs.xml File Not Exist!");
                }
            }
            else
            {
                System.Diagnostics.Trace.TraceInformation("user itunes temp path is null");
            }
            return itunesPath;
        }

        /// <summary>
        /// Builds the preferences folder path under the roaming application-data folder, trying
        /// three sources in turn. It returns the empty string unless the base folder found exists.
        /// </summary>
        private static string GetUserAppleComputerPath()
        {
            string systemIniFolderPath = "";

            //1.From API
            try
            {
                //系统系统应该正确返回该值 ，但是该方式已经测试在部分windows环境下用不了（例如西文版）
                systemIniFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); 
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("SHGetSpecialFolderPath Error," + ex.Message);
            }
            //2.From Register
            if (systemIniFolderPath.IsNullOrEmpty())
            {
                try
                {
                    // This runs only when the API gave an empty value. It reads the AppData value
                    // of the current user's Shell Folders key, and any registry error just leaves
                    // the path empty.
                    var register = new calriVio.Utilities.RegistryOperation.Register("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders\\", calriVio.Utilities.RegistryOperation.RegDomain.CurrentUser);
                    if (register.IsSubKeyExist())
                    {
                        systemIniFolderPath = register.ReadRegeditKey("AppData")?.ToString();
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("Register FolderPath Error," + ex.Message);
                }
            }
            //3.From Personal
            if (systemIniFolderPath.IsNullOrEmpty())
            {
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                //不为空且文件存在 拼接路径
                if (Directory.Exists(folderPath))
                {
                    // As a last resort an AppData folder under the Personal folder is used, and it
                    // is created on disk when missing, so this lookup can make a new directory.
                    folderPath = Path.Combine(folderPath, "AppData");
                    if (!Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }

                    systemIniFolderPath = folderPath;
                }
            }
            if (!string.IsNullOrEmpty(systemIniFolderPath) && Directory.Exists(systemIniFolderPath))
            {
                // The fixed subfolder is appended without checking that it exists; the caller then
                // tests for the files inside it.
                systemIniFolderPath = Path.Combine(systemIniFolderPath, "Apple Computer");
            }
            else
            {
                systemIniFolderPath = "";
            }
            return systemIniFolderPath;
        }

        /// <summary>
        /// Gets the Music folder from the special-folder API and, when that is empty, from the My
        /// Music registry value. A registry failure of any kind yields the empty string.
        /// </summary>
        private static string ReadiTunesMuiscFolder()
        {
            string path = null;
            try
            {
                path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic);
            }
            catch(Exception ex)
            {
                Trace.TraceInformation("get system specialFolder error:" + ex.Message);
            }
            Trace.TraceInformation($"Music Path: {path}");
            if (string.IsNullOrEmpty(path))
            {
                try
                {
                    using (var key = OpenRegistryPath(Registry.CurrentUser, @"\software\microsoft\windows\currentversion\explorer\shell folders"))
                    {
                        path = key.GetValue("My Music").ToString();
                    }
                }
                catch
                {
                    Trace.TraceInformation("Get music folder failed by Registry.");
                    path = "";
                }
            }
            return path;
        }

        /// <summary>
        /// Opens a registry path one segment at a time starting from root. The leading character is
        /// dropped and a backslash is appended, so each pass can cut off the text before the next
        /// backslash: \a\b becomes a\b\, which opens a and then b. A null root is returned
        /// unchanged.
        /// </summary>
        private static Microsoft.Win32.RegistryKey OpenRegistryPath(Microsoft.Win32.RegistryKey root, string s)
        {
            s = s.Remove(0, 1) + @"\";
            var start = root;
            if (root != null)
            {
                while (s.IndexOf(@"\") != -1)
                {
                    var next = root.OpenSubKey(s.Substring(0, s.IndexOf(@"\")));
                    if (root != start)
                    {
                        root.Dispose();
                    }
                    root = next;
                    s = s.Remove(0, s.IndexOf(@"\") + 1);
                }
            }
            else
            {
                Trace.TraceInformation("Open registry failed!");
            }
            return root;
        }
    }
}

/*
 * Static helpers that locate the player's library file and media folder, format play times and
 * manage processes. The location lookups share one chain: GetUserAppleComputerPath finds the
 * roaming application-data folder, LastGetiTunesLibraryItlFilePath reads the player's preference
 * plist under it, and both public lookups fall back to the Music folder from ReadiTunesMuiscFolder
 * and then to the user profile when the preferences give nothing usable. OpenRegistryPath walks a
 * registry path one key at a time for the Music-folder fallback and ReadExplorerRegistryKey.
 * Nothing is cached, so every call reads the file system and registry afresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using calriVio.Core.iTunes.LibraryWriteData;
using Microsoft.Win32;
using calriVio.Utilities.Plist;

namespace calriVio.Core.iTunes.Util
{
    public static class UtilTool
    {

        #region //获取播放器时间显示

        /// <summary>
        /// Treats its argument as milliseconds and builds [hh:]mm:ss. For 3,725,000 ms: 3725 s, 62
        /// minutes, so hour 1, minute 2, seconds 5, giving "01:02:05"; 3,605,000 ms gives
        /// "01:00:05".
        /// </summary>
        public static string GetTimeString(long seconds)
        {
            seconds = seconds / 1000;
            int minute = (int)(seconds / 60);
            int hour = minute / 60;
            minute -= hour * 60;
            seconds = seconds - minute * 60 - hour * 3600;
            string retVal = "";
            if (hour != 0)
            {
                // The custom format "00:" pads to two digits and appends the colon, e.g. 1 becomes
                // "01:"; an hour count of 100 or more prints all its digits.
                retVal += hour.ToString("00:");
            }
            if (minute != 0)
            {
                retVal += minute.ToString("00:");
            }
            // Together with the branch above this always writes a minute part, so the result has
            // at least mm:ss.
            if (minute == 0)
            {
                retVal += "00:";
            }
            retVal += seconds.ToString("00");
            // Because integer division dropped the sub-second part, anything under 1000 ms, like
            // zero, ends here as an empty string instead of "00:00".
            if (retVal == "00:00")
            {
                retVal = "";
            }
            return retVal;
        }

        #endregion


        #region Methods of get iTunes library itl path

        /// <summary>
        /// 获取用户自定义音乐路径中的iTunes lirary library.itl 文件
        /// </summary>
        /// <returns></returns>
        public static string ReadiTunesMuiscFolder() {

            // Returns the user's Music folder, or an empty string when neither the shell nor the
            // registry provides one; the iTunes subfolder is not checked.
            String foldpath = null;

            try
            {
                foldpath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);

            }
            catch(Exception e)
            {
                Trace.TraceInformation("get system specialFolder error:" + e.Message);
            }
                    
            System.Diagnostics.Trace.TraceInformation(String.Format("Music Path: {0}", foldpath));
            
            if (String.IsNullOrEmpty(foldpath))
            {
                try
                {
                    // Reads the "My Music" value under the current user's Shell Folders key; if a
                    // key on the path is missing, OpenRegistryPath returns null or throws, and
                    // either way the catch turns the result into "".
                    using (var key = OpenRegistryPath(Registry.CurrentUser, "\\software\\microsoft\\windows\\currentversion\\explorer\\shell folders"))
                    {
                        foldpath = key.GetValue("My Music").ToString();
                    }
                }
                catch
                {
                    Trace.TraceInformation("Get music folder failed by Registry.");
                    foldpath = "";
                }
            }

            return foldpath;

        }

        /// <summary>
        /// 获取iTunes library.itl文件地址
        /// </summary>
        /// <returns></returns>
        public static String GetiTunesLibraryItlFilePath()
        {
            // Tries three candidates in order and returns the first existing file: the location
            // from the preferences, <Music>\iTunes\iTunes Library.itl, then
            // <profile>\Music\iTunes\iTunes Library.itl. If none exists the last candidate is
            // still returned, so callers must check File.Exists.
            String xmlpath = "";

            xmlpath = LastGetiTunesLibraryItlFilePath();

            if (String.IsNullOrEmpty(xmlpath) || !File.Exists(xmlpath))
            {
                // if not nothing, the we have to use the default music folder
                System.Diagnostics.Trace.TraceInformation("didn't find user prefered itunes folder,the we have to use the default music folder");
            }
            else {
                return xmlpath;
            }

            // Reached only when the preference lookup gave an empty or non-existent path.
            String musiclibrary = ReadiTunesMuiscFolder();

            if (!String.IsNullOrEmpty(musiclibrary)) {
                // When the Music folder is unknown, xmlpath still holds the rejected preference
                // result, so the next check fails and the profile path is tried.
                xmlpath = Path.Combine(musiclibrary, @"iTunes\iTunes Library.itl");
            }

            if (String.IsNullOrEmpty(xmlpath) || !File.Exists(xmlpath))
            {
                Trace.TraceInformation("default music folder doesn't contain iTunesLibrary.itl file");
                //last go to /user/U/Music/iTunes/
                String lastfold = null;

                try
                {
                    lastfold = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                }
                catch (Exception e)
                {
                    Trace.TraceInformation("system special folder error:" + e.Message);
                }

                // This third candidate is returned whether or not the file exists.
                xmlpath = Path.Combine(lastfold, @"Music\iTunes\iTunes Library.itl");

                if (!File.Exists(xmlpath))
                {
                    List<String> allcontantUsers = calriVio.Utilities.Win32.WindowsTool.GetAllUsersOfSystem();

                    String userString = "";
                    if (null != allcontantUsers && allcontantUsers.Count > 0)
                    {
                        foreach (String user in allcontantUsers)
                        {
                            if (String.IsNullOrEmpty(userString))
                            {
                                userString += user;
                            }
                            else
                            {
                                userString = userString + "," + user;
                            }
                        }
                    }
                }
            }

            return xmlpath;

        }

        /// <summary>
        /// 获取最后iTunes XML music library 地址
        /// </summary>
        /// <returns></returns>
        private static String LastGetiTunesLibraryItlFilePath() {

            // Returns a library file path taken from the player's preferences, or "" when the
            // folder, preference file or keys are missing. The Database Location branch does not
            // check that its result exists; both public callers do.
            String mediaFilePath = "";

            //Get User Apple Temp Path User/{username}/AppData/Roaming/Apple Computer/iTunes/iTunesPrefs.xml
            String userApplePath = GetUserAppleComputerPath();

            if (!String.IsNullOrEmpty(userApplePath))
            {
                // The XML preference file is preferred; the plist under Preferences is tried only
                // when it is absent.
                String itunesPrefs = Path.Combine(userApplePath, @"iTunes\iTunesPrefs.xml");

                if (!File.Exists(itunesPrefs))
                {
                    itunesPrefs = Path.Combine(userApplePath, @"Preferences\com.apple.iTunes.plist");
                }

                if (File.Exists(itunesPrefs))
                {
                    object myitunesPrefs = null;

                    try
                    {
                        // Any read error is treated like an unreadable file and logged below.
                        myitunesPrefs = PListReadWrite.readPlist(itunesPrefs);
                    }
                    catch
                    {
                        myitunesPrefs = null;
                    }

                    if (myitunesPrefs != null)
                    {
                        // User Preferences takes precedence over a top-level Database Location
                        // key.
                        Dictionary<String, object> itunesPrefsPlist = myitunesPrefs as Dictionary<String, object>;

                        if (itunesPrefsPlist.ContainsKey("User Preferences"))
                        {
                            Dictionary<String, object> userPreferences = itunesPrefsPlist["User Preferences"] as Dictionary<String, object>;

                            if (userPreferences.ContainsKey("iTunes Library Location:1"))
                            {
                                // The stored value is raw bytes holding UTF-16 text, decoded with
                                // Encoding.Unicode; it names a folder, which must exist, and the
                                // library file name is appended to it.
                                byte[] tracksFile = (byte[])userPreferences["iTunes Library Location:1"];

                                String tracksFileString = Encoding.Unicode.GetString(tracksFile);

                                if (!String.IsNullOrEmpty(tracksFileString) && Directory.Exists(tracksFileString))
                                {
                                    mediaFilePath = Path.Combine(tracksFileString, "iTunes Library.itl");
                                }

                            }
                            else if (userPreferences.ContainsKey("iTunes Library XML Location:1"))
                            {
                                // Consulted only when Library Location is absent; if Library
                                // Location exists but its folder does not, this key is not tried.
                                // The XML file must exist, and the library file is expected in the
                                // same folder.
                                byte[] tracksXmlFile = (byte[])userPreferences["iTunes Library XML Location:1"];

                                String tracksXmlFileString = Encoding.Unicode.GetString(tracksXmlFile);

                                if (!String.IsNullOrEmpty(tracksXmlFileString) && System.IO.File.Exists(tracksXmlFileString))
                                {
                                    mediaFilePath = Path.Combine(Path.GetDirectoryName(tracksXmlFileString), "iTunes Library.itl");
                                }
                            }
                        }
                        else if (itunesPrefsPlist.ContainsKey("Database Location"))
                        {
                            String dblocation = itunesPrefsPlist["Database Location"]?.ToString();

                            if (!String.IsNullOrEmpty(dblocation))
                            {

                                // Only this exact prefix is removed before the rest is passed to
                                // RequestUrlDecodee, whose result is returned unchecked.
                                if (dblocation.StartsWith("file://localhost/"))
                                {
                                    dblocation = dblocation.Replace("file://localhost/", "");
                                }

                                mediaFilePath = calriVio.Internet.NetworkToolkit.Utilities.HttpUtilityTools.RequestUrlDecodee(dblocation);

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
                System.Diagnostics.Trace.TraceInformation("Get User Apple Temp Path Error!");
            }
            return mediaFilePath;

        }

        /// <summary>
        /// 获取用户的temp/Apple Music 文件夹路径
        /// </summary>
        /// <returns></returns>
        private static String GetUserAppleComputerPath() {

            // Returns <application data>\Apple Computer, or "" if no application-data folder can
            // be found; the Apple Computer folder itself is not checked.
            String userpath = "";

            // Get SpecialFolder xp: username/AppData/Roaming   win7 : username/AppData/Roaming
            try
            {
                userpath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceInformation("SHGetSpecialFolderPath Error," + e.Message);
                userpath = "";
            }

            if (String.IsNullOrEmpty(userpath))
            {
                try
                {
                    // Second source: the AppData value under the current user's Shell Folders key,
                    // read through Register.
                    calriVio.Utilities.RegistryOperation.Register reg = new calriVio.Utilities.RegistryOperation.Register(@"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders\", calriVio.Utilities.RegistryOperation.RegDomain.CurrentUser);

                    if (reg.IsSubKeyExist())
                    {
                        userpath = reg.ReadRegeditKey("AppData").ToString();
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.TraceInformation("Register FolderPath Error," + e.Message);
                    userpath = "";
                }
            }

            if (String.IsNullOrEmpty(userpath))
            {
                // Last resort is an AppData folder under the Personal folder, created if missing,
                // so this lookup can write to disk.
                String userProfilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (Directory.Exists(userProfilePath))
                {
                    userProfilePath =  Path.Combine(userProfilePath, "AppData");

                    if (!Directory.Exists(userProfilePath)) {

                        Directory.CreateDirectory(userProfilePath);

                    }

                    userpath = userProfilePath;
                }
            }

            // Existence is checked on the base folder only; "Apple Computer" is appended without a
            // check.
            if (!String.IsNullOrEmpty(userpath) && Directory.Exists(userpath))
            {
                userpath = Path.Combine(userpath, "Apple Computer");
            }
            else
            {
                userpath = "";
            }

            return userpath;
 
        }

        /// <summary>
        /// 获取itunes library music 文件夹
        /// </summary>
        /// <returns></returns>
        public static String GetiTunesMediaFolder() {

            // Returns the folder of the preferred library file if that file exists, otherwise
            // <Music>\iTunes\iTunes Media, otherwise <profile>\iTunes\iTunes Media; the last is
            // returned even when it does not exist.
            String mediaFilePath = "";

            mediaFilePath = LastGetiTunesLibraryItlFilePath();

            // A preference-based library yields its containing folder, not an iTunes Media
            // subfolder.
            if (!String.IsNullOrEmpty(mediaFilePath) && File.Exists(mediaFilePath)) {
                return Path.GetDirectoryName(mediaFilePath);
            }

            // my first caution path is MyMusic folder
            // according to the windows xp path to find
            string iTunesMedia = "";

            // ReadiTunesMuiscFolder runs twice here, so the shell and possibly the registry are
            // queried twice.
            if (!String.IsNullOrEmpty(ReadiTunesMuiscFolder()))
            {
                iTunesMedia = Path.Combine(ReadiTunesMuiscFolder(), @"iTunes\iTunes Media");
            }

            // if my music path can't find , then go to
            // {User}/iTunes/iTunes Media/ Win7 & winXp
            //because we have other method to read custom music library folder
            if (!Directory.Exists(iTunesMedia))
            {

                String userProfilePath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

 
                iTunesMedia = Path.Combine(userProfilePath, @"iTunes\iTunes Media");

                System.Diagnostics.Trace.TraceInformation(String.Format("{0} from Environment.SpecialFolder.UserProfile", userProfilePath));

                if (!Directory.Exists(iTunesMedia))
                {

                    Trace.TraceInformation("Get iTunes Media folder failed by Environment.SpecialFolder.UserProfile.");

                    List<string> allcontantUsers = calriVio.Utilities.Win32.WindowsTool.GetAllUsersOfSystem();

                    String userString = "";
                    if (null != allcontantUsers && allcontantUsers.Count > 0)
                    {
                        foreach (String user in allcontantUsers)
                        {
                            if (String.IsNullOrEmpty(userString))
                            {
                                userString += user;
                            }
                            else
                            {
                                userString = userString + "," + user;
                            }
                        }
                    }
                    // Diagnostic only: the joined user names and the current user go to the trace,
                    // and the returned path is unchanged.
                    System.Diagnostics.Trace.TraceInformation(String.Format("System contant user is {0}, Current users is {1}", userString, calriVio.Utilities.Win32.WindowsTool.GetCurrentUserOfSystemByAPI()));

                }
 
            }

            System.Diagnostics.Trace.TraceInformation(String.Format("Last get iTunes Media folder  path is {0}", iTunesMedia));

            return iTunesMedia;

        }

        /// <summary>
        ///  读取注册表项
        /// </summary>
        /// <returns></returns>
        public static RegistryKey ReadExplorerRegistryKey()
        {
            //read the registry key.
            return OpenRegistryPath(Registry.CurrentUser,
                "\\software\\microsoft\\windows\\currentversion\\explorer\\shell folders");
        }

        /// <summary>
        /// Opens a registry path below root one segment at a time, read-only. A missing segment
        /// makes OpenSubKey return null, which throws NullReferenceException on the next segment or
        /// is returned if it was the last.
        /// </summary>
        private static RegistryKey OpenRegistryPath(RegistryKey root, string s)
        {
            // The first character is always dropped and a separator appended, so \a\b becomes a\b\
            // and the loop opens "a" then "b"; the path must start with a separator.
            s = s.Remove(0, 1) + '\\';
            var start = root;
            if (root != null)
            {
                while (s.IndexOf('\\') != -1)
                {
                    var next = root.OpenSubKey(s.Substring(0, s.IndexOf('\\')));
                    if (root != start)
                    {
                        root.Dispose();
                    }
                    root = next;
                    s = s.Remove(0, s.IndexOf('\\') + 1);
                }
            }
            else {
                System.Diagnostics.Trace.TraceInformation("Open registry failed!");
            }
            return root;
        }

        #endregion

        #region Methods for progress  Operation

        /// <summary>
        /// 杀死指定进程
        /// </summary>
        /// <param name="rocessName">进程名</param>
        public static void KillProc(String ProcesssName)
        {
            // Kills every process whose name matches case-insensitively; ProcessName has no
            // ".exe", so pass the bare name. An exception from Kill, e.g. for a process that
            // already exited or cannot be accessed, propagates and the remaining matches are not
            // killed.
            System.Diagnostics.Process[] procs = System.Diagnostics.Process.GetProcesses();

            foreach (System.Diagnostics.Process proc in procs)
            {
                // if the process name equals to the process we want to kill,
                // try to kill it
                if (proc.ProcessName.ToLower() == ProcesssName.ToLower())
                {
                    proc.Kill();
                }
            }
        }

        /// <summary>
        /// 查看指定进程是否存在
        /// </summary>
        /// <param name="rocessName">进程名</param>
        public static Boolean ProcExsit(String ProcesssName)
        {

            Boolean isExist = false;

            // Same case-insensitive name match as KillProc; the query itself is never null, so the
            // result depends only on the count.
            var p = from proc in System.Diagnostics.Process.GetProcesses() where proc.ProcessName.ToLower() == ProcesssName.ToLower() select proc;

            if (p != null)
            {
                isExist = p.ToList().Count() > 0 ? true : false;
            }

            return isExist;

        }

        #endregion

 
    }
}

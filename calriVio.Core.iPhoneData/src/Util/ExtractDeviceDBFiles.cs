/*
 * Copies one SQLite database set, the main file plus its -shm and -wal companions, from a
 * connected device into a local temp folder for that device, then starts a background backup of
 * the copies. The constructor builds the temp folder from the session temp path and the device
 * serial number. StartExtract fills DBPaths through GetDBFilePath, checks that the first listed
 * device path exists, copies every entry, and stores the first local copy in NativeDbPath. For the
 * media library type it also records, per serial number in static state shared by all instances,
 * whether the library was found, and hands the path to the device object. If an old local copy
 * cannot be deleted, copying retries in a new numbered subfolder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.PTApplication;


namespace calriVio.Core.iPhoneData.Util
{
    public class ExtractDeviceDBFiles
    {
        private IPod _ipod;
        private string _deviceName = "";

        /// <summary>
        /// Holds only the latest MediaLibrary check on any device; IsDeviceMediaLibraryExist keeps
        /// the result for each serial number.
        /// </summary>
        private static bool _isMediaLibraryExist = true;

        public static bool IsMediaLibraryExist
        {
            get { return ExtractDeviceDBFiles._isMediaLibraryExist; }
            set { ExtractDeviceDBFiles._isMediaLibraryExist = value; }
        }

        /// <summary>
        /// Keyed by device serial number. StartExtract sets the value to true or false only for the
        /// MediaLibrary type, and no code here removes entries.
        /// </summary>
        private static Dictionary<string, bool> _isDeviceMediaLibraryExist = new Dictionary<string, bool>();

        public static Dictionary<string, bool> IsDeviceMediaLibraryExist
        {
            get { return ExtractDeviceDBFiles._isDeviceMediaLibraryExist; }
            set { ExtractDeviceDBFiles._isDeviceMediaLibraryExist = value; }
        }

        private ExtractType _extractType = ExtractType.MediaLibrary;
        private string _tempFolder = "";

        /// <summary>
        /// Device database paths as keys; values are the local copy paths, empty until copied
        /// </summary>
        private Dictionary<string, string> DBPaths = new Dictionary<string, string>();

        /// <summary>
        /// Set by StartExtract only when the main database exists on the device; an early return
        /// leaves the previous value in place.
        /// </summary>
        public string NativeDbPath
        {
            get;
            set;
        }

        public ExtractDeviceDBFiles(IPod ipod, ExtractType extractType)
        {
            _ipod = ipod;
            _extractType = extractType;
            // The folder path is built from ipod.Session and ipod.DeviceInfo, so this constructor
            // needs a non-null ipod.
            CreateLocalTempFolder();
        }

        /// <summary>
        /// Fill the device database paths for the extract type; local paths stay empty until copied.
        /// </summary>
        public void GetDBFilePath()
        {
            //these db and -wal file must be copied together,because the -wal file content can affect the db file content
            if (DBPaths.Count > 0)
            {
                // Clearing first lets GetDBFilePath run again without Add throwing on duplicate
                // keys.
                DBPaths.Clear();
            }

            switch (_extractType)
            {
                case ExtractType.MediaLibrary:
                    {
                        // The main file is listed first because StartExtract uses the first key
                        // for the existence check and the first value for NativeDbPath.
                        DBPaths.Add(@"/iTunes_Control/iTunes/MediaLibrary.sqlitedb", "");
                        DBPaths.Add(@"/iTunes_Control/iTunes/MediaLibrary.sqlitedb-shm", "");
                        DBPaths.Add(@"/iTunes_Control/iTunes/MediaLibrary.sqlitedb-wal", "");
                    }
                    break;
                case ExtractType.Books:
                    {
                        DBPaths.Add(@"/Books/Photos.sqlite", "");
                        DBPaths.Add(@"/Books/Photos.sqlite-shm", "");
                        DBPaths.Add(@"/Books/Photos.sqlite-wal", "");
                    }
                    break;
                case ExtractType.PhotoData:
                    {
                        DBPaths.Add(@"/PhotoData/Photos.sqlite", "");
                        DBPaths.Add(@"/PhotoData/Photos.sqlite-shm", "");
                        DBPaths.Add(@"/PhotoData/Photos.sqlite-wal", "");
                    }
                    break;
                // This type adds no paths, so StartExtract returns right after GetDBFilePath and
                // leaves MediaDBPath null.
                case ExtractType.iTunesCDB:
                    break;
            }
        }

        public void StartExtract()
        {
            if (_ipod == null)
                return;
            // Cleared up front so that an extraction that is skipped or fails leaves no old
            // database path on the device object.
            _ipod.MediaDBPath = null;

            GetDBFilePath();

            if (DBPaths == null || DBPaths.Count == 0)
                return;

            _deviceName = _ipod.DeviceInfo.DeviceName;
            // Only the main database file is checked. A missing -shm or -wal file is tolerated
            // later, because copying skips files that are absent on the device.
            string path = (from d in DBPaths.Keys.ToList()
                           select d).First();

            if (!CheckDeviceDBFile(path))
            {
                if (_extractType == ExtractType.MediaLibrary)
                {
                    Trace.TraceError("Device Name:" + _deviceName + ", MediaLibrary.sqlitedb not exist");
                    IsMediaLibraryExist = false;
                    if (!IsDeviceMediaLibraryExist.ContainsKey(_ipod.DeviceInfo.SerialNumber))
                    {
                        IsDeviceMediaLibraryExist.Add(_ipod.DeviceInfo.SerialNumber, false);
                    }
                    else
                    {
                        IsDeviceMediaLibraryExist[_ipod.DeviceInfo.SerialNumber] = false;
                    }
                }
                return;
            }
            if (_extractType == ExtractType.MediaLibrary)
            {
                IsMediaLibraryExist = true;
                if (!IsDeviceMediaLibraryExist.ContainsKey(_ipod.DeviceInfo.SerialNumber))
                {
                    IsDeviceMediaLibraryExist.Add(_ipod.DeviceInfo.SerialNumber, true);
                }
                else
                {
                    IsDeviceMediaLibraryExist[_ipod.DeviceInfo.SerialNumber] = true;
                }
            }

            // After this call DBPaths maps each device path to its local copy path. If an old copy
            // could not be deleted, the map holds paths in a numbered subfolder instead.
            CopyFilesToTempFolder(_tempFolder);

            if (DBPaths.Values != null)
            {
                List<string> dblist = (from v in DBPaths.Values
                                       select v).ToList<string>();
                if (dblist != null && dblist.Count > 0)
                {
                    // The first value is the local copy of the main database. It is kept only if
                    // that file exists and is not empty; otherwise NativeDbPath becomes "", and
                    // that is what the device object receives for MediaLibrary.
                    NativeDbPath = (from Song in dblist
                                    select Song).First();

                    FileInfo fileInfo = new FileInfo(NativeDbPath);
                    if (!fileInfo.Exists || fileInfo.Length == 0)
                    {
                        NativeDbPath = "";
                    }
                }
                // The backup covers every listed local path, including the -shm and -wal copies,
                // even when NativeDbPath was cleared.
                BackupDataBaseToFolder(dblist);
            }
            if (_extractType == ExtractType.MediaLibrary)
            {
                _ipod.MediaDBPath = NativeDbPath;
            }
        }

        #region private methods
        private void BackupDataBaseToFolder(List<string> dbLists)
        {
            //save to workspace folder
            if (dbLists != null && dbLists.Count > 0)
            {
                // Runs on its own thread so StartExtract returns without waiting. Exceptions are
                // caught and traced because an unhandled exception on this thread would end the
                // process. A file is skipped when TryGetFolderName returns null or empty for its
                // path.
                ThreadStart dbBackupProcess = delegate
                {
                    try
                    {
                        for (int i = 0; i < dbLists.Count; i++)
                        {
                            string validFolderName = CorrectStringTool.TryGetFolderName(dbLists[i]);
                            if (!string.IsNullOrEmpty(validFolderName))
                            {
                                ApplicationTool.BackupDataBaseToFolder(dbLists[i], validFolderName, _extractType.ToString());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("Backup database to local folder exception:" + ex.Message);
                    }
                };
                Thread dbBackupThread = new Thread(dbBackupProcess);
                dbBackupThread.Name = "BackupDBThread";
                // IsBackground keeps its default of false, so this thread keeps the process alive
                // until the backup finishes.
                dbBackupThread.Start();
            }
        }

        /// <summary>
        /// Check iPhone DB files is exist.
        /// </summary>
        /// <param name="Path">the iPhone DB relative path</param>
        /// <returns>return the iPhone DB file is exist</returns>
        private bool CheckDeviceDBFile(string Path)
        {
            bool IsExist = false;
            // Path is a device-side path relative to the root that _ipod.FileSystem exposes.
            if (_ipod.FileSystem.FileExists(Path))
            {
                Trace.TraceInformation("Check device data base result :true - path: " + Path);
                IsExist = true;
            }
            else
            {
                Trace.TraceInformation("Check device data base result :false - path: " + Path);
                IsExist = false;
            }
            Trace.TraceInformation("Check " + _extractType.ToString() + " status:" + IsExist.ToString());
            return IsExist;
        }

        /// <summary>
        ///Create a local temporary folder to save the device databases.
        /// </summary>
        private void CreateLocalTempFolder()
        {
            // The result is <session temp>\DataBase\<serial number>, so each device gets its own
            // folder and later runs reuse it.
            _tempFolder = this._ipod.Session.TempFilesPath;
            _tempFolder = Path.Combine(_tempFolder, "DataBase");
            _tempFolder = Path.Combine(_tempFolder, this._ipod.DeviceInfo.SerialNumber);
            if (!Directory.Exists(_tempFolder))
            {
                Directory.CreateDirectory(_tempFolder);
            }
        }

        private void CopyFilesToTempFolder(string folderPath)
        {
            // judge turns false as soon as an existing local file cannot be deleted, for example
            // one that is still open, and the loop stops building the new map.
            bool judge = true;
            Dictionary<string, string> dbTempPath
                = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> keyValue in DBPaths)
            {
                string oldname = Path.GetFileName(keyValue.Key);
                string newPath = Path.Combine(folderPath, oldname);
                judge = DeleteTempFile(newPath);
                if (!judge)
                {
                    break;
                }
                if (DBPaths.ContainsKey(keyValue.Key))
                {
                    dbTempPath.Add(keyValue.Key, newPath);
                }
            }
            if (judge)
            {
                // DBPaths gets the local paths as values only on this branch.
                DBPaths = dbTempPath;
                try
                {
                    foreach (KeyValuePair<string, string> keyValue in DBPaths)
                    {
                        // Companion files missing on the device are skipped; their local paths
                        // stay in the map, but no local file is created for them.
                        if (_ipod.FileSystem.FileExists(keyValue.Key))
                        {
                            _ipod.FileSystem.CopyFileFromDevice(keyValue.Key, keyValue.Value);
                        }
                    }
                }
                catch (IOException ex)
                {
                    Trace.TraceError("copy mediaLibrary to temp folder fail Message:" + ex.Message);
                    // When a copy throws IOException, every local path is deleted so that no
                    // mismatched main and -wal pair is left behind. The map keeps its paths.
                    foreach (string localPath in DBPaths.Values)
                    {
                        DeleteTempFile(localPath);
                    }
                }
            }
            else
            {
                try
                {

                    // Example: with subfolders "1", "2" and "10", the retry uses folderPath\11.
                    // The retry recurses again if a deletion also fails inside that subfolder.
                    long max = GetChildeFolder(folderPath);
                    string tmpFolderPath = Path.Combine(folderPath, max.ToString());
                    if (!Directory.Exists(tmpFolderPath))
                    {
                        Directory.CreateDirectory(tmpFolderPath);
                    }

                    CopyFilesToTempFolder(tmpFolderPath);
                }
                catch (Exception ex)
                {
                    Trace.TraceError(string.Format("Message:{0},Stack:{1}", ex.Message, ex.StackTrace));
                }
            }
        }

        private bool DeleteTempFile(string path)
        {
            bool IsSucceed = true;
            // A path with no file counts as success, so the first run in an empty folder always
            // goes ahead.
            if (File.Exists(path))
            {
                try
                {
                    File.Delete(path);
                    IsSucceed = true;
                }
                catch (Exception)
                {
                    IsSucceed = false;
                }
            }
            return IsSucceed;
        }

        /// <summary>
        /// Returns the next subfolder number: 1 when the folder has no subfolders, otherwise the
        /// highest name plus one. If that highest name is not a number, it returns the current
        /// local time written as the digits yyyyMMddHHmmss.
        /// </summary>
        private long GetChildeFolder(string folderPath)
        {
            long max = 0;
            string[] childePath = Directory.GetDirectories(folderPath);

            if (childePath == null || childePath.Count() == 0)
            {
                max = 1;
                return max;
            }

            // Sorting by length and then ordinally puts the largest plain digit name last. For
            // example, "9", "10" and "2" give "10", and the result is then 10 + 1 = 11.
            string tmax = childePath.Select(p => Path.GetFileName(p)).OrderBy(n => n.Length).ThenBy(n => n, StringComparer.Ordinal).Last();

            try
            {
                max = (long.Parse(tmax)) + 1;
            }
            catch (Exception)
            {
                max = long.Parse(DateTime.Now.ToString("yyyyMMddHHmmss"));
            }
            return max;
        }
        #endregion
    }
}

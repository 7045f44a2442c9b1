/*
 * Copies the handheld's music databases, ringtone list and e-book lists into dated folders under
 * Backup directories on the device. It keeps the three newest dated copies, lists them and copies
 * a chosen one back. BackupDBFile drives the backup in a fixed order: the iTunes step creates
 * today's folder and fills most database sets, the library-package step adds its files under the
 * same day, and the Books step uses its own Backup root. Each backup folder mirrors its source's
 * device path, which lets RecursionRestore copy a backup straight onto the drive root. A root that
 * already has today's folder is skipped.
 */
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData.Entity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Core.iPhoneData.JsonModel.SmartReceiveMode;

namespace calriVio.Core.iPhoneData
{
    /// <summary>
    /// Reached only through getInstence; the file-name map it uses is static and is built once by
    /// the constructor.
    /// </summary>
    public class DBFileBackUp
    {
        /// <summary>
        /// Maps a BackUpFileEnum name, as produced by ToString, to the file names in that set.
        /// Every backup step looks its list up here, so the map must be filled before any backup
        /// runs.
        /// </summary>
        private static Dictionary<string, List<string>> _filePathDic;
        /// <summary>
        /// Created lazily on the first getInstence call and reused afterwards.
        /// </summary>
        private static DBFileBackUp _instence = null;

        /// <summary>
        /// The null check keeps an already built map if the constructor runs again.
        /// </summary>
        private DBFileBackUp()
        {
            if (_filePathDic == null)
            {
                _filePathDic = CreateFileNameDirectory();
            }
        }

        /// <summary>
        /// Returns the cached instance, building it and the file map on the first call.
        /// </summary>
        public static DBFileBackUp getInstence()
        {
            if (null == _instence)
            {
                _instence = new DBFileBackUp();
                return _instence;
            }
            else
            {
                return _instence;
            }
        }

        /// <summary>
        /// Each member's name string is the key into _filePathDic, so renaming a member changes its
        /// key; All has no entry in the map.
        /// </summary>
        public enum BackUpFileEnum
        {
            All = 0,
            iTunesCDB = 1,
            SqliteDB = 2,
            IOS5SqliteDB = 3,
            ArtworkDB = 4,
            iTunesDB = 5,
            Ringtone = 6,
            iBooks = 7,
            iTunesSD = 8,
            PhotoDB = 9,
            BackupFileLog = 10
        }

        /// <summary>
        /// 创建文件名对应数组
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<string>> CreateFileNameDirectory()
        {
            // Keys are the enum names, e.g. BackUpFileEnum.Ringtone becomes "Ringtone".
            // Dictionary.Add throws on a repeated key, so each set may be added only once. The
            // backup steps look for each listed file in their source folder and skip the ones that
            // are absent.
            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();
            
            BackUpFileEnum tmpEnum = BackUpFileEnum.iTunesCDB;
            result.Add(tmpEnum.ToString(), new List<string> { "iTunesCDB" });

            tmpEnum = BackUpFileEnum.SqliteDB;
            result.Add(tmpEnum.ToString(), new List<string> { "Dynamic.itdb", "Extras.itdb", "Genius.itdb", "Library.itdb", "Locations.itdb", "Locations.itdb.cbk" });

            tmpEnum = BackUpFileEnum.IOS5SqliteDB;
            result.Add(tmpEnum.ToString(), new List<string> { "MediaLibrary.sqlitedb", "MediaLibrary.sqlitedb-shm", "MediaLibrary.sqlitedb-wal" });

            tmpEnum = BackUpFileEnum.ArtworkDB;
            result.Add(tmpEnum.ToString(), new List<string> { "ArtworkDB"});

            tmpEnum = BackUpFileEnum.iTunesDB;
            result.Add(tmpEnum.ToString(), new List<string> { "iTunesDB" });

            tmpEnum = BackUpFileEnum.Ringtone;
            result.Add(tmpEnum.ToString(), new List<string> { "Ringtones.plist" });

            tmpEnum = BackUpFileEnum.iBooks;
            result.Add(tmpEnum.ToString(), new List<string> { "iBooksData2.plist", "iBooks.plist", "Books.plist" });

            tmpEnum = BackUpFileEnum.iTunesSD;
            result.Add(tmpEnum.ToString(), new List<string> { "iTunesSD" });

            tmpEnum = BackUpFileEnum.PhotoDB;
            result.Add(tmpEnum.ToString(), new List<string> { "Photos.sqlite", "Photos.sqlite-shm", "Photos.sqlite-wal" });

            tmpEnum = BackUpFileEnum.BackupFileLog;
            result.Add(tmpEnum.ToString(), new List<string> { "AppleMobileBackup" });

            return result;
        }

        /// <summary>
        /// The library-package step puts its copy inside a "&lt;date&gt;-original" folder only if
        /// the iTunes step has already made one today, so swapping the two calls changes where the
        /// first copy lands. Any exception ends the whole run silently, so a failure in an earlier
        /// step also skips the later ones.
        /// </summary>
        public void BackupDBFile(IPod iPod)
        {
            try
            {
                BackUpiTunesCDB(iPod);
                BackUpSqliteDB(iPod);
                BackUpiBooks(iPod);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 1.CDB备份
        /// </summary>
        /// <param name="iPod"></param>
        private void BackUpiTunesCDB(IPod iPod)
        {
            // The set's files are read straight from the iTunes folder on the drive.
            List<string> fileList = _filePathDic[BackUpFileEnum.iTunesCDB.ToString()];
            string dirITunes = Path.Combine(iPod.FileSystem.DriveLetter, iPod.FileSystem.ITunesFolderPath);
            if (iPod.FileSystem.DirectoryExists(dirITunes))
            {
                string backupRoot = Path.Combine(dirITunes, "Backup");
                if (!iPod.FileSystem.DirectoryExists(backupRoot))
                {
                    iPod.FileSystem.CreateDirectory(backupRoot);
                }
                // Folder names use the yyyy-MM-dd form, the same form that ClearOldData parses and
                // rebuilds when it deletes.
                string backupDate = DateTime.Now.ToString("yyyy-MM-dd");
                List<FileInfoEntity> existFolders = iPod.FileSystem.GetAllFolders(backupRoot);
                // When the Backup root has no folders (or the listing is null), this run is the
                // first copy, so its folder gets the "-original" suffix. ClearOldData never
                // deletes such a folder, so that first copy is kept for good.
                if (existFolders == null ||existFolders.Count <= 0)
                {
                    backupDate += "-original";
                }
                // On a later run on the same day as the first copy, this names that first folder
                // exactly, so the whole step is skipped. On the first run the suffix is appended
                // twice, that folder does not exist, and the run goes on to create the folder with
                // a single suffix.
                string orginFolder = Path.Combine(backupRoot, backupDate + "-original");
                if (!iPod.FileSystem.DirectoryExists(orginFolder))
                {
                    string backupFolder = Path.Combine(backupRoot, backupDate);
                    // An existing folder for today means a copy was already made. At most one copy
                    // is taken per day, and the day's copy is never overwritten.
                    if (!iPod.FileSystem.DirectoryExists(backupFolder))
                    {
                        iPod.FileSystem.CreateDirectory(backupFolder);
                        // Continues under a copy of the iTunes folder's own path and stores the
                        // files there. For an iTunes folder at A/B on the drive, this gives
                        // Backup\<date>\A\B.
                        backupFolder = CreateDictory(iPod, backupFolder, dirITunes);
                        if (iPod.FileSystem.DirectoryExists(backupFolder))
                        {
                            string pathSource = string.Empty;
                            string pathTarget = string.Empty;
                            foreach (string fileName in fileList)
                            {
                                pathSource = Path.Combine(dirITunes, fileName);
                                pathTarget = Path.Combine(backupFolder, fileName);
                                if (iPod.FileSystem.FileExists(pathSource))
                                {
                                    BackupFile(iPod, pathSource, pathTarget);
                                }
                            }
                        }

                        // The remaining sets go into the same mirrored folder. They are called
                        // even if that folder was not created, because each one checks for the
                        // folder itself.
                        BackUpIOS5SqliteDB(iPod, backupFolder);
                        BackUpArtworkDB(iPod, backupFolder);
                        BackUpiTunesDB(iPod, backupFolder);
                        BackUpRingtone(iPod, backupFolder);
                        BackUpiTunesSD(iPod, backupFolder);

                        // Pruning runs only after a new dated folder has been made.
                        ClearOldData(iPod, backupRoot);
                    }
                }
            }
        }

        /// <summary>
        /// 2.sqlitdb备份
        /// </summary>
        /// <param name="iPod"></param>
        private void BackUpIOS5SqliteDB(IPod iPod, string backupFolder)
        {
            // Sources come from the iTunes folder. The target folder is never created here, so
            // when it is missing nothing is copied.
            List<string> fileList = _filePathDic[BackUpFileEnum.IOS5SqliteDB.ToString()];
            string dirITunes = Path.Combine(iPod.FileSystem.DriveLetter, iPod.FileSystem.ITunesFolderPath);
            if (iPod.FileSystem.DirectoryExists(backupFolder)
                && iPod.FileSystem.DirectoryExists(backupFolder))
            {
                string pathSource = string.Empty;
                string pathTarget = string.Empty;
                foreach (string fileName in fileList)
                {
                    pathSource = Path.Combine(dirITunes, fileName);
                    pathTarget = Path.Combine(backupFolder, fileName);
                    if (iPod.FileSystem.FileExists(pathSource))
                    {
                        BackupFile(iPod, pathSource, pathTarget);
                    }
                }

            }
        }

        /// <summary>
        /// 3.ArtworkDB备份
        /// </summary>
        /// <param name="iPod"></param>
        private void BackUpArtworkDB(IPod iPod, string backupFolder)
        {
            // Uses the same copy loop as the other single-set steps: each listed file that exists
            // in the iTunes folder is copied into the given folder.
            List<string> fileList = _filePathDic[BackUpFileEnum.ArtworkDB.ToString()];
            string dirITunes = Path.Combine(iPod.FileSystem.DriveLetter, iPod.FileSystem.ITunesFolderPath);
            if (iPod.FileSystem.DirectoryExists(backupFolder))
            {
                string pathSource = string.Empty;
                string pathTarget = string.Empty;
                foreach (string fileName in fileList)
                {
                    pathSource = Path.Combine(dirITunes, fileName);
                    pathTarget = Path.Combine(backupFolder, fileName);
                    if (iPod.FileSystem.FileExists(pathSource))
                    {
                        BackupFile(iPod, pathSource, pathTarget);
                    }
                }
            }
        }

        /// <summary>
        /// 4.iTunesDB备份
        /// </summary>
        /// <param name="iPod"></param>
        private void BackUpiTunesDB(IPod iPod, string backupFolder)
        {
            // Relies on BackUpiTunesCDB having created the mirrored target folder.
            List<string> fileList = _filePathDic[BackUpFileEnum.iTunesDB.ToString()];
            string dirITunes = Path.Combine(iPod.FileSystem.DriveLetter, iPod.FileSystem.ITunesFolderPath);
            if (iPod.FileSystem.DirectoryExists(backupFolder))
            {
                string pathSource = string.Empty;
                string pathTarget = string.Empty;
                foreach (string fileName in fileList)
                {
                    pathSource = Path.Combine(dirITunes, fileName);
                    pathTarget = Path.Combine(backupFolder, fileName);
                    if (iPod.FileSystem.FileExists(pathSource))
                    {
                        BackupFile(iPod, pathSource, pathTarget);
                    }
                }
            }
        }

        /// <summary>
        /// 5.铃声备份
        /// </summary>
        /// <param name="iPod"></param>
        private void BackUpRingtone(IPod iPod, string backupFolder)
        {
            List<string> fileList = _filePathDic[BackUpFileEnum.Ringtone.ToString()];
            string dirITunes = Path.Combine(iPod.FileSystem.DriveLetter, iPod.FileSystem.ITunesFolderPath);
            if (iPod.FileSystem.DirectoryExists(backupFolder))
            {
                string pathSource = string.Empty;
                string pathTarget = string.Empty;
                foreach (string fileName in fileList)
                {
                    pathSource = Path.Combine(dirITunes, fileName);
                    pathTarget = Path.Combine(backupFolder, fileName);
                    if (iPod.FileSystem.FileExists(pathSource))
                    {
                        BackupFile(iPod, pathSource, pathTarget);
                    }
                }
            }
        }

        /// <summary>
        /// 6.iTunesSD备份
        /// </summary>
        /// <param name="iPod"></param>
        private void BackUpiTunesSD(IPod iPod, string backupFolder)
        {
            List<string> fileList = _filePathDic[BackUpFileEnum.iTunesSD.ToString()];
            string dirITunes = Path.Combine(iPod.FileSystem.DriveLetter, iPod.FileSystem.ITunesFolderPath);
            if (iPod.FileSystem.DirectoryExists(backupFolder))
            {
                string pathSource = string.Empty;
                string pathTarget = string.Empty;
                foreach (string fileName in fileList)
                {
                    pathSource = Path.Combine(dirITunes, fileName);
                    pathTarget = Path.Combine(backupFolder, fileName);
                    if (iPod.FileSystem.FileExists(pathSource))
                    {
                        BackupFile(iPod, pathSource, pathTarget);
                    }
                }
            }
        }

        /// <summary>
        /// 7.SqliteDB备份
        /// </summary>
        /// <param name="iPod"></param>
        private void BackUpSqliteDB(IPod iPod)
        {
            // Copies the library package files into the iTunes Backup root. Unlike the other
            // steps, it builds the target path below the dated folder by plain string joins with
            // "/".
            List<string> fileList = _filePathDic[BackUpFileEnum.SqliteDB.ToString()];
            string dirITunes = Path.Combine(iPod.FileSystem.DriveLetter, iPod.FileSystem.ITunesFolderPath);
            if (iPod.FileSystem.DirectoryExists(dirITunes))
            {
                string backupRoot = Path.Combine(dirITunes, "Backup");
                if (!iPod.FileSystem.DirectoryExists(backupRoot))
                {
                    iPod.FileSystem.CreateDirectory(backupRoot);
                }
                // Turns the iTunes path into one without the drive letter: a path prefixed by the
                // drive letter loses that prefix, and one starting with "/" is used as is.
                string strITunes = (!iPod.FileSystem.ITunesFolderPath.StartsWith("/"))
                           ? iPod.FileSystem.ITunesFolderPath.Replace(iPod.FileSystem.DriveLetter, "")
                           : iPod.FileSystem.ITunesFolderPath;

                // Nothing is copied when the package folder is absent from the iTunes folder.
                if (iPod.FileSystem.DirectoryExists(Path.Combine(dirITunes, "iTunes Library.itlp")))
                {
                    string backupDate = DateTime.Now.ToString("yyyy-MM-dd");
                    string orginFolder = backupRoot + "/" + backupDate + "-original";
                    string backupfolder = string.Empty;
                    // If today's first-ever backup folder exists, the package copy goes into it;
                    // otherwise it goes into today's plain dated folder.
                    if (iPod.FileSystem.DirectoryExists(orginFolder))
                    {
                        backupfolder = orginFolder + strITunes;
                        backupfolder += "/iTunes Library.itlp";
                    }
                    else
                    {
                        backupfolder = backupRoot + "/" + backupDate;
                        backupfolder += strITunes;
                        backupfolder += "/iTunes Library.itlp";
                    }

                    // An existing package folder for the day means it was already copied, so the
                    // copy and the pruning run at most once per day. BackUpiTunesCDB may already
                    // have created today's dated folder, but not this package subfolder.
                    if (!iPod.FileSystem.DirectoryExists(backupfolder))
                    {
                        iPod.FileSystem.CreateDirectory(backupfolder);
                        if (iPod.FileSystem.DirectoryExists(backupfolder))
                        {
                            string pathSource = string.Empty;
                            string pathTarget = string.Empty;
                            string itlpContentFolder = Path.Combine(dirITunes, "iTunes Library.itlp");
                            foreach (string fileName in fileList)
                            {
                                pathSource = Path.Combine(itlpContentFolder, fileName);
                                pathTarget = Path.Combine(backupfolder, fileName);
                                if (iPod.FileSystem.FileExists(pathSource))
                                {
                                    BackupFile(iPod, pathSource, pathTarget);
                                }
                            }
                        }

                        // Prunes both the iTunes Backup root and a Backup folder inside the
                        // package itself.
                        ClearOldData(iPod, backupRoot);
                        ClearOldData(iPod, Path.Combine(dirITunes, Path.Combine("iTunes Library.itlp", "Backup")));
                    }

                }
            }
        }

        /// <summary>
        /// Backs up the e-book list files from the Books folder at the drive root into
        /// Books\Backup\&lt;yyyy-MM-dd&gt;\..., at most once per day. Unlike the iTunes step it
        /// makes no "-original" folder, so ClearOldData can remove every older copy beyond the
        /// newest three.
        /// </summary>
        private void BackUpiBooks(IPod iPod)
        {
            List<string> fileList = _filePathDic[BackUpFileEnum.iBooks.ToString()];
            string dirITunes = Path.Combine(iPod.FileSystem.DriveLetter, "Books");
            if (iPod.FileSystem.DirectoryExists(dirITunes))
            {
                string backupRoot = Path.Combine(dirITunes, "Backup");
                if (!iPod.FileSystem.DirectoryExists(backupRoot))
                {
                    iPod.FileSystem.CreateDirectory(backupRoot);
                }
                string backupFolder = Path.Combine(backupRoot, DateTime.Now.ToString("yyyy-MM-dd"));
                if (!iPod.FileSystem.DirectoryExists(backupFolder))
                {
                    iPod.FileSystem.CreateDirectory(backupFolder);
                    backupFolder = CreateDictory(iPod, backupFolder, dirITunes);
                    if (iPod.FileSystem.DirectoryExists(backupFolder))
                    {
                        string pathSource = string.Empty;
                        string pathTarget = string.Empty;
                        foreach (string fileName in fileList)
                        {
                            pathSource = Path.Combine(dirITunes, fileName);
                            pathTarget = Path.Combine(backupFolder, fileName);

                            if (iPod.FileSystem.FileExists(pathSource))
                            {
                                BackupFile(iPod, pathSource, pathTarget);
                            }
                        }
                    }


                    ClearOldData(iPod, backupRoot);
                }



            }
        }

        /// <summary>
        /// 清除多余的备份数据只保留三个
        /// </summary>
        /// <param name="iPod"></param>
        /// <param name="backupRoot"></param>
        private static void ClearOldData(IPod iPod, string backupRoot)
        {
            // With a device provider, the provider is cast to IPhone and lists the folders. With
            // none, the Backup root is read as a local directory. Both branches consider only
            // names that do not end in "-original" and that parse as dates.
            object tmpPhone = iPod.FileSystem.GetProvider();
            if (tmpPhone != null)
            {
                List<IPhoneFileInfo> subDirList = ((IPhone)tmpPhone).GetItemsInDirectory(backupRoot, DirectoryItems.Folders);
                string tmpName = string.Empty;
                if (subDirList != null && subDirList.Count() > 0)
                {
                    List<DateTime> dirDateTimeList = new List<DateTime>();
                    foreach (IPhoneFileInfo tmpInfo in subDirList)
                    {
                        tmpName = tmpInfo.Name;
                        if (!tmpName.EndsWith("-original"))
                        {
                            try
                            {
                                // Convert.ToDateTime uses the current culture. Names that fail to
                                // parse throw and are skipped here, so such folders are never
                                // deleted.
                                dirDateTimeList.Add(Convert.ToDateTime(tmpName));
                            }
                            catch
                            { }
                        }
                    }

                    // Newest first by year, then month, then day; time of day is ignored. For
                    // folders of days D1 > D2 > D3 > D4 > D5, D1 to D3 stay and D4 and D5 are
                    // deleted.
                    List<DateTime> orderDirList = dirDateTimeList.OrderByDescending(x => x.Year).ThenByDescending(x => x.Month).ThenByDescending(x => x.Day).ToList();
                    if (orderDirList != null)
                    {
                        for (int i = 0; i < orderDirList.Count; i++)
                        {
                            if (i >= 3)
                            {
                                // The path is rebuilt from the parsed date in yyyy-MM-dd form,
                                // which matches the names the backup steps create. A failed delete
                                // is ignored, and the remaining deletions still run.
                                string removeSubFolder = Path.Combine(backupRoot, orderDirList[i].ToString("yyyy-MM-dd"));
                                try
                                {
                                    iPod.FileSystem.DeleteItem(removeSubFolder);
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
            }
            else
            {
                // Directory.GetDirectories returns full paths, so the folder name is taken through
                // DirectoryInfo before parsing.
                string[] subDirList = System.IO.Directory.GetDirectories(backupRoot);
                if (subDirList != null && subDirList.Count() > 0)
                {
                    List<DateTime> dirDateTimeList = new List<DateTime>();
                    foreach (string subDir in subDirList)
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(subDir);
                        if (!dirInfo.Name.EndsWith("-original"))
                        {
                            try
                            {
                                dirDateTimeList.Add(Convert.ToDateTime(dirInfo.Name));
                            }
                            catch
                            { }
                        }
                    }

                    // Uses the same ordering and three-copy limit as the device branch.
                    List<DateTime> orderDirList = dirDateTimeList.OrderByDescending(x => x.Year).ThenByDescending(x => x.Month).ThenByDescending(x => x.Day).ToList();
                    if (orderDirList != null)
                    {
                        for (int i = 0; i < orderDirList.Count; i++)
                        {
                            if (i >= 3)
                            {
                                string removeSubFolder = Path.Combine(backupRoot, orderDirList[i].ToString("yyyy-MM-dd"));
                                try
                                {
                                    iPod.FileSystem.DeleteItem(removeSubFolder);
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies only files that exist and are longer than zero bytes, so an empty source leaves
        /// no copy in the backup.
        /// </summary>
        private static void BackupFile(IPod iPod, string SourcePath, string TargetPath)
        {
            if (iPod.FileSystem.FileExists(SourcePath))
            {
                long fileSize = iPod.FileSystem.GetFileLength(SourcePath);
                if (fileSize > 0)
                {
                    iPod.FileSystem.CopyFile(SourcePath, TargetPath);
                }
            }
        }

        /// <summary>
        /// Recreates the folder chain of fileRootPath below backupFolder and returns the deepest
        /// folder. For example, a root path of &lt;drive&gt;A/B gives the parts "A" and "B", and
        /// backupFolder\A\B is created step by step. An empty relative path returns backupFolder
        /// unchanged.
        /// </summary>
        private static string CreateDictory(IPod iPod, string backupFolder, string fileRootPath)
        {
            string[] arrFolder;
            string tmpFolder = backupFolder;
            if (!fileRootPath.StartsWith("/"))
            {
                fileRootPath = fileRootPath.Replace(iPod.FileSystem.DriveLetter, "");
            }
            // Both separators are accepted; empty parts from doubled or leading separators are
            // dropped.
            arrFolder = fileRootPath.Replace("/", @"\").Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (arrFolder == null || arrFolder.Length <= 0)
            {
                return tmpFolder;
            }

            foreach (var folder in arrFolder)
            {
                tmpFolder = Path.Combine(tmpFolder, folder);
                if (!iPod.FileSystem.DirectoryExists(tmpFolder))
                {
                    iPod.FileSystem.CreateDirectory(tmpFolder);
                }
            }
            return tmpFolder;
        }

        /// <summary>
        /// 获取根目录下文件夹的名称
        /// </summary>
        /// <param name="iPod"></param>
        /// <returns></returns>
        public List<FileInfoEntity> GetAllBackupFolderName(IPod iPod)
        {
            // Returns null when either the iTunes folder or its Backup folder is missing, so
            // callers must check for null. The Books backup root is not listed.
            List<FileInfoEntity> result = null;

            string dirITunes = Path.Combine(iPod.FileSystem.DriveLetter, iPod.FileSystem.ITunesFolderPath);
            if (iPod.FileSystem.DirectoryExists(dirITunes))
            {
                string dirBackUp = Path.Combine(dirITunes, "Backup");
                if (iPod.FileSystem.DirectoryExists(dirBackUp))
                {
                    result = iPod.FileSystem.GetAllFolders(dirBackUp);
                }
            }

            return result;
        }

        /// <summary>
        /// 恢复备份文件
        /// </summary>
        /// <param name="iPod"></param>
        /// <param name="BackupFileInfo"></param>
        /// <returns></returns>
        public bool RestoreBackupFile(IPod iPod, FileInfoEntity BackupFileInfo)
        {
            // Copies the chosen backup folder's contents onto the drive root; because each backup
            // folder mirrors the device path, files land at their original places. Returns false
            // when the folder is missing or any step throws, and files copied before a failure
            // stay in place.
            bool result = false;
            string tmpFilePath = BackupFileInfo.FilePath;
            if (iPod.FileSystem.DirectoryExists(tmpFilePath))
            {
                try
                {
                    RecursionRestore(iPod, iPod.FileSystem.DriveLetter, tmpFilePath);
                    result = true;
                }
                catch (Exception ex)
                {
                    var str = ex.StackTrace;
                }
            }

            return result;
        }

        /// <summary>
        /// Works depth first: subfolders are handled before the files of the current folder.
        /// CurrFolderPath is the target on the drive, and filePath is the matching folder in the
        /// backup.
        /// </summary>
        private void RecursionRestore(IPod iPod, string CurrFolderPath, string filePath)
        {
            string tmpFilePath = string.Empty;
            List<FileInfoEntity> subFolderList = iPod.FileSystem.GetAllFolders(filePath);
            int fileCount = 0;
            if (subFolderList != null && subFolderList.Count > 0)
            {
                List<FileInfoEntity> iPhoneSubFolderList = null;
                List<FileInfoEntity> iPhoneSubFileList = null;
                foreach (FileInfoEntity subFolder in subFolderList)
                {
                    // The entry count is reset for each subfolder. A subfolder with no entries is
                    // skipped, so empty folders are not recreated on the drive.
                    fileCount = 0;
                    iPhoneSubFolderList = iPod.FileSystem.GetAllFolders(subFolder.FilePath);
                    if (iPhoneSubFolderList != null)
                    {
                        fileCount += iPhoneSubFolderList.Count;
                    }
                    iPhoneSubFileList = iPod.FileSystem.GetAllFiles(subFolder.FilePath);
                    if (iPhoneSubFileList != null)
                    {
                        fileCount += iPhoneSubFileList.Count;
                    }
                    if (fileCount > 0)
                    {
                        tmpFilePath = Path.Combine(CurrFolderPath, subFolder.FileName);
                        if (!iPod.FileSystem.DirectoryExists(tmpFilePath))
                        {
                            iPod.FileSystem.CreateDirectory(tmpFilePath);
                        }
                        RecursionRestore(iPod, tmpFilePath, subFolder.FilePath);
                    }
                }
            }

            List<FileInfoEntity> fileList = iPod.FileSystem.GetAllFiles(filePath);
            if (fileList != null && fileList.Count > 0)
            {
                foreach (FileInfoEntity file in fileList)
                {
                    tmpFilePath = Path.Combine(CurrFolderPath, file.FileName);

                    // An existing target file is deleted first so that the backup copy replaces
                    // it.
                    if (iPod.FileSystem.FileExists(tmpFilePath))
                    {
                        iPod.FileSystem.DeleteItem(tmpFilePath);
                    }


                    iPod.FileSystem.CopyFile(file.FilePath, tmpFilePath);
                }
            }
        }
    }
}

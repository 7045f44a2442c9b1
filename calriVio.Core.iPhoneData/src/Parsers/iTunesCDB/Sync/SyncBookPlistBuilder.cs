/*
 * Assembles the dictionary of books to send to a device. LoadBookDataToDictionary first reads the
 * device's Books.plist, then the sync Books.plist, and only if both yield nothing builds entries
 * from the device's book and PDF tracks; it then appends the purchases list. Each device file is
 * copied into a local temp folder, created by the constructors, before it is parsed. The
 * constructor chosen sets the mode: the delete-mode constructor fills a list of IDs whose books
 * are then left out of both the plist entries and the track entries. Track entries get a content
 * hash, taken from the PDF bytes or from the EPUB's OPF file, plus format keys.
 */
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Utilities;
using calriVio.Utilities.Converts;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Plist;
using calriVio.Utilities.PTApplication;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace calriVio.Core.iPhoneData.Parsers.iTunesCDB.Sync
{
    /// <summary>
    /// Each instance is bound to one device and one mode, and its removal list is fixed when it is
    /// constructed, so a different set of removals needs a new builder.
    /// </summary>
    public class SyncBookPlistBuilder
    {
        private IPod _ipod;
        /// <summary>
        /// Add or Del; only Del makes the readers consult _delPidList.
        /// </summary>
        private BuilderType _builderType;
        /// <summary>
        /// Set by CreateLocalSaveTempPath to a Book subfolder of the application's temp path; every
        /// device file is copied here before parsing.
        /// </summary>
        private string _localTempFolder = "";
        /// <summary>
        /// Device paths for the book lists: _bookPlist is read first, _syncPlist only when it
        /// yields no books, and _purchasesBookPlist is appended last whenever it has entries.
        /// </summary>
        private string _syncPlist = "/Books/Sync/Books.plist";
        private string _bookPlist = "/Books/Books.plist";
        private string _purchasesBookPlist = "/Books/Purchases/Purchases.plist";
        private string _bookDB = "/Books/Sync/Database/OutstandingAssets_4.sqlite";
        private string _bookshmDB = "/Books/Sync/Database/OutstandingAssets_4.sqlite-shm";
        private string _bookwalDB = "/Books/Sync/Database/OutstandingAssets_4.sqlite-wal";

        /// <summary>
        /// IDs of books to leave out in Del mode, compared as strings against the 'Persistent ID'
        /// values in the plists and against track IDs.
        /// </summary>
        private List<string> _delPidList = new List<string>();
        //constructor
        public SyncBookPlistBuilder(IPod ipod)
        {
            // Add mode excludes nothing, so _delPidList stays empty.
            this._ipod = ipod;
            _builderType = BuilderType.Add;
            InitBuilder();
        }
        public SyncBookPlistBuilder(IPod ipod, List<Track> DelTracks)
        {
            this._ipod = ipod;
            _builderType = BuilderType.Del;
            // A null or empty DelTracks is accepted and just leaves the removal list empty.
            if (DelTracks != null && DelTracks.Count > 0)
            {
                foreach (var track in DelTracks)
                {
                    // A DBId of 0 makes the track's PersistentID string be recorded instead; for
                    // example, DBId 0 with PersistentID P adds P, while DBId 42 adds "42".
                    if (track.DBId == 0)
                    {
                        _delPidList.Add(track.PersistentID);
                    }
                    else
                    {
                        _delPidList.Add(track.DBId.ToString());
                    }
                }
            }
            // Both constructors create the local temp folder up front, so later copies can write
            // into it without checking for it.
            InitBuilder();
        }
        /// <summary>
        /// 创建本地临时保存路径
        /// </summary>
        private void InitBuilder()
        {
            CreateLocalSaveTempPath();
        }
        /// <summary>
        /// 加载书籍数据
        /// </summary>
        public Dictionary<string, object> LoadBookDataToDictionary()
        {
            // The result is never null: when no source yields books it is a dictionary with an
            // empty 'Books' list, and purchases are still appended to it.
            Dictionary<string, object> bookData = null;
            string checkPath = null;
            string copyPath = null;

            //check file is exist
            checkPath = _bookPlist;
            // Both device plists are copied to this same local file name;
            // CopyDeviceFileToTargetPath deletes any earlier copy first, so the sync plist
            // replaces the first copy.
            string localBookPath = Path.Combine(_localTempFolder, "Books.plist");
            copyPath = "";
            if (CheckFileIsExist(checkPath))
            {
                // The returned path can differ from localBookPath when the old copy could not be
                // deleted, so the returned path is the one parsed.
                copyPath = CopyDeviceFileToTargetPath(checkPath, localBookPath);
                if (!string.IsNullOrEmpty(copyPath))
                {
                    bookData = ReadBookPlistFile(copyPath);
                }
            }

            //如load books data is null
            if ((bookData == null || bookData.Count == 0))
            {
                // Reached when Books.plist is missing, unreadable or has no 'Books' key, because
                // ReadBookPlistFile returns null in those cases; a Books.plist whose 'Books' list
                // is empty still gives Count 1 and does not trigger this fallback.
                checkPath = _syncPlist;
                if (CheckFileIsExist(checkPath))
                {
                    copyPath = CopyDeviceFileToTargetPath(checkPath, localBookPath);
                    if (!string.IsNullOrEmpty(copyPath))
                    {
                        bookData = ReadBookPlistFile(copyPath);
                    }
                }
            }

            //如load books data is null
            if ((bookData == null || bookData.Count == 0))
            {
                // Last resort: the entries are rebuilt from the device's track list.
                var tracks = _ipod.Tracks;
                if(tracks != null && tracks.Count > 0)
                {
                    // Only books and PDF books whose IsDirty flag is false are used.
                    var bookTracks = from d in tracks.BindingList
                                     where (d.MediaType == MediaType.Books
                                     || d.MediaType == MediaType.PDFBooks)
                                     && d.IsDirty == false                   //exclude isDirty is true
                                     select d;
                    if(bookTracks != null && bookTracks.Count() > 0)
                    {
                        bookData = CreateBooksTrackSyncPlist(bookTracks);
                    }
                    else
                    {
                        Trace.TraceInformation("2. Device TrackList Not Books Data");
                    }
                }
                else
                {
                    Trace.TraceInformation("1. Device TrackList Not Books Data");
                }
                
            }

            if (bookData == null || bookData.Count == 0)
            {
                // Gives callers a 'Books' key holding a list even when every source failed.
                bookData = new Dictionary<string, object>();
                List<object> books = new List<object>();
                bookData.Add("Books", books);
            }

            //read purchases plist
            var bookPurchases = ReadPurchasesBook();
            if(bookPurchases != null && bookPurchases.Count > 0)
            {
                if(bookData.ContainsKey("Books"))
                {
                    // If 'Books' holds something other than a List<object>, the cast gives null
                    // and a fresh list holding only the purchases replaces it.
                    List<object> booktemp = bookData["Books"] as List<object>;
                    if(booktemp == null)
                    {
                        booktemp = new List<object>();
                    }
                    booktemp.AddRange(bookPurchases);
                    bookData["Books"] = booktemp;
                }
            }
            return bookData;
        }
        private bool CheckIsHigthVersion()
        {
            // True when the device's major version is above 7; for example, 8.0 returns true and
            // 7.1.2 returns false. It only decides whether the extra EPUB keys are added.
            Version vi = ConvertTool.ConverStringToVersion(_ipod.DeviceInfo.Version);
            if (vi.Major > 7)
            {
                return true;
            }
            return false;
        }
        private Dictionary<string, object> CreateBooksTrackSyncPlist(IEnumerable<Track> tracks)
        {
            // Builds a 'Books' list from tracks and skips any track whose file or folder is
            // missing on the device.
            Dictionary<string, object> booksdata = new Dictionary<string, object>();
            List<object> books = new List<object>();
            string md5 = "";
            foreach (Track t in tracks)
            {
                md5 = "";
                // In Del mode a track is skipped when either its DBId text or its PersistentID
                // matches an entry in _delPidList.
                if(_builderType == BuilderType.Del)
                {
                    string Pid = t.DBId.ToString();
                    if(string.IsNullOrEmpty(Pid))
                    {
                        continue;
                    }

                    // Find returns null when nothing matches, so a non-empty result means the
                    // track is listed for removal.
                    if(!string.IsNullOrEmpty(_delPidList.Find((string d) => { return d == Pid || d == t.PersistentID; })))
                    {
                        continue;
                    }
                }

                Dictionary<string, object> book = new Dictionary<string, object>();

                // PDF books are single files on the device, so FilePath is checked as a file;
                // EPUBs are folders and are checked as directories below.
                if (t.MediaType == MediaType.PDFBooks)
                {
                    if (!CheckFileIsExist(t.FilePath))
                        continue;
                    book.Add("Extension", "pdf");
                    book.Add("Kind", "unknown");
                    book.Add("MIME Type", "application/pdf");

                    // The whole PDF is read into memory to hash it; if the read fails, the entry
                    // is still added, only without 'Package Hash'.
                    byte[] filebyte = ReadFileByte(t.FilePath);
                    if (filebyte != null && filebyte.Count() > 0)
                    {
                        md5 = FileTool.GetByteMD5(filebyte);
                    }
                    else
                    {
                        Trace.TraceError("Read " + t.Title + ".pdf md5 is error.");
                    }
                }
                else
                {
                    //check path is exist
                    if (!CheckFolderIsExist(t.FilePath))
                        continue;
                    book.Add("Album", t.Album);
                    book.Add("Artist", t.Artist);
                    book.Add("Extension", "epub");
                    book.Add("Genre", t.Genre);
                    book.Add("Kind", "ebook");
                    book.Add("MIME Type", "application/epub+zip");
                    // Devices above major version 7 also get the 'Flavor' and 'Page Progression
                    // Direction' keys.
                    if (CheckIsHigthVersion())
                    {
                        book.Add("Flavor", "pluspub");
                        book.Add("Page Progression Direction", "default");
                    }

                    //get OPF File Path
                    string opfpath = GetEPUBopfPath(t.FilePath);
                    // For EPUBs the hash comes from the OPF file, not the whole book; an empty OPF
                    // path, like an unreadable OPF file, only logs and leaves the entry without a
                    // hash.
                    if(!string.IsNullOrEmpty(opfpath))
                    {
                        byte[] filebyte = ReadFileByte(opfpath);
                        if(filebyte != null && filebyte.Count() > 0)
                        {
                            md5 = FileTool.GetByteMD5(filebyte);
                        }
                        else
                        {
                            Trace.TraceInformation("Read " + t.Title + ".epub md5 is error.");
                        }
                    }
                    else
                    {
                        Trace.TraceInformation("Read " + t.Title + ".epub md5 is error.");
                    }
                }
                book.Add("Has Artwork", true);
                book.Add("Is Protected", false);
                book.Add("Name", t.Title);
                // 'Persistent ID' is always the DBId text here, even for tracks whose removal
                // entry was their PersistentID.
                book.Add("Persistent ID", t.DBId.ToString());
                if(!string.IsNullOrEmpty(md5))
                {
                    book.Add("Package Hash", md5);
                }
                
                books.Add(book);
            }
            booksdata.Add("Books", books);
            return booksdata; 
        }
        #region read build plist file
        private Dictionary<string, object> ReadBookPlistFile(string plistPath)
        {
            // Returns null when the file is missing, fails to parse, lacks a 'Books' key, or when
            // walking the list throws. Otherwise it returns a new dictionary holding only the
            // filtered 'Books' list, so other top-level keys are dropped.
            Dictionary<string, object> bookData = null;
            if(string.IsNullOrEmpty(plistPath))
            {
                return null;
            }
            if(!File.Exists(plistPath))
            {
                return null;
            }

            object plistObj = null;
            try
            {
                // Parse errors are logged and treated the same as a missing file.
                plistObj = PListReadWrite.readPlist(plistPath);
            }
            catch(Exception)
            {
                Trace.TraceInformation("Read Book Plist Data Is Error");
                plistObj = null;
            }
            if (plistObj != null)
            {
                Dictionary<string, object> dict = plistObj as Dictionary<string, object>;

                if (dict.ContainsKey("Books"))
                {
                    bookData = new Dictionary<string, object>();

                    List<object> tempBooks = new List<object>();
                    try
                    {
                        // A 'Books' value that is not a list makes this loop throw, and the catch
                        // below turns that into a null result.
                        foreach (var bookobj in dict["Books"] as List<object>)
                        {
                            var book = bookobj as Dictionary<string, object>;
                            // Entries that are not dictionaries are dropped without a log.
                            if(book != null)
                            {
                                // Del mode drops entries whose 'Persistent ID' is null, empty or
                                // listed in _delPidList; entries without that key are kept.
                                if(_builderType == BuilderType.Del && book.ContainsKey("Persistent ID"))
                                {
                                    string Pid = (book["Persistent ID"] != null) ? book["Persistent ID"].ToString() : "";
                                    if(string.IsNullOrEmpty(Pid))
                                    {
                                        continue;
                                    }

                                    if(!string.IsNullOrEmpty(_delPidList.Find((string d) => { return d == Pid; })))
                                    {
                                        continue;
                                    }

                                }
                                // Entries whose 'Path' is empty or contains "Purchases" keep it;
                                // any other path is removed. For example, "Purchases/a.epub" keeps
                                // its Path and "Books/a.epub" loses it.
                                if (book.ContainsKey("Path"))
                                {
                                    string path = (book["Path"] != null) ? book["Path"].ToString() : "";
                                    if (string.IsNullOrEmpty(path) || path.Contains("Purchases"))
                                    {
                                        tempBooks.Add(book);
                                    }
                                    else
                                    {
                                        // A copy without 'Path' is built, which leaves the parsed
                                        // entry itself unchanged.
                                        Dictionary<string, object> bookTemp = new Dictionary<string, object>();
                                        foreach (var v in book)
                                        {
                                            if (v.Key != "Path")
                                            {
                                                bookTemp.Add(v.Key, v.Value);
                                            }
                                        }
                                        tempBooks.Add(bookTemp);
                                    }
                                }
                                else
                                {
                                    tempBooks.Add(book);
                                }
                            }

                        }
                        bookData.Add("Books", tempBooks);
                    }
                    catch (Exception ex)
                    {
                        bookData = null;
                        Trace.TraceInformation("Read Book Plist Data Is Error. Exception:" + ex.Message);
                    }

                }
                else
                {
                    bookData = null;
                }
            }
            else
            {
                bookData = null;
            }
            return bookData;
        }
        /// <summary>
        /// Read Purchases Book
        /// </summary>
        /// <returns></returns>
        private List<object> ReadPurchasesBook()
        {
            // Returns the raw 'Books' list of the purchases plist, unfiltered, or null when the
            // file is absent, cannot be copied or parsed, or has no such list.
            string copyPath = "";
            object plistObj = null;
            //read purchases plist
            string localPurchasesBookPath = Path.Combine(_localTempFolder, "Purchases.plist");
            // The file is copied under its own local name, so it does not collide with the
            // Books.plist copy.
            if (CheckFileIsExist(_purchasesBookPlist))
            {
                copyPath = CopyDeviceFileToTargetPath(_purchasesBookPlist, localPurchasesBookPath);
            }
            if (!string.IsNullOrEmpty(copyPath))
            {
                try
                {
                    plistObj = PListReadWrite.readPlist(copyPath);
                }
                catch (Exception)
                {
                    Trace.TraceInformation("Read Book Plist Data Is Error");
                    plistObj = null;
                }
                List<object> openList = null;
                if (plistObj != null)
                {
                    Dictionary<string, object> dict = plistObj as Dictionary<string, object>;
                    if (dict.ContainsKey("Books"))
                    {
                        // The cast yields null when 'Books' is not a list, and the caller treats
                        // that as no purchases.
                        openList = dict["Books"] as List<object>;
                    }
                    return openList;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        #endregion end read build
        #region file operation
        /// <summary>
        /// Check file is exist
        /// </summary>
        /// <param name="checkPath"></param>
        /// <returns></returns>
        private bool CheckFileIsExist(string checkPath)
        {
            // Queries the device file system, not the local disk, so checkPath must be a device
            // path.
            bool isExist = false;
            if(_ipod.FileSystem.FileExists(checkPath))
            {
                isExist = true;
            }
            return isExist;
        }
        /// <summary>
        /// Check folder is exist
        /// </summary>
        /// <param name="checkPath"></param>
        /// <returns></returns>
        private bool CheckFolderIsExist(string checkPath)
        {
            bool isExist = false;
            if (_ipod.FileSystem.DirectoryExists(checkPath))
            {
                isExist = true;
            }
            return isExist;
        }
        private string GetEPUBopfPath(string bookPath)
        {
            // Takes the first file in the book folder whose path does not contain META-INF and
            // asks the device object for the OPF path from it; returns an empty string when the
            // folder lists no files.
            string filepath = "";
            IPhone iphone = _ipod.iPhoneObject;
            var files = iphone.GetItemsInDirectory(bookPath, DirectoryItems.Files);
            if (files != null && files.Count > 0)
            {
                var file = files.Find(f => { return !f.Path.Contains("META-INF"); });
                filepath = iphone.GetBookOPFfilePath(file.Path);
            }
            return filepath;
        }
        private byte[] ReadFileByte(string filePath)
        {
            // Reads the whole device file in one call, into a buffer sized from its Length; any
            // exception gives null, which callers log as a hash failure.
            byte[] data = null;
            try
            {
                using (IPhoneFile file = _ipod.iPhoneObject.GetIPhoneFile(filePath))
                {
                    if (file != null)
                    {
                        data = new byte[file.Length];
                        file.Read(data, 0, (int)file.Length);
                    }
                }
            }
            catch(Exception)
            {
                data = null;
                Trace.TraceInformation("Read File Byte Is Error. SyncBookPlistBuiler.ReadFileByte()");
            }
            return data;        
        }
        /// <summary>
        /// Create SyncBookPlisBuilder Local Save Path
        /// </summary>
        private void CreateLocalSaveTempPath()
        {
            // Creates the Book folder under the application's temp path only if it is absent.
            string localPath = ApplicationTool.GetLocalSaveTempPath();
            _localTempFolder = Path.Combine(localPath, "Book");
            if (!Directory.Exists(_localTempFolder))
            {
                Directory.CreateDirectory(_localTempFolder);
            }
        }
        /// <summary>
        /// Copy Device File To Target Path
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        private string CopyDeviceFileToTargetPath(string sourcePath, string targetPath)
        {
            // Returns the local path actually written to. It returns an empty string when either
            // path is empty, when the device file is missing, or when no replacement name could be
            // made. An existing local copy is deleted first; if that fails, a timestamped name in
            // the same folder is used instead.
            string finalPath = "";
            if(string.IsNullOrEmpty(sourcePath))
            {
                Trace.TraceInformation("Copy File Source Path Is Null.");
                return finalPath;
            }
            if(string.IsNullOrEmpty(targetPath))
            {
                Trace.TraceInformation("Copy File Target Path Is Null.");
                return finalPath;
            }

            bool isExistDevFile = _ipod.FileSystem.FileExists(sourcePath);
            if (isExistDevFile)
            {
                bool isLoCExist = File.Exists(targetPath);
                if (isLoCExist)
                {
                    try
                    {
                        File.Delete(targetPath);
                        finalPath = targetPath;
                    }
                    catch (Exception)
                    {
                        finalPath = this.CreateNewFilePath(targetPath);
                        Trace.TraceInformation("Delete File Is Failed.");
                    }
                }
                else
                {
                    finalPath = targetPath;
                }
                if (!string.IsNullOrEmpty(finalPath))
                {
                    // Success of the copy is only confirmed later, when the readers test
                    // File.Exists and parse the file.
                    _ipod.FileSystem.CopyFileFromDevice(sourcePath, finalPath);
                }
                else
                {
                    Trace.TraceInformation("Create Final File Path Is Failed.");
                }
            }
            else
            {
                finalPath = "";
                Trace.TraceInformation("Device File NotExist.");
            }
            return finalPath;
        }
        private string CreateNewFilePath(string filePath)
        {
            // Keeps the folder and extension and names the file from the local time to the second,
            // so Books.plist becomes fourteen digits plus .plist; two calls within the same second
            // produce the same name. Returns an empty string if building the path throws.
            string newPath = "";
            try
            {
                string folder = Path.GetDirectoryName(filePath);
                string ext = Path.GetExtension(filePath);
                string filename = DateTime.Now.ToString("yyyyMMddHHmmss") + ext;
                newPath = Path.Combine(folder, filename);
            }
            catch (Exception)
            {
                newPath = "";
            }
            return newPath;
        }
        #endregion
    }
}

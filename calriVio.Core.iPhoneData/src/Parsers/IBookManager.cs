/*
 * Copies the reading app's book lists (plists) and SQLite databases from a connected device into a
 * per-device temp folder, then turns their entries into Track objects kept in BookTracks.
 * RefreshBooksData drives the whole sequence. It wipes the temp folder and resets the local paths,
 * then rebuilds the fixed collections, which also copies the app database and sets
 * IsCollectionEnabled. Finally GetiBooksByPlist copies the plists, parses the plain, sync and
 * purchase lists in that order, and then attaches cover thumbnails. Entries are deduplicated by
 * package hash and then by persistent ID, so a book listed in several plists is created once, from
 * the first list that holds it. Sizes come from the device file system, with the copied asset
 * database as a fallback; thumbnails are read from, or written to, /Books/Thumbnails on the
 * device.
 */
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData.DataTypes;
using calriVio.Core.iPhoneData.Parsers.Books;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneDataParsers.Application;
using calriVio.Utilities.Plist;
using calriVio.Utilities.PTApplication;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Diagnostics;

namespace calriVio.Core.iPhoneData.Parsers
{
    /// <summary>
    /// Holds one device connection and the book data read from it. A refresh clears BookTracks in
    /// place but replaces BookCollectionList with a new list, so a reference to the collections
    /// taken before a refresh keeps the old entries.
    /// </summary>
    public class IBookManager
    {
        /// <summary>
        /// Frees the GDI bitmap handle that TransForm gets from GetHbitmap. The handle is not
        /// released by the managed Bitmap, so each conversion would otherwise keep one GDI object
        /// alive.
        /// </summary>
        [DllImport("gdi32")]
        private static extern int DeleteObject(IntPtr o);

        /// <summary>
        /// Set by HasInstallediBook; CopyBookDBToPcTemp and ReadBookImageCacheDataBase return
        /// without doing anything while it is false.
        /// </summary>
        private bool _hasInstalled = false;
        /// <summary>
        /// Key passed to AppConnection; the /Documents and /Library paths below are only read
        /// between AppConnection and CloseAppConnection.
        /// </summary>
        private const string _iBookAppkey = "com.apple.iBooks";
        /// <summary>
        /// Device paths of the three plists; the relative "Path" values inside them are later
        /// joined under /Books or /Books/Purchases.
        /// </summary>
        private const string _iBookPlistOnDevice = "/Books/Books.plist";
        private const string _iBookSyncPlistOnDevice = "/Books/Sync/Books.plist";
        private const string _PurchasedBookPlistOnDevice = "/Books/Purchases/Purchases.plist";
        /// <summary>
        /// Asset database queried by GetiBooksSize for a fallback size. Its -shm and -wal
        /// companions are copied next to it so that pages still held in the write-ahead log are
        /// visible in the local copy.
        /// </summary>
        private const string _iBookSqliteDbOnDevice = "/Books/Sync/Database/OutstandingAssets_4.sqlite";
        /// <summary>
        /// App library database copied by CopyBookDBToPcTemp; whether the app connection for this
        /// copy opens decides IsCollectionEnabled.
        /// </summary>
        private const string _iBookAppSqliteDbOnDevice = "/Documents/BKLibrary_database/iBooks_v10252011_2152.sqlite";
        /// <summary>
        /// Not const: ReadBookImageCacheDataBase switches it to the .4 cache name when the .5 file
        /// is missing, and the switched path is kept for later calls.
        /// </summary>
        private string _iBookImageSqlite = "/Library/Caches/BKImageCache/ic-Shared.5.cache";

        /// <summary>
        /// Local copies. CreateLocalFilePath points them at default names in the BookTemp folder,
        /// and the copy methods may move any one of them into a fresh GUID subfolder when the first
        /// copy fails.
        /// </summary>
        private string _iBookPlistOnPc = "";
        private string _iBookSyncPlistOnPc = "";
        private string _purchasedBookPlistOnPc = "";
        private string _iBookSqliteDbOnPc = "";
        private string _iBookAppSqliteDbOnPc = "";
        private string _iBookLocalImageSqlite = "";

        /// <summary>
        /// Device connection. When it is null, the copy methods return false and the temp folder
        /// gets a random name, but ReadBookAlbumImage, CaculateiBooksSize and the thumbnail methods
        /// expect it to be set.
        /// </summary>
        private IPod _ipod = null;

        /// <summary>
        /// Shared result of all loaders. ConvertDictionaryToBookTracks checks it for duplicates
        /// before adding, while AddiBooksToAllBooks adds without checking.
        /// </summary>
        private List<Track> _bookTracks = new List<Track>();
        private List<IBookCollection> _bookCollectionList = new List<IBookCollection>();

        /// <summary>
        /// True when the app connection for the library database opened; CreateBooksCollections
        /// then leaves the PDF collection out.
        /// </summary>
        private bool _isCollectionEnabled = false;

        public bool HasInstalled
        {
            set { _hasInstalled = value; }
            get { return _hasInstalled; }
        }

        /// <summary>
        /// Only sets up paths and checks the install state; nothing is read from the device until
        /// RefreshBooksData is called. The paths must exist before any copy method runs, which is
        /// why CreateLocalFilePath comes first.
        /// </summary>
        public IBookManager(IPod ipod)
        {
            _ipod = ipod;
            BookTracks = new List<Track>();
            CreateLocalFilePath();

            HasInstallediBook();
        }

        /// <summary>
        /// Returns with HasInstalled unchanged when there is no device. Otherwise it creates the
        /// shared AppInfoTools on the device object if needed, fetches the desktop app names, and
        /// overwrites HasInstalled with the result of the install check.
        /// </summary>
        public void HasInstallediBook()
        {
            if (_ipod == null)
            {
                return;
            }
            if (_ipod.AppTools == null)
            {
                _ipod.AppTools = new AppInfoTools(_ipod);
            }
            _ipod.AppTools.GetDeskTopAppNames(false);
            HasInstalled = _ipod.AppTools.CheckInstalliBooksApp();
        }
        #region 加载 iBook数据
        /// <summary>
        /// Full reload. Clean the temp folder, reset the paths, rebuild the collections (which
        /// copies the app database), empty the book list, then parse the plists. Reading books
        /// before the paths are reset would copy into folders that were just deleted.
        /// </summary>
        public void RefreshBooksData()
        {
            // Deleting BookTemp also removes any GUID subfolders made by ResetLocalFilePath, so
            // the next call must point all paths back at the default names.
            CleanTempFiles();
            CreateLocalFilePath();

            if (BookCollectionList.Count > 0)
            {
                BookCollectionList.Clear();
            }
            CreateBooksCollections();

            // Cleared in place rather than replaced, so callers holding the BookTracks reference
            // see the list empty and then refill.
            if (BookTracks.Count > 0)
            {
                BookTracks.Clear();
            }
            //加载文件所在目录
            GetiBooksByPlist();
        }

        /// <summary>
        /// Builds the built-in collections with keys -1, -2 and -3; GetCollectionBooks picks their
        /// books by CollectionType, not by key. Ordering by SortKey gives All Books (-3), then PDF
        /// (-2) when present, then Purchased Books (-1).
        /// </summary>
        public void CreateBooksCollections()
        {
            List<IBookCollection> bookCollections = new List<IBookCollection>();
            
            IBookCollection allBookCollection = new IBookCollection();
            allBookCollection.CollectionKey = -1;
            allBookCollection.CollectionName = "All Books";
            allBookCollection.CollectionType = CollectionEnum.AllBooks;
            allBookCollection.SortKey = -3;
            bookCollections.Add(allBookCollection);

            IBookCollection purchaseCollection = new IBookCollection();
            purchaseCollection.CollectionKey = -2;
            purchaseCollection.CollectionName = "Purchased Books";
            purchaseCollection.CollectionType = CollectionEnum.Purchased;
            purchaseCollection.SortKey = -1;
            bookCollections.Add(purchaseCollection);

            // Side effect: copies the app library database into the temp folder and sets the flag
            // from the app connection result.
            IsCollectionEnabled = CopyBookDBToPcTemp();
            // The PDF collection is only offered when the app connection failed; with the
            // connection open, only All Books and Purchased Books are listed.
            if (!IsCollectionEnabled)
            {
                IBookCollection pdfCollection = new IBookCollection();
                pdfCollection.CollectionKey = -3;
                pdfCollection.CollectionName = "PDF";
                pdfCollection.CollectionType = CollectionEnum.PDFs;
                pdfCollection.SortKey = -2;
                bookCollections.Add(pdfCollection);
            }
            //重新排序
            BookCollectionList = new List<IBookCollection>(bookCollections.OrderBy(p => p.SortKey));
        }

        /// <summary>
        /// Does nothing when no plist could be copied. An exception from any of the four steps
        /// skips the steps after it: for example, a failure in GetSyncBooks leaves purchases and
        /// thumbnails unloaded. Tracks added before the failure stay in BookTracks.
        /// </summary>
        public void GetiBooksByPlist()
        {
            Trace.TraceInformation("Get iBooks Plist Data.");

            // Also copies the asset database used for sizes. It succeeds when at least one of the
            // three plists was copied.
            if (!CopyPlistToPcTemp())
            {
                Trace.TraceError("Get iBooks Files Is Failed.");
                return;
            }
            try
            {

                Trace.TraceInformation("Get Usually Books");
                // Order matters because the first list to hold a book wins. An entry in
                // Books.plist blocks the same hash or ID from the sync and purchase lists, so
                // IsPurchaseFile is only set on tracks first created from the purchase list.
                GetUsuallyBooks();

                Trace.TraceInformation("Get Sync Books");
                GetSyncBooks();

                Trace.TraceInformation("Get Purchased Books");
                GetPurchasedBooksPlist();

                Trace.TraceInformation("Read EPUB book album image");
                // Must run after all three lists are parsed, because it walks BookTracks.
                ReadBookAlbumImage();
            }
            catch (Exception ex)
            {
                Trace.TraceError("get books exception:"+ex.StackTrace);
            }
        }

        /// <summary>
        /// A zero-length copy is skipped without parsing, and an IOException from readPlist is
        /// treated as a corrupt file. Errors while converting entries are caught and logged here,
        /// so the caller still goes on to the sync list.
        /// </summary>
        public void GetUsuallyBooks()
        {
            if (File.Exists(_iBookPlistOnPc))
            {
                object objBookPlist = null;
                try
                {
                    FileInfo fi = new FileInfo(_iBookPlistOnPc);
                    if (fi.Length > 0)
                    {
                        objBookPlist = PListReadWrite.readPlist(_iBookPlistOnPc);
                    }
                }
                catch (IOException io)
                {
                    objBookPlist = null;
                    Trace.TraceInformation("plist corrupted! or IOex:" + io.ToString());
                }
                // Only a dictionary root is accepted; any other root type, or a skipped empty
                // file, is logged and ignored.
                if (objBookPlist != null && objBookPlist is Dictionary<string, object>)
                {
                    try
                    {
                        Dictionary<string, object> dicBookPlist = objBookPlist as Dictionary<string, object>;
                        ConvertDictionaryToBookTracks(dicBookPlist, false, false);
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceInformation("Loaded book data exception Message:" + ex.Message + "\r\n StackTrace:" + ex.StackTrace);
                    }
                }
                else
                {
                    Trace.TraceInformation("Read iBooks Plist Is Error.");
                }
            }
            else
            {
                Trace.TraceInformation("iBooks Plist file doesn't exist!");
            }
        }

        /// <summary>
        /// Reads the sync list with isSyncBook set, so device paths are built from the persistent
        /// ID and the extension. Unlike GetUsuallyBooks, it has no length check and does not catch
        /// conversion errors: these reach GetiBooksByPlist and skip the purchase list and
        /// thumbnails.
        /// </summary>
        public void GetSyncBooks()
        {
            if (File.Exists(_iBookSyncPlistOnPc))
            {
                object objBookPlist = null;
                try
                {
                    objBookPlist = PListReadWrite.readPlist(_iBookSyncPlistOnPc);
                }
                catch (IOException io)
                {
                    objBookPlist = null;
                    Trace.TraceInformation("plist corrupted! or IOex:" + io.ToString());
                }
                if (objBookPlist != null && objBookPlist is Dictionary<string, object>)
                {
                    Dictionary<string, object> dicBookPlist = objBookPlist as Dictionary<string, object>;
                    ConvertDictionaryToBookTracks(dicBookPlist, false, true);
                }
                else
                {
                    Trace.TraceInformation("Read iBooks Plist Is Error.");
                }
            }
            else
            {
                Trace.TraceInformation("iBooks Plist file doesn't exist!");
            }
        }
        /// <summary>
        /// Get Information From Plist 
        /// </summary>
        public List<IBookEntity> GetPurchasedBooksPlist()
        {
            // Parses the purchase list with isPurchase set. Its tracks are added to BookTracks
            // under /Books/Purchases with IsPurchaseFile true.
            List<IBookEntity> listPurchasedBooks = new List<IBookEntity>();
            if (File.Exists(_purchasedBookPlistOnPc))
            {
                object objBookPlist = null;
                try
                {
                    FileInfo fi = new FileInfo(_purchasedBookPlistOnPc);
                    if (fi.Length > 0)
                    {
                        objBookPlist = PListReadWrite.readPlist(_purchasedBookPlistOnPc);
                    }
                }
                catch (IOException io)
                {
                    objBookPlist = null;
                    Trace.TraceInformation("plist corrupted! or IOex:" + io.ToString());
                }
                if (objBookPlist != null && objBookPlist is Dictionary<string, object>)
                {
                    ConvertDictionaryToBookTracks((Dictionary<string, object>)objBookPlist, true, false);
                }
                else
                {
                    Trace.TraceInformation("Read iBooks purchase Plist Is Error.");
                }
            }
            else
            {
                Trace.TraceInformation("purchase books plist not exist");
            }
            return listPurchasedBooks;
        }

        /// <summary>
        /// Turns one plist root into new tracks. It reads the "Books" array, skips entries already
        /// known by hash or persistent ID, builds the device path, checks that the file or folder
        /// exists, and fills in the size. An entry is only added when it has a path and that path
        /// exists on the device.
        /// </summary>
        private void ConvertDictionaryToBookTracks(Dictionary<string, object> plistDict, bool isPurchase, bool isSyncBook)
        {
            if (plistDict == null)
            {
                return;
            }

            List<Object> books = null;
            // A root without a "Books" key, a value that is not a list, or an empty list, adds
            // nothing.
            if (plistDict.ContainsKey("Books") && plistDict["Books"] is List<object>)
            {
                books = plistDict["Books"] != null ? (List<Object>)plistDict["Books"] : null;
            }

            if (books == null || books.Count == 0)
            {
                return;
            }
            foreach (var book in books)
            {
                Dictionary<string, object> bookInfo = null;
                // Entries that are not dictionaries are skipped silently.
                if (book is Dictionary<string, object>)
                {
                    bookInfo = (Dictionary<string, object>)book;
                    if (bookInfo != null)
                    {
                        // A missing or null ID gives an empty string, which disables the ID lookup
                        // below and is stored as the track's PersistentID.
                        string pid = "";
                        if (bookInfo.ContainsKey("Persistent ID"))
                        {
                            pid = bookInfo["Persistent ID"] != null ? bookInfo["Persistent ID"].ToString() : "";
                        }
                        
                        string packageHash = "";
                        if (bookInfo.ContainsKey("Package Hash")) {
                            packageHash = bookInfo["Package Hash"] != null ? bookInfo["Package Hash"].ToString() : "";
                        }

                        Track track = null;
                        // The hash is checked first, then the ID. Any match skips the entry
                        // entirely, so fields from a later plist never update an existing track.
                        if (!String.IsNullOrEmpty(packageHash)) {
                            track = BookTracks != null ? BookTracks.Find(b => b.PackageHash == packageHash) : null;
                        }
                        
                        if (track == null && !String.IsNullOrEmpty(pid)){
                            track = BookTracks != null ? BookTracks.Find(b => b.PersistentID == pid) : null;
                        }

                        if (track == null)
                        {
                            string filePath = "";
                            Track trackEntity = new Track();
                            trackEntity.PersistentID = pid;

                            if (bookInfo.ContainsKey("Album"))
                            {
                                trackEntity.Album = bookInfo["Album"] != null ? bookInfo["Album"].ToString() : "";
                            }
                            if (bookInfo.ContainsKey("Artist"))
                            {
                                trackEntity.Artist = bookInfo["Artist"] != null ? bookInfo["Artist"].ToString() : "";
                            }
                            // The key "Genere" is read as it stands; entries that use any other
                            // spelling leave Genre unset.
                            if (bookInfo.ContainsKey("Genere"))
                            {
                                trackEntity.Genre = bookInfo["Genere"] != null ? bookInfo["Genere"].ToString() : "";
                            }
                            if (bookInfo.ContainsKey("Name"))
                            {
                                trackEntity.Title = bookInfo["Name"] != null ? bookInfo["Name"].ToString() : "";
                            }

                            // Sync entries have no stored path. For example, ID "ABC" with
                            // Extension "epub" gives "ABC.epub", which becomes "/Books/ABC.epub"
                            // below. Without an Extension the path stays empty and the entry is
                            // dropped.
                            if (isSyncBook)
                            {
                                if (bookInfo.ContainsKey("Extension"))
                                {
                                    trackEntity.Extension = bookInfo["Extension"] != null ? bookInfo["Extension"].ToString() : "";
                                    filePath = pid + "." + trackEntity.Extension;
                                }
                            }
                            else
                            {
                                if (bookInfo.ContainsKey("Path"))
                                {
                                    filePath = bookInfo["Path"] != null ? bookInfo["Path"].ToString() : "";
                                }
                            }
                            
                            // Entries that end up with no path are never added.
                            if (!string.IsNullOrEmpty(filePath))
                            {
                                // A purchase path "x.epub" becomes "/Books/Purchases/x.epub";
                                // other lists give "/Books/x.epub".
                                if (isPurchase)
                                {
                                    filePath = "/Books/Purchases/" + filePath;
                                    trackEntity.IsPurchaseFile = isPurchase;
                                }
                                else
                                {
                                    filePath = "/Books/" + filePath;
                                }
                                // The extension, compared case-insensitively, decides the kind. A
                                // .pdf must exist as a file, while anything else is a book package
                                // and must exist as a directory. Missing items are skipped through
                                // continue, so absent books never reach the list.
                                if (filePath.ToLower().EndsWith(".pdf"))
                                {
                                    trackEntity.MediaType = MediaType.PDFBooks;
                                    if (!_ipod.FileSystem.FileExists(filePath))
                                    {
                                        trackEntity.FileIsExist = false;
                                        continue;
                                    }
                                    trackEntity.FileIsExist = true;
                                }
                                else
                                {
                                    trackEntity.MediaType = MediaType.Books;
                                    if (!_ipod.FileSystem.DirectoryExists(filePath))
                                    {
                                        trackEntity.FileIsExist = false;
                                        continue;
                                    }
                                    trackEntity.FileIsExist = true;
                                }

                                // The hash is stored only on tracks that passed the existence
                                // check; later plists find duplicates through it.
                                if (bookInfo.ContainsKey("Package Hash"))
                                {
                                    trackEntity.PackageHash = bookInfo["Package Hash"]?.ToString();
                                }
                                trackEntity.PersistentID = pid;
                                trackEntity.FilePath = filePath;
                                trackEntity.IsVideo = false;


                                // The size is read from the device first. A result of 0 (no
                                // connection, path not found, or an empty item) falls back to the
                                // asset database, looked up by persistent ID.
                                trackEntity.BookSize = CaculateiBooksSize(trackEntity);


                                if (trackEntity.BookSize == 0)
                                {
                                    trackEntity.BookSize = GetiBooksSize(trackEntity);
                                }
                                // The unchecked cast to uint keeps only the low 32 bits. A size of
                                // 4294967306 bytes (2^32 + 10) is stored as 10.
                                trackEntity.FileSize = new IPodTrackSize((uint)trackEntity.BookSize);
                                BookTracks.Add(trackEntity);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 临时文件夹操作
        /// <summary>
        /// The folder is named after the device serial, so every refresh of the same device reuses
        /// one BookTemp area. Without a device, each call makes a new GUID without dashes, so two
        /// calls return different folders.
        /// </summary>
        private string GetTempFilePath()
        {
            string directory = "";
            if (_ipod == null)
            {
                directory = Guid.NewGuid().ToString();
                directory = directory.Replace("-", "");
            }
            else
            {
                directory = _ipod.DeviceInfo.SerialNumber;
            }
            return Path.Combine(ApplicationTool.GetProgramTempPath(directory), "BookTemp");
        }

        /// <summary>
        /// Removes the whole BookTemp tree. If a file is locked, the failure is only logged and old
        /// copies remain; CopyFileFromDevice deletes single targets again before copying.
        /// </summary>
        private void CleanTempFiles()
        {
            string path = GetTempFilePath();
            if (Directory.Exists(path))
            {
                DeleteTempDirectory(path, true);
            }
        }

        /// <summary>
        /// All exceptions are swallowed and logged, so callers cannot tell whether the folder is
        /// gone.
        /// </summary>
        private void DeleteTempDirectory(string directory, bool isRecursive)
        {
            try
            {
                if (Directory.Exists(directory))
                {
                    Directory.Delete(directory, isRecursive);
                }
            }
            catch
            {
                Trace.TraceInformation("Delete File is Failed, File Path:" + directory);
            }
        }

        private void DeleteTempFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch
            {
                Trace.TraceInformation("Delete File is Failed, File Path:" + filePath);
            }
        }
        #endregion

        #region 使用接口

        /// <summary>
        /// For AllBooks the live BookTracks list itself is returned, so changes made by the caller
        /// reach this manager; the other cases return new lists from FindAll. Books and PDFs both
        /// exclude purchases. Any other type matches on the track's CollectionKey.
        /// </summary>
        public List<Track> GetCollectionBooks(int collectionKey, CollectionEnum collectionType)
        {
            List<Track> bookTracks = null;

            // With no books at all, the result is null rather than an empty list.
            if (BookTracks != null && BookTracks.Count>0)
            {
                switch (collectionType)
                {
                    case CollectionEnum.AllBooks:
                        {
                            bookTracks = BookTracks;
                            break;
                        }
                    case CollectionEnum.Books:
                        {
                            bookTracks = BookTracks.FindAll(b => b.IsPurchaseFile == false
                                                                    && b.MediaType == MediaType.Books);
                            break;
                        }
                    case CollectionEnum.PDFs:
                        {
                            bookTracks = BookTracks.FindAll(b => b.IsPurchaseFile == false
                                                                   && b.MediaType == MediaType.PDFBooks);
                            break;
                        }
                    case CollectionEnum.Purchased:
                        {
                            bookTracks = BookTracks.FindAll(b => b.IsPurchaseFile == true);
                            break;
                        }
                    default:
                        {
                            bookTracks = BookTracks.FindAll(b=>b.CollectionKey == collectionKey);
                            break;
                        }
                }
            }
            return bookTracks;
        }

        /// <summary>
        /// Adds without checking for duplicates, so the same book can appear twice in every
        /// collection.
        /// </summary>
        public void AddiBooksToAllBooks(Track track)
        {
            if (track != null)
            {
                BookTracks.Add(track);
            }
        }

        /// <summary>
        /// Returns the first track with that persistent ID, or null when the ID is empty or not
        /// found.
        /// </summary>
        public Track GetBookTracks(string bookPid)
        {
            if (String.IsNullOrEmpty(bookPid))
            {
                return null;
            }
            return BookTracks.Find(b => b.PersistentID == bookPid);
        }
        #endregion

        #region 设置专辑封面
        /// <summary>
        /// Read Artwork ByteArray 
        /// </summary>
        private void ReadBookAlbumImage()
        {
            // Creating the local Thumbnails folder here is what lets CheckKPDFArtworkImage get
            // past its folder check later.
            string tempPath = Path.Combine(GetTempFilePath(), "Thumbnails");
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            string devicePath = "/Books/Thumbnails";
            // The device folder is created up front so that thumbnail writes below and in
            // ConvertBitmapToSourceAndSaveFile have a target.
            if (!_ipod.FileSystem.DirectoryExists(devicePath))
            {
                _ipod.FileSystem.CreateDirectory(devicePath);
            }

            foreach (var item in BookTracks)
            {
                string fileName = item.PersistentID + ".png";
                string thumbnailPath = devicePath + "/" + fileName;
                // A cached device thumbnail is used as-is, without resizing. This also picks up
                // images stored earlier by ConvertBitmapToSourceAndSaveFile.
                if (_ipod.FileSystem.FileExists(thumbnailPath))
                {
                    item.ArtworkByteData = ReadDeviceFileToBytes(thumbnailPath);
                    continue;
                }

                byte[] artworkBytes = null;
                string filePath = item.FilePath;
                // Paths with characters that are invalid in a path are skipped.
                if (!string.IsNullOrEmpty(filePath) && filePath.IndexOfAny(Path.GetInvalidPathChars()) < 0)
                {
                    string artworkPath = devicePath + "/" + fileName;
                    // Only .epub packages get a generated cover here. PDFs and other books keep no
                    // artwork unless a cached thumbnail exists.
                    if (filePath.ToLower().EndsWith(".epub"))
                    {
                        try
                        {
                            // Looks for iTunesArtwork inside the package, then cover.jpg. With
                            // neither present the book keeps no artwork and nothing is written.
                            string artworSource = filePath + "/iTunesArtwork";
                            if (!_ipod.FileSystem.FileExists(artworSource))
                            {
                                artworSource = filePath + "/cover.jpg";
                                if (!_ipod.FileSystem.FileExists(artworSource))
                                {
                                    continue;
                                }
                            }

                            artworkBytes = ReadDeviceFileToBytes(artworSource);
                        }
                        catch (Exception)
                        {
                            artworkBytes = null;
                            Trace.TraceInformation("ReadBookAlbumImage method.Combine path error,filePath:" + filePath);
                        }
                        // The cover is shrunk to a 170-pixel-high JPEG. If decoding fails the book
                        // gets no artwork. If writing the cache fails, the thumbnail is still kept
                        // in memory for this session.
                        if (artworkBytes != null)
                        {
                            //resize image
                            byte[] bytethumbnail = null;
                            try
                            {
                                bytethumbnail = GetThumbnailDataFromStream(artworkBytes);
                            }
                            catch
                            {
                                bytethumbnail = null;
                                Trace.TraceInformation("Create Book Thumbnail Error.");
                            }
                            if (bytethumbnail != null && bytethumbnail.Count() > 0)
                            {
                                item.ArtworkByteData = bytethumbnail;
                                try
                                {
                                    // Writes the thumbnail to the device so that the next refresh
                                    // takes the cache path above.
                                    WirteBookImageThumbnail(artworkPath, bytethumbnail);
                                }
                                catch
                                {
                                    Trace.TraceInformation("Wirte Book Thumbnail Caches Error.");
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Read book thumbnail  from files or device-file
        /// </summary>
        /// <param name="artworkPath">device file path</param>
        /// <returns>file data</returns>
        private byte[] ReadDeviceFileToBytes(string artworkPath)
        {
            // Returns the whole file, or null on any failure; the finally block closes the stream
            // whether or not the read succeeded.
            byte[] artworkBytes = null;
            Stream deviceStream = null;
            try
            {
                deviceStream = _ipod.FileSystem.OpenFile(artworkPath, FileAccess.ReadWrite);
                artworkBytes = new byte[deviceStream.Length];
                int offset = 0;
                int read;
                while (offset < artworkBytes.Length && (read = deviceStream.Read(artworkBytes, offset, artworkBytes.Length - offset)) > 0)
                {
                    offset += read;
                }
                deviceStream.Close();
            }
            catch (Exception ex)
            {
                artworkBytes = null;
                Trace.TraceInformation(String.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            finally
            {
                if (deviceStream != null)
                {
                    deviceStream.Close();
                    deviceStream.Dispose();
                }
            }
            return artworkBytes;
        }

        /// <summary>
        /// Decodes at 170 pixels high; WPF scales the width to keep the aspect ratio, so a 600x900
        /// cover comes out at about 113x170. The result is re-encoded as JPEG. An empty buffer
        /// returns null. Encoding happens inside the using block so the source stream is still open
        /// when the pixels are read.
        /// </summary>
        private byte[] GetThumbnailDataFromStream(byte[] buffer)
        {
            byte[] newThumnailByte = null;
            int decodePixelHeight = 170;
            if (buffer.Length > 0)
            {
                var srcImage = new BitmapImage();
                using (MemoryStream picStream = new MemoryStream(buffer))
                {
                    srcImage.BeginInit();
                    srcImage.StreamSource = picStream;
                    srcImage.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                    srcImage.DecodePixelHeight = decodePixelHeight;
                    srcImage.EndInit();

                    BitmapFrame frame = BitmapFrame.Create(srcImage);
                    JpegBitmapEncoder encode = new JpegBitmapEncoder();
                    encode.Frames.Add(frame);
                    MemoryStream ms = new MemoryStream();
                    encode.Save(ms);
                    newThumnailByte = ms.ToArray();
                }
                // Forces a full garbage collection after every thumbnail, which runs once per book
                // during ReadBookAlbumImage.
                GC.Collect();
            }

            return newThumnailByte;
        }

        /// <summary>
        /// Crops the centered square of the source and encodes it as JPEG. For 300x200, X =
        /// (300-200)/2 = 50 and the crop is 200x200 from (50,0). The difference is divided as an
        /// integer, so 301x200 also gives X = 50. The copied bytes are handed to
        /// BitmapSource.Create as Bgra32.
        /// </summary>
        private byte[] ConvertThumbnailImage(BitmapImage sourceBitmap)
        {
            int pixelFormat, rawStride;
            System.Windows.Int32Rect rect = new System.Windows.Int32Rect();
            if (sourceBitmap.PixelWidth > sourceBitmap.PixelHeight)
            {
                double X = (sourceBitmap.PixelWidth - sourceBitmap.PixelHeight) / 2;
                rect.X = Convert.ToInt32(X);
                rect.Y = 0;
                rect.Width = Convert.ToInt32(sourceBitmap.PixelHeight);
                rect.Height = Convert.ToInt32(sourceBitmap.PixelHeight);
            }
            else
            {
                double Y = (sourceBitmap.PixelHeight - sourceBitmap.PixelWidth) / 2;
                rect.X = 0;
                rect.Y = Convert.ToInt32(Y);
                rect.Width = Convert.ToInt32(sourceBitmap.PixelWidth);
                rect.Height = Convert.ToInt32(sourceBitmap.PixelWidth);
            }

            BitmapSource bgraSource = new FormatConvertedBitmap(sourceBitmap, PixelFormats.Bgra32, null, 0);
            pixelFormat = bgraSource.Format.BitsPerPixel;
            // The source is converted to Bgra32 first, so the stride matches the bitmap made
            // below: a 200-pixel-wide crop is 32*200/8 = 800 bytes per row.
            rawStride = pixelFormat * rect.Width / 8;
            byte[] rawImage = new byte[rect.Height * rawStride];
            bgraSource.CopyPixels(rect, rawImage, rawStride, 0);

            if (rawImage == null || rawStride == 0)
            {
                return null;
            }
            BitmapFrame frame = BitmapFrame.Create(BitmapSource.Create(
                rect.Width,
                rect.Height,
                0, 0, PixelFormats.Bgra32, null,
                rawImage,
                rawStride));
            JpegBitmapEncoder encode = new JpegBitmapEncoder();
            encode.Frames.Add(frame);
            MemoryStream ms = new MemoryStream();
            encode.Save(ms);
            byte[] thBytes = ms.ToArray();
            ms.Dispose();
            frame = null;
            ms = null;
            sourceBitmap = null;
            return thBytes;
        }
        /// <summary>
        /// Write thumbnail to device's file system
        /// </summary>
        /// <param name="thumbnailPath">device file path,such as Books‌/Thumbnails/***.png</param>
        /// <param name="thumbnailBytes">thumbnail data from file or device-file</param>
        private void WirteBookImageThumbnail(string thumbnailPath, byte[] thumbnailBytes)
        {
            // OpenMode.WriteNew replaces any existing thumbnail at that path rather than appending
            // to it.
            using (IPhoneFile writeThumbnail = new IPhoneFile(_ipod.iPhoneObject, thumbnailPath, OpenMode.WriteNew))
            {
                writeThumbnail.Write(thumbnailBytes, 0, thumbnailBytes.Length);
            }
        }

        /// <summary>
        /// Copies the centered formatWidth x formatHeigth region of the original, 1:1 with no
        /// scaling, into a new 16-bit image. For a 400x600 original and a 200x300 target, the
        /// source rectangle is (100,150,200,300). The original is disposed on success, so callers
        /// must not use it afterwards. Any exception returns null.
        /// </summary>
        public System.Drawing.Bitmap GenerateResizedImage(System.Drawing.Bitmap originalImage, int formatWidth, int formatHeigth)
        {
            try
            {
                int neww = formatWidth;
                int newh = formatHeigth;
                System.Drawing.Bitmap picure = new System.Drawing.Bitmap(neww, newh, System.Drawing.Imaging.PixelFormat.Format16bppRgb565);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(picure);
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black))
                {
                    g.DrawRectangle(pen, 0, 0, picure.Width, picure.Height);
                }
                System.Drawing.Rectangle rec = new System.Drawing.Rectangle(0, 0, neww, newh);
                g.FillRectangle(System.Drawing.Brushes.Black, 0, 0, neww, neww);
                int x, y;
                int w = 0;
                x = (originalImage.Width - neww) / 2;
                y = (originalImage.Height - newh) / 2;
                w = formatWidth;
                int h = newh;
                g.DrawImage(originalImage, rec, new System.Drawing.Rectangle(x, y, w, h), System.Drawing.GraphicsUnit.Pixel);
                g.Dispose();
                originalImage.Dispose();
                return picure;
            }
            catch (Exception ex)
            {
                Trace.TraceInformation(String.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                return null;
            }
        }

        public static System.Drawing.Bitmap ReadPDFImage(string filePath)
        {
            return null;
        }

        /// <summary>
        /// Get pdf book image from device
        /// </summary>
        public byte[] CheckKPDFArtworkImage(Track bookTrack)
        {
            // A null track gives null.
            if (bookTrack == null)
            {
                return null;
            }

            // Requires the local Thumbnails folder that ReadBookAlbumImage creates, and the device
            // thumbnail folder; without either it returns null.
            string tempPath = Path.Combine(GetTempFilePath(), "Thumbnails");
            if (!Directory.Exists(tempPath))
            {
                return null;
            }
            string devicePath = "/Books/Thumbnails";
            if (!_ipod.FileSystem.DirectoryExists(devicePath))
            {
                return null;
            }

            byte[] byteArr = null;
            string fileName = bookTrack.PersistentID + ".png";
            string thumbnailPath = devicePath + "/" + fileName;
            if (_ipod.FileSystem.FileExists(thumbnailPath))
            {
                byteArr = ReadDeviceFileToBytes(thumbnailPath);
            }
            return byteArr;
        }
        /// <summary>
        /// Get pdf image from files
        /// </summary>
        public System.Drawing.Bitmap GetPDFArtworkImage(Track bookTrack)
        {
            // Copies the PDF to BookTemp as "<persistent ID>.pdf", renders it through
            // ReadPDFImage, and deletes the copy. It returns null when no local copy exists after
            // the copy step. A leftover copy with the same name is used if the device file is
            // missing.
            string devicePath = bookTrack.FilePath;
            string localFilePath = Path.Combine(GetTempFilePath(), bookTrack.PersistentID + ".pdf");
            if (_ipod.FileSystem.FileExists(devicePath))
            {
                _ipod.FileSystem.CopyFileFromDevice(devicePath, localFilePath);
            }
            if (!File.Exists(localFilePath))
            {
                return null;
            }
            Bitmap localBitmap = null;
            try
            {
                localBitmap = ReadPDFImage(localFilePath);
                // The temp copy is deleted right after rendering, so each call copies the PDF from
                // the device again.
                if (File.Exists(localFilePath))
                {
                    File.Delete(localFilePath);
                }
            }
            catch
            {
                Trace.TraceInformation("Delete Caches Books Is Error.");
            }
            return localBitmap;
        }
        /// <summary>
        /// Transform a Drawing.Bitmap object to a Media.Imaging.BitmapSource object
        /// </summary>
        /// <param name="bookTrack">for save device-File thumbnail's file path</param>
        /// <param name="bitmap">object from pdf file</param>
        public BitmapSource ConvertBitmapToSourceAndSaveFile(Track bookTrack, System.Drawing.Bitmap bitmap)
        {
            // Saves the converted image as PNG in the BookTemp root and pushes it to
            // /Books/Thumbnails/<persistent ID>.png, where the next ReadBookAlbumImage finds it as
            // a cached thumbnail. The input bitmap is disposed on success. If conversion fails,
            // the exception is logged, null is returned and the bitmap is left undisposed.
            string localThumbnailPath = GetTempFilePath();
            string devicePath = "/Books/Thumbnails"; 
            string fileName = bookTrack.PersistentID + ".png";

            string targerPath = Path.Combine(localThumbnailPath, fileName);//local thumbnail path
            BitmapSource bitmapResult = null;
            try
            {
                // Any older local file is deleted first, so File.Create writes a fresh PNG.
                if (File.Exists(targerPath))
                {
                    File.Delete(targerPath);
                }
                bitmapResult = TransForm(bitmap);
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapResult));
                using (Stream fileStream = System.IO.File.Create(targerPath))
                {
                    encoder.Save(fileStream);
                }
                bitmap.Dispose();
                bitmap = null;
                if (File.Exists(targerPath))
                {
                    string deviceFilePath = devicePath + "/" + fileName;
                    _ipod.FileSystem.CopyFileToDevice(targerPath, deviceFilePath);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Save File Artwork Image.Exception:" + ex.Message);
            }
            return bitmapResult;
        }
        private static BitmapSource TransForm(System.Drawing.Bitmap BitMapImg)
        {
            BitmapSource bitmapSoure = null;
            try
            {
                // The HBITMAP is copied into a WPF BitmapSource and then released with
                // DeleteObject. Any failure returns null.
                IntPtr ip = BitMapImg.GetHbitmap();
                bitmapSoure = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(ip, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                DeleteObject(ip);
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Bitmap to BitmapSource Exception:" + ex.Message);
            }
            return bitmapSoure;
        }
        #endregion

        /// <summary>
        /// Looks up ZCOMPUTEDSIZE by persistent ID in the local copy of the asset database; if
        /// several rows match, the last one read wins. A NULL column becomes an empty string, and
        /// long.Parse on it throws; the catch turns that into a size of 0.
        /// </summary>
        private long GetiBooksSize(Track track)
        {
            long bookSize = 0;
            if (!string.IsNullOrEmpty(_iBookSqliteDbOnPc) && File.Exists(_iBookSqliteDbOnPc))
            {
                try
                {
                    using (SQLiteConnection dbConnection = new SQLiteConnection("Data Source=" + _iBookSqliteDbOnPc + ";Version=3;"))
                    {
                        dbConnection.Open();
                        using (SQLiteCommand sqlCmtd = new SQLiteCommand("select ZCOMPUTEDSIZE from ZBCINSTALLEDASSET where zpersistentid=@pid", dbConnection))
                        {
                            sqlCmtd.Parameters.AddWithValue("@pid", track.PersistentID ?? "");
                            using (SQLiteDataReader dataReader = sqlCmtd.ExecuteReader())
                            {
                                while (dataReader.Read())
                                {
                                    bookSize = dataReader["ZCOMPUTEDSIZE"] != null ? long.Parse(dataReader["ZCOMPUTEDSIZE"].ToString()) : 0;
                                }
                            }
                        }
                        dbConnection.Close();
                    }
                }
                catch (Exception ep)
                {
                    Trace.TraceInformation("Query Book DataBase Exception:" + ep.Message);
                }
            }
            return bookSize;
        }

        /// <summary>
        /// Takes the size from the device: one file size for PDFs and an item size for packages. It
        /// also sets DateAdded from the creation time. It returns 0 when the device object is
        /// missing or the path is not found.
        /// </summary>
        private long CaculateiBooksSize(Track track)
        {
            long bookSize = 0;
            IPhone iPhoneObject = _ipod.iPhoneObject;
            if (iPhoneObject == null)
            {
                return 0;
            }
            string filePath = track.FilePath;
            // Paths that do not start with "/Books" or "Books" are placed under "/Books/", so
            // "x.epub" becomes "/Books/x.epub"; tracks built by ConvertDictionaryToBookTracks
            // already start with "/Books".
            if (!filePath.StartsWith("/Books") && !filePath.StartsWith("Books"))
            {
                filePath = "/Books/" + filePath;
            }

            if (_ipod.FileSystem.FileExists(filePath))
            {
                if (track.MediaType == MediaType.PDFBooks)
                {
                    bookSize = iPhoneObject.GetFileSize(filePath);
                }
                else
                {
                    iPhoneObject.GetItemSize(filePath, out bookSize);
                }

                try
                {
                    // Cutting the last nine decimal digits is an integer division by 10^9:
                    // "1600000000123456789" becomes 1600000000. Strings of nine or fewer
                    // characters leave DateAdded unset, and parse errors are logged.
                    string createTime = iPhoneObject.GetFileCreateTime(filePath).ToString();
                    if (!String.IsNullOrEmpty(createTime) && createTime.Length > 9)
                    {
                        long createtime = long.Parse(createTime.Substring(0, createTime.Length - 9));
                        track.DateAdded = new IPodDateTime((uint)createtime, _ipod.DeviceInfo.TimeZoneOffsetFromUTC, true);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("Get iBook create time exception:" + ex.Message);
                }
            }
            return bookSize;
        }


        /// <summary>
        /// Copies the app's image cache (the .5 file, or else the .4 file) together with its -shm
        /// and -wal files while the app connection is open. It then queries the local copy for each
        /// track and sets ArtworkByteData. It does nothing unless the app is installed and the
        /// connection opens.
        /// </summary>
        private void ReadBookImageCacheDataBase()
        {
            if (!HasInstalled)
            {
                return;
            }
            if (String.IsNullOrEmpty(_iBookAppkey))
            {
                return;
            }
            if (!_ipod.iPhoneObject.AppConnection(_iBookAppkey))
            {
                return;
            }
            if (!_ipod.FileSystem.FileExists(_iBookImageSqlite))
            {
                _iBookImageSqlite = "/Library/Caches/BKImageCache/ic-Shared.4.cache";
            }
            if (_ipod.FileSystem.FileExists(_iBookImageSqlite))
            {
                CopyFileFromDevice(_iBookImageSqlite, _iBookLocalImageSqlite);
                CopyFileFromDevice(_iBookImageSqlite + "-shm", _iBookLocalImageSqlite + "-shm");
                CopyFileFromDevice(_iBookImageSqlite + "-wal", _iBookLocalImageSqlite + "-wal");
            }

            // The connection is closed before the query; from here on only the local copy is read.
            _ipod.iPhoneObject.CloseAppConnection();

            if (File.Exists(_iBookLocalImageSqlite))
            {
                SQLiteConnection dbConnection = new SQLiteConnection("Data Source=" + _iBookLocalImageSqlite + ";Version=3;");
                dbConnection.Open();
                StringBuilder sqliteCommand = new StringBuilder();
                List<BookArtworkModel> artworkModelList = new List<BookArtworkModel>();

                foreach (Track item in BookTracks)
                {
                    // Tracks without a plugin asset ID use a non-zero DBId as the search key
                    // instead, and tracks with neither are skipped.
                    if (string.IsNullOrEmpty(item.PluginassetID))
                    {
                        if (item.DBId != 0)
                        {
                            item.PluginassetID = item.DBId.ToString();
                        }
                        else
                        {
                            continue;
                        }
                    }

                    artworkModelList.Clear();
                    sqliteCommand.Clear();

                    // Rows whose key contains the ID anywhere are returned, sorted by width from
                    // smallest up.
                    sqliteCommand.Append("select key,resourceData,height from items where key like @key order by width");

                    using (SQLiteCommand sqlCmtd = new SQLiteCommand(sqliteCommand.ToString(), dbConnection))
                    {
                        sqlCmtd.Parameters.AddWithValue("@key", "%" + item.PluginassetID + "%");
                        SQLiteDataReader dataReader = sqlCmtd.ExecuteReader();
                        while (dataReader.Read())
                        {
                            BookArtworkModel bookArtworkModel = new BookArtworkModel();

                            bookArtworkModel.ArtworkHeight = dataReader["height"] != null ? Convert.ToInt32(dataReader["height"]) : 0;
                            bookArtworkModel.ArtworkByte = dataReader["resourceData"] != System.DBNull.Value ? (byte[])dataReader["resourceData"] : null;
                            bookArtworkModel.ArtworkKey = dataReader["key"] != null ? dataReader["key"].ToString() : null;

                            artworkModelList.Add(bookArtworkModel);
                        }
                    }
                    string size = "";
                    // The first key with a dash sets the artwork and a size suffix. With ID "42"
                    // and key "cover-42.L", the text after the dash is "42.L", and removing "42."
                    // leaves "L".
                    var artwork = artworkModelList.Find(a => a.ArtworkKey.Contains("-"));// Find the first one that contains the size in it. And just search the key in DB because we can't find other the thumbnail ,the sequence is sorted by image size
                    if (artwork != null)
                    {
                        int index = artwork.ArtworkKey.IndexOf("-") + 1;
                        size = artwork.ArtworkKey.Substring(index, artwork.ArtworkKey.Length - index);
                        size = size.Replace(item.PluginassetID + ".", "");
                        item.ArtworkByteData = artwork.ArtworkByte;
                    }
                    // Keys without a dash override that choice: the first one taller than 140
                    // pixels wins, or else the first whose key contains the suffix. When no dashed
                    // key was found the suffix is empty, Contains("") is true, and the first
                    // dash-free row is taken.
                    var undashedArtworks = artworkModelList.FindAll(a => !a.ArtworkKey.Contains("-"));
                    if (undashedArtworks != null && undashedArtworks.Count > 0)
                    {
                        artwork = undashedArtworks.Find(a => a.ArtworkHeight > 140);
                        if (artwork == null)
                        {
                            artwork = undashedArtworks.Find(a => a.ArtworkKey.Contains(size));
                        }
                    }
                    if (artwork != null)
                    {
                        item.ArtworkByteData = artwork.ArtworkByte;
                    }
                }
                dbConnection.Close();
            }
        }

        /// <summary>
        /// Sets the default local file names inside BookTemp. It runs from the constructor and
        /// again after CleanTempFiles, which undoes any GUID subfolder paths set earlier.
        /// </summary>
        private void CreateLocalFilePath()
        {
            try
            {
                string tempPath = GetTempFilePath();
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                _iBookPlistOnPc = Path.Combine(tempPath, "Books.plist"); //目标电脑存放路径
                _iBookSyncPlistOnPc = Path.Combine(tempPath, "Books_Sync.plist");
                _purchasedBookPlistOnPc = Path.Combine(tempPath, "Purchases.plist");
                _iBookSqliteDbOnPc = Path.Combine(tempPath, "OutstandingAssets_4.sqlite");
                _iBookAppSqliteDbOnPc = Path.Combine(tempPath, "iBooks_v10252011_2152.sqlite");
                // The image cache copy has no extension; its -shm and -wal files are placed next
                // to it by appending those suffixes.
                _iBookLocalImageSqlite = Path.Combine(tempPath, "BKImageCache");
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("CreateDirectory Error: " + ex.Message + " StackTrace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the file name inside a new GUID subfolder of BookTemp, so a locked stale file at
        /// the default path cannot block a retry. Folder creation errors are only logged, and the
        /// path is returned anyway.
        /// </summary>
        private string ResetLocalFilePath(string fileName)
        {
            string tempPath = GetTempFilePath();
            try
            {
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                string tempSubDir = Guid.NewGuid().ToString().Replace("-", "");
                tempPath = Path.Combine(tempPath, tempSubDir);
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation(String.Format("Message:{0},Stack:{1}",ex.Message,ex.StackTrace));
            }
            return Path.Combine(tempPath, fileName);
        }

        /// <summary>
        /// Each plist and the asset database gets one retry in a fresh GUID folder. The database's
        /// -shm and -wal files are copied only when the main file arrived. The result is true when
        /// any one of the three plists was copied; the database result does not affect it.
        /// </summary>
        private bool CopyPlistToPcTemp()
        {
            bool isPList = true;
            bool isPListSync = true;
            bool isPurchasePList = true;

            //copy file plist OnDevice 
            isPList = CopyFileFromDevice(_iBookPlistOnDevice, _iBookPlistOnPc);
            if (!isPList)
            {
                _iBookPlistOnPc = ResetLocalFilePath("Books.plist");
                isPList = CopyFileFromDevice(_iBookPlistOnDevice, _iBookPlistOnPc);
            }

            //copy Sync Plist  
            isPListSync = CopyFileFromDevice(_iBookSyncPlistOnDevice, _iBookSyncPlistOnPc);
            if (!isPListSync)
            {
                _iBookSyncPlistOnPc = ResetLocalFilePath("Books_Sync.plist");
                isPListSync = CopyFileFromDevice(_iBookSyncPlistOnDevice, _iBookSyncPlistOnPc);
            }

            //copy purchase Plist  
            isPurchasePList = CopyFileFromDevice(_PurchasedBookPlistOnDevice, _purchasedBookPlistOnPc);
            if (!isPurchasePList)
            {
                _purchasedBookPlistOnPc = ResetLocalFilePath("Purchases.plist");
                isPurchasePList = CopyFileFromDevice(_PurchasedBookPlistOnDevice, _purchasedBookPlistOnPc);
            }


            //copy file iBook db OnDevice
            bool isCopyFileiBookDb = CopyFileFromDevice(_iBookSqliteDbOnDevice, _iBookSqliteDbOnPc);
            if (!isCopyFileiBookDb)
            {
                _iBookSqliteDbOnPc = ResetLocalFilePath("OutstandingAssets_4.sqlite");
                isCopyFileiBookDb = CopyFileFromDevice(_iBookSqliteDbOnDevice, _iBookSqliteDbOnPc);
            }
            if (isCopyFileiBookDb)
            {
                CopyFileFromDevice(_iBookSqliteDbOnDevice + "-shm", _iBookSqliteDbOnPc + "-shm");
                CopyFileFromDevice(_iBookSqliteDbOnDevice + "-wal", _iBookSqliteDbOnPc + "-wal");
            }

            if (isPList || isPurchasePList || isPListSync)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false with no device, no device object, or no installed app. When the app
        /// connection opens, it returns true even if the database copy failed, so
        /// IsCollectionEnabled reflects the connection rather than the copy.
        /// </summary>
        private bool CopyBookDBToPcTemp()
        {
            bool isCopyFileiBookAppDb = false;
            if (_ipod == null)
            {
                return false;
            }
            if (_ipod.iPhoneObject == null)
            {
                return false;
            }
            if (!HasInstalled)
            {
                return false;
            }

            isCopyFileiBookAppDb = _ipod.iPhoneObject.AppConnection(_iBookAppkey);
            if (isCopyFileiBookAppDb)
            {
                //copy file iBook db OnDevice
                isCopyFileiBookAppDb = CopyFileFromDevice(_iBookAppSqliteDbOnDevice, _iBookAppSqliteDbOnPc);
                // A failed first copy is retried once into a fresh GUID subfolder, with the same
                // file name.
                if (!isCopyFileiBookAppDb)
                {
                    _iBookAppSqliteDbOnPc = ResetLocalFilePath("iBooks_v10252011_2152.sqlite");
                    isCopyFileiBookAppDb = CopyFileFromDevice(_iBookAppSqliteDbOnDevice, _iBookAppSqliteDbOnPc);
                }
                if (isCopyFileiBookAppDb)
                {
                    CopyFileFromDevice(_iBookAppSqliteDbOnDevice + "-shm", _iBookAppSqliteDbOnPc + "-shm");
                    CopyFileFromDevice(_iBookAppSqliteDbOnDevice + "-wal", _iBookAppSqliteDbOnPc + "-wal");
                }
                _ipod.iPhoneObject.CloseAppConnection();
                isCopyFileiBookAppDb = true;
            }
            else
            {
                Trace.TraceInformation("Open iBooks App Is Error.");
            }
            return isCopyFileiBookAppDb;
        }

        /// <summary>
        /// 通过设备传输工具(ATC),拷贝USB-modle plist文件从设备到电脑指定目录
        /// </summary>
        /// <param name="sourcePath">设备文件路径</param>
        /// <param name="targerPath">电脑文件路径</param>
        /// <returns>ture:设备文件存在,false:设备文件不存在</returns>
        private bool CopyFileFromDevice(string sourcePath, string targerPath)
        {
            // Returns true only when the device file exists and the copy did not throw. If a stale
            // local target cannot be deleted, that is only logged and the copy is still attempted;
            // a failure there returns false, which leads callers to retry in a new folder.
            bool isSucess = true;
            if (_ipod == null)
            {
                return false;
            }
            if (_ipod.FileSystem.FileExists(sourcePath))
            {
                if (File.Exists(targerPath))
                {
                    try
                    {
                        File.Delete(targerPath);
                    }
                    catch
                    {
                        Trace.TraceInformation(targerPath + " file is locked.");
                    }
                }
                try
                {
                    _ipod.FileSystem.CopyFileFromDevice(sourcePath, targerPath);
                }
                catch
                {
                    Trace.TraceInformation("Copy File Plist To PC Is Error.");
                    isSucess = false;
                }
            }
            else
            {
                Trace.TraceInformation(sourcePath + "NOT exist");
                isSucess = false;
            }
            return isSucess;
        }
        #region 自定义对象

        /// <summary>
        /// The book list filled by the loaders. The setter swaps the whole list, which bypasses the
        /// clearing in RefreshBooksData for anyone holding the old reference.
        /// </summary>
        public List<Track> BookTracks
        {
            get { return _bookTracks; }
            set { _bookTracks = value; }
        }
        /// <summary>
        /// Replaced on every CreateBooksCollections call and kept sorted by SortKey.
        /// </summary>
        public List<IBookCollection> BookCollectionList
        {
            get { return _bookCollectionList; }
            set { _bookCollectionList = value; }
        }

        /// <summary>
        /// Set only from CreateBooksCollections; read by callers to decide which collections to
        /// show.
        /// </summary>
        public bool IsCollectionEnabled
        {
            set { _isCollectionEnabled = value; }
            get { return _isCollectionEnabled; }
        }



        #endregion


    }
}

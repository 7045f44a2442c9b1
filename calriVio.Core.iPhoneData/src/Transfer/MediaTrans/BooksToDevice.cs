/*
 * Copies a chosen set of book tracks from the source device's /Books folder to the same folder on
 * the target device, then rewrites the target's Books.plist catalogue. PrepareData must run first:
 * it checks both devices and the track list, and creates the target folder if needed.
 * StartTransfer then pulls the source plist into a local temp file and parses its entries into
 * BookPlistModel objects. It pulls the target plist in as the base list and copies each book,
 * appending one catalogue entry per copied book built by CreateBookDict. Finally it writes a
 * binary plist that replaces the target's Books.plist.
 */
using System;
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneData.Parsers.iTunesRecords;
using calriVio.Core.iPhoneConnector;
using calriVio.Utilities;
using calriVio.Utilities.PTApplication;
using System.Diagnostics;
using System.IO;
using calriVio.Utilities.Plist;

namespace calriVio.Core.iPhoneData.Transfer.MediaTrans
{
    /// <summary>
    /// Runs one book transfer job; progress and message events come from the AbstractProgress base,
    /// and per-track results are recorded through ResultDataManager.
    /// </summary>
    public class BooksToDevice: AbstractProgress
    {
        /// <summary>
        /// Tracks to copy; TotalItem is taken from its count and each entry drives one pass of the
        /// StartTransfer loop.
        /// </summary>
        private List<Track> BookTracks;
        private IPod _sourceIpod;
        private IPod _targetIpod;
        private IPhone _sourcePhone;
        private IPhone _targetPhone;
        /// <summary>
        /// Device-side folder holding the books on both devices; PrepareData requires it on the
        /// source and creates it on the target.
        /// </summary>
        private string _bookPath = "/Books/";
        /// <summary>
        /// Device-side catalogue path, read from both devices and overwritten on the target at the
        /// end of StartTransfer.
        /// </summary>
        private string _bookPlist = "/Books/Books.plist";
        /// <summary>
        /// Both IPod arguments must be non-null, because their iPhoneObject is read here, before
        /// PrepareData's null checks can run.
        /// </summary>
        public BooksToDevice(IPod sourceIpod, IPod targetIPod, List<Track> bookTrack)
        {
            this._sourceIpod = sourceIpod;
            this._sourcePhone = _sourceIpod.iPhoneObject;

            this._targetIpod = targetIPod;
            this._targetPhone = _targetIpod.iPhoneObject;

            this.BookTracks = bookTrack;
        }

        /// <summary>
        /// Returns false after a trace error when either device is missing, the track list is null
        /// or empty, or the source has no /Books folder; a missing target folder is created rather
        /// than treated as a failure.
        /// </summary>
        public override bool PrepareData()
        {
            Trace.TraceInformation("Prepare books to device.");
            OnFileProgressMessageEvent("iCloud_id_14");
          
            if (this._sourceIpod == null)
            {
                Trace.TraceError("Prepare books to device, source is null");
                return false;
            }
            if (this._targetIpod == null)
            {
                Trace.TraceError("Prepare books to device, target is null");
                return false;
            }
            if (BookTracks == null || BookTracks.Count == 0)
            {
                Trace.TraceError("Prepare books to device, track is null");
                return false;
            }
            if (!_sourceIpod.FileSystem.DirectoryExists(_bookPath))
            {
                Trace.TraceError("Prepare books to device, path is not exists on source device: " + _bookPath);
                return false;
            }
            if (!_targetIpod.FileSystem.DirectoryExists(_bookPath))
            {
                _targetIpod.FileSystem.CreateDirectory(_bookPath);
            }
            
            return true;
        }

        /// <summary>
        /// Expects PrepareData to have returned true, since BookTracks is dereferenced without a
        /// null check. Order matters: the source temp copy must exist before ReadBookPlist runs,
        /// and the target temp copy must exist before it is read as the base list.
        /// </summary>
        public override void StartTransfer()
        {
            this.CurrentItem = 0;
            this.TotalItem = BookTracks.Count;

            //先备份plist，解析plist
            CopyBookPlistToTemp(true);

            //解析Books.plist，获取Books.plist节点
            ReadBookPlist();

            //解析结束之后，删除临时文件，将修改前的plist传入临时文件
            this.CopyBookPlistToTemp(false);
            //创建plist临时文件成功之后，为写入plist文件做准备
            object plistDicObject = null;
            // An unreadable target plist is treated like a missing one, so the catalogue is
            // rebuilt from the new entries only.
            if (System.IO.File.Exists(_tlocalPath))
            {
                try
                {
                    plistDicObject = PListReadWrite.readPlist(_tlocalPath);
                }
                catch
                {
                    plistDicObject = null;
                }
            }
            //读取原始plist列表，此列表可能为空
            List<object> booksList = null;
            // Existing target entries are kept and the new ones are appended to them. When the
            // dictionary has no Books key, or its value is not a list, booksList is left null and
            // replaced by an empty list below.
            if (plistDicObject != null)
            {
                Dictionary<string, object> dictPlist = plistDicObject as Dictionary<string, object>;
                if (dictPlist.ContainsKey("Books"))
                {
                    booksList = dictPlist["Books"] as List<object>;
                }
            }
            else
            {
                booksList = new List<object>();
            }
            if (booksList == null)
            {
                booksList = new List<object>();
            }
            
            //开始遍历Books.Plist与书籍做对比
            foreach (Track bookTrack in BookTracks)
            {
                string extension = Path.GetExtension(bookTrack.FilePath);
                string fileName = bookTrack.Title + extension;
                // Once threadBreak is set, every remaining track is recorded as FAIL without
                // copying, and CurrentItem is not advanced for it.
                if (this.threadBreak)
                {
                    ResultDataManager.Instance.Record(TransmissionType.BOOK, EnumTransferResult.FAIL, bookTrack);
                    continue;
                }

                string src_fullname = bookTrack.FilePath;
                // When this check fails, the track is recorded with the source-not-exist result
                // and skipped before any copy, and progress is not advanced for it.
                if (!_sourceIpod.FileSystem.DirectoryExists(src_fullname))
                {
                    //源文件不存在
                    ResultDataManager.Instance.Record(TransmissionType.BOOK, EnumTransferResult.FAIL_WHEN_COPY_SOIURCE_FILE_NOT_EXIST, bookTrack);
                    OnFileErrorMessageEvent("MSG_TranResult_Skiped_Existed", bookTrack.Title);
                    continue;
                }

                OnProgressFileNameEvent(bookTrack.Title);

                OnFileProgressMessageEvent("MSG_COM_Copying", bookTrack.Title);
                // CopyBookToDeive receives the full source path and the target phone; a catalogue
                // entry is built only on success, so failed copies add nothing to the catalogue.
                if (_sourcePhone.CopyBookToDeive(src_fullname, _targetPhone))
                {
                    OnFileProgressMessageEvent("MSG_COM_Saving", bookTrack.Title);
                   
                    OnTrackCreateCompletedEvent(null);
                    //生成plist节点
                    Dictionary<string, object> bookDict = CreateBookDict(bookTrack);
                    if (bookDict != null && bookDict.Count > 0)
                    {
                        booksList.Add(bookDict);
                    }
                }
                else
                {
                    ResultDataManager.Instance.Record(TransmissionType.BOOK, EnumTransferResult.FAIL_WHEN_COPY, bookTrack);
                    OnFileErrorMessageEvent("MSG_COM_Copying_Failed", bookTrack.Title);                    
                }
                //更新进度
                this.CurrentItem++;
                OnFileTotalProgressMessageEvent("", this.CurrentItem, this.TotalItem);   
            }
            //最后，写入plist文件，并且复制到手机中 
            Dictionary<string, object> plistDict = new Dictionary<string,object>();
            plistDict.Add("Books", booksList);
            // The old target temp file is removed before writing; if deletion throws, a
            // yyyyMMddHHmmss timestamp suffix gives a fresh output path instead.
            try
            {
                File.Delete(_tlocalPath);
            }
            catch
            {
                _tlocalPath = _tlocalPath + "."+DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            try
            {
                PListReadWrite.writeBinary(plistDict, _tlocalPath);
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            // The target's catalogue is replaced only when the write produced a file, so a failed
            // write leaves the target plist as it was.
            if (File.Exists(_tlocalPath))
            {
                _targetIpod.FileSystem.DeleteFile(_bookPlist);
                _targetIpod.FileSystem.CopyFileToDevice(_tlocalPath, _bookPlist);
            }
            OnFileProgressCompleteEvent("MSG_COM_Transfer_Completed", false, null);
        }

        #region plist

        //先将plist文件备份到临时文件，然后再解析
        //如果是源plist，则备份文件路径为_slocalPath，否则为_tlocalPath
        string _slocalPath = "";
        /// <summary>
        /// _tlocalPath is also the output path for the rebuilt catalogue that StartTransfer writes
        /// and copies to the target.
        /// </summary>
        string _tlocalPath = "";
        /// <summary>
        /// Both temp files live under a Books folder in the program temp path keyed by the source
        /// device's serial number, with a fixed name per side, so each run overwrites the previous
        /// copies. Any stale file is deleted first, so when the device has no plist the stored path
        /// points at a file that does not exist.
        /// </summary>
        private void CopyBookPlistToTemp(bool isSourcePlist)
        {
            string tmpPath = ApplicationTool.GetProgramTempPath(_sourceIpod.DeviceInfo.SerialNumber);
            tmpPath = Path.Combine(tmpPath, "Books");
            if (!Directory.Exists(tmpPath))
            {
                Directory.CreateDirectory(tmpPath);
            }
            string tempPListPath = "";
            if (isSourcePlist)
            {
                tempPListPath = Path.Combine(tmpPath, "Source_Books.plist");
            }
            else
            {
                tempPListPath = Path.Combine(tmpPath, "Target_Books.plist");
            }
            try
            {
                if (File.Exists(tempPListPath))
                {
                    File.Delete(tempPListPath);
                }
                

                if (isSourcePlist)
                {
                    if (this._sourceIpod.FileSystem.FileExists(_bookPlist))
                    {
                        _sourceIpod.FileSystem.CopyFileFromDevice(_bookPlist, tempPListPath);
                    }
                }
                else
                {
                    if (this._targetIpod.FileSystem.FileExists(_bookPlist))
                    {
                        _targetIpod.FileSystem.CopyFileFromDevice(_bookPlist, tempPListPath);
                    }
                }
            }
            catch
            {
                // Any failure while deleting or copying clears the path, which ReadBookPlist
                // treats as no source catalogue.
                tempPListPath = "";
            }
            if (isSourcePlist)
            {
                _slocalPath = tempPListPath;
            }
            else
            {
                _tlocalPath = tempPListPath;
            }
        }
        /// <summary>
        /// Parsed source catalogue entries that CreateBookDict searches by persistent ID; this
        /// class only ever appends to the list.
        /// </summary>
        List<BookPlistModel> plistModelList = new List<BookPlistModel>();
        /// <summary>
        /// A key absent from an entry leaves the matching property null, while a key present with a
        /// null value yields an empty string or false.
        /// </summary>
        private void ReadBookPlist()
        {
            if (!string.IsNullOrEmpty(_slocalPath) && File.Exists(_slocalPath))
            {
                object plistDicObject = null;
                try
                {
                    plistDicObject = PListReadWrite.readPlist(_slocalPath);
                }
                catch
                {
                    plistDicObject = null;
                }
                if (plistDicObject != null)
                {
                    Dictionary<string, object> dictPlist = plistDicObject as Dictionary<string, object>;
                    if (dictPlist.ContainsKey("Books"))
                    {
                        List<object> booksList = dictPlist["Books"] as List<object>;
                        foreach (object obj in booksList)
                        {
                            BookPlistModel plistModel = new BookPlistModel();
                            Dictionary<string, object> bookDict = obj as Dictionary<string, object>;
                            if (bookDict.ContainsKey("Album"))
                            {
                                plistModel.Album = bookDict["Album"] != null ? bookDict["Album"].ToString() : "";
                            }
                            if (bookDict.ContainsKey("Artist"))
                            {
                                plistModel.Artist = bookDict["Artist"] != null ? bookDict["Artist"].ToString() : "";
                            }
                            if (bookDict.ContainsKey("Extension"))
                            {
                                plistModel.Extension = bookDict["Extension"] != null ? bookDict["Extension"].ToString() : "";
                            }
                            if (bookDict.ContainsKey("Genre"))
                            {
                                plistModel.Genre = bookDict["Genre"] != null ? bookDict["Genre"].ToString() : "";
                            }
                            if (bookDict.ContainsKey("Has Artwork"))
                            {
                                // Convert.ToBoolean accepts a plist boolean as well as a string
                                // such as "true".
                                plistModel.HasArtwork = bookDict["Has Artwork"] != null ? Convert.ToBoolean(bookDict["Has Artwork"]) : false;
                            }
                            if (bookDict.ContainsKey("Is Protected"))
                            {
                                plistModel.IsProtected = bookDict["Is Protected"] != null ? Convert.ToBoolean(bookDict["Is Protected"]) : false;
                            }
                            if (bookDict.ContainsKey("Kind"))
                            {
                                plistModel.Kind = bookDict["Kind"] != null ? bookDict["Kind"].ToString() : "";
                            }
                            if (bookDict.ContainsKey("MIME Type"))
                            {
                                plistModel.MIMEType = bookDict["MIME Type"] != null ? bookDict["MIME Type"].ToString() : "";
                            }
                            if (bookDict.ContainsKey("Name"))
                            {
                                plistModel.Name = bookDict["Name"] != null ? bookDict["Name"].ToString() : "";
                            }
                            if (bookDict.ContainsKey("Package Hash"))
                            {
                                plistModel.PackageHash = bookDict["Package Hash"] != null ? bookDict["Package Hash"].ToString() : "";
                            }
                            if (bookDict.ContainsKey("Path"))
                            {
                                plistModel.Path = bookDict["Path"] != null ? bookDict["Path"].ToString() : "";
                            }
                            if (bookDict.ContainsKey("Persistent ID"))
                            {
                                plistModel.PersistentID = bookDict["Persistent ID"] != null ? bookDict["Persistent ID"].ToString() : "";
                            }
                            if (bookDict.ContainsKey("Publisher Unique ID"))
                            {
                                plistModel.PublisherUniqueID = bookDict["Publisher Unique ID"] != null ? bookDict["Publisher Unique ID"].ToString() : "";
                            }

                            plistModelList.Add(plistModel);
                        }//foreach(object obj in booksList)                    
                    }//if(dictPlist.ContainsKey("Books"))
                }//if(plistDicObject != null)
            }//if(!string.IsNullOrEmpty(_slocalPath) && File.Exists(_slocalPath))
        }



        /// <summary>
        /// 根据Track对象创建Dict对象，优先使用源设备plist中的书籍信息
        /// </summary>
        private Dictionary<string,object> CreateBookDict(Track bookTrack)
        {
            // Always returns a non-empty dictionary. Matching compares the model's string ID with
            // the track's PersistentID after ToString, so the two text forms must be identical.
            Dictionary<string, object> bookDict = new Dictionary<string, object>();
            
            BookPlistModel bookTmp = null;
            if (plistModelList != null && plistModelList.Count > 0)
            {
                // Find returns the first match, so duplicate IDs in the source catalogue resolve
                // to the earliest entry.
                bookTmp = plistModelList.Find(p => p.PersistentID == bookTrack.PersistentID.ToString());
            }
            // The fallback writes Path as the bare file name, e.g. a FilePath ending in
            // /Books/abc.epub gives abc.epub. It stores Persistent ID in the track's own type
            // rather than as a string, and adds no Package Hash or Publisher Unique ID keys.
            if (bookTmp == null)
            {
                //回退到默认值
                bookDict.Add("Album", bookTrack.Album);
                bookDict.Add("Artist", bookTrack.Artist);
                // Extension, Kind, MIME Type and both flags are fixed in both branches; Has
                // Artwork and Is Protected are the string "false", not booleans, and the parsed
                // HasArtwork and IsProtected values are never used.
                bookDict.Add("Extension", "epub");
                bookDict.Add("Genre", bookTrack.Genre);
                bookDict.Add("Has Artwork", "false");
                bookDict.Add("Is Protected", "false");
                bookDict.Add("Kind", "ebook");
                bookDict.Add("MIME Type", "application/epub+zip");
                bookDict.Add("Name", bookTrack.Title);
                string fileName = Path.GetFileName(bookTrack.FilePath);
                bookDict.Add("Path", fileName);
                bookDict.Add("Persistent ID", bookTrack.PersistentID);
            }
            else
            {
                bookDict.Add("Album", bookTmp.Album);
                bookDict.Add("Artist", bookTmp.Artist);
                bookDict.Add("Extension", "epub");
                bookDict.Add("Genre", bookTmp.Genre);
                bookDict.Add("Has Artwork", "false");
                bookDict.Add("Is Protected", "false");
                bookDict.Add("Kind", "ebook");
                bookDict.Add("MIME Type", "application/epub+zip");
                bookDict.Add("Name", bookTmp.Name);
                bookDict.Add("Package Hash",bookTmp.PackageHash);
                bookDict.Add("Path", bookTmp.Path);
                bookDict.Add("Persistent ID", bookTmp.PersistentID);
                bookDict.Add("Publisher Unique ID", bookTmp.PublisherUniqueID);
            }
            return bookDict;
        }
        #endregion
    }
}

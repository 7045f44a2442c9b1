/*
 * Wraps the phone app's HTTP file API for one device address: listing, paged folder queries, type
 * searches, folder creation, rename, move, delete, thumbnails, and upload and download of files.
 * Every operation fills a URL template from AdHttpRequestURLManager with _requestIP, posts a JSON
 * body built from a track object, and deserializes the JSON reply. _isSdCard, set through
 * SetIsSdCard, switches the list, delete, create-folder and folder-upload calls to their
 * memory-card templates. Export first walks folders recursively through QueryList to flatten them
 * into _downloadList, then hands that list to ExportHttpData in one batch. Folder import walks the
 * local tree and creates each remote folder through CreateFolder before uploading its files.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using calriVio.HttpLib;
using calriVio.AndroidCore.Android.Enum;
using calriVio.AndroidCore.Android.Utility;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Model.RequestModel;

namespace calriVio.AndroidCore.Android.Communicate.Document
{
    /// <summary>
    /// Gets _requestIP, RequestHttpData, the export and import batch helpers, the progress events
    /// and IsSkip from BaseHttpCommunicate; one instance serves one phone address.
    /// </summary>
    public class HttpDocument :BaseHttpCommunicate
    {
        /// <summary>
        /// Chooses memory-card or internal-storage URL templates and stays false until SetIsSdCard
        /// is called. Search, rename, move, download, thumbnail and the Import method use the same
        /// template either way.
        /// </summary>
        private bool _isSdCard = false;
        /// <summary>
        /// Filled by CreateDownloadList and cleared before and after each Export, so it is empty
        /// between calls.
        /// </summary>
        private List<ExportRequestEntity> _downloadList = new List<ExportRequestEntity>();

        #region 自定义事件
        public delegate void DocumentChangedHandler(HttpDocumentModel documentModel);
        public event DocumentChangedHandler DocumentChangedEvent;
        #endregion
        public HttpDocument(string ip)
            :base(ip)
        {
           
        }
        /// <summary>
        /// Calling with no argument switches back to internal storage.
        /// </summary>
        public void SetIsSdCard(bool isSdCard =false )
        {
            _isSdCard = isSdCard;
        }
        #region 删除
        /// <summary>
        /// Expects a List&lt;HttpDocumentModel&gt;; any other object returns "" without a request.
        /// The phone answers with a JSON list of strings, and each one is raised through
        /// OnSingleDeleteADTrackEvent. The length of that list is the success count: five items
        /// sent and three strings returned give OnSingleTransferSuccessEvent(true, 3, 5). Returns
        /// the raw response text, or "" when anything throws.
        /// </summary>
        public override string Delete(object deleteObject)
        {
            string result = "";
            try
            {
                List<HttpDocumentModel> deleteList = deleteObject as List<HttpDocumentModel>;
                if (deleteList == null)
                {
                    return result;
                }
                HttpDeleteFileTrack delTrack = new HttpDeleteFileTrack();
                delTrack.delFileData = new List<HttpDeleteFileItemTrack>();

                foreach (var tem in deleteList)
                {
                    HttpDeleteFileItemTrack temItem = new HttpDeleteFileItemTrack();
                    // Items are identified to the phone by their filePath.
                    temItem.fileId = tem.filePath;
                    delTrack.delFileData.Add(temItem);
                }

                string requestData = JsonConvert.SerializeObject(delTrack);
                string url = string.Format(_isSdCard ? AdHttpRequestURLManager.getInstance().requestSDFileDelURL : AdHttpRequestURLManager.getInstance().requestFileDelURL, this._requestIP);
                // Ten seconds covers the whole batch, whatever its size.
                int timeOut = 10000;
                result = this.RequestHttpData(url, timeOut ,"POST", requestData, true);
                List<string> trackList = JsonConvert.DeserializeObject<List<string>>(result);
                if (trackList != null)
                {
                    foreach (string track in trackList)
                    {
                        OnSingleDeleteADTrackEvent(track);
                    }
                }
                // A null list counts as zero successes, and the success event still fires.
                int successCount = trackList == null ?0: trackList.Count;
             
                OnSingleTransferSuccessEvent(true, successCount, delTrack.delFileData.Count);
                
            }
            catch (Exception e)
            {
                
            }
            return result;
        }
        #endregion

        #region 导出
        /// <summary>
        /// Accepts one HttpDocumentModel or a list of them; anything else, or an empty list,
        /// returns without a request. The return value is always "", so it never reports the
        /// outcome.
        /// </summary>
        public override string Export(string targetPath, object exportObject)
        {
            string result = "";
            try
            {
                List<HttpDocumentModel> exportList = null;
                if (exportObject is HttpDocumentModel)
                {
                    HttpDocumentModel tem = exportObject as HttpDocumentModel;
                    exportList = new List<HttpDocumentModel>();
                    exportList.Add(tem);
                }
                else if (exportObject is List<HttpDocumentModel>)
                {
                    exportList = exportObject as List<HttpDocumentModel>;
                }
                if (exportList == null || exportList.Count ==0)
                {
                    return result;
                }
                // Clearing first drops leftovers from an export that threw part way, so they are
                // not downloaded again.
                _downloadList.Clear();
                CreateDownloadList(exportList, targetPath);
                // The flattened list goes to ExportHttpData as one batch; each entry carries its
                // own local folder in exportUrl.
                this.ExportHttpData(targetPath, _downloadList , 6, false);
                _downloadList.Clear();
                return result;
            }
            catch (Exception e)
            {
                return result;
            }
         
        }
        /// <summary>
        /// Turns the export selection into one flat list of file downloads. Files become entries
        /// whose exportUrl is the local folder they belong in. Folders are listed page by page from
        /// the phone and recursed into, using a local subfolder path built with CorrectFileName.
        /// Example: exporting folder "Docs" that holds "a.txt" to C:\Out adds one entry for a.txt
        /// with exportUrl C:\Out\Docs. Setting IsSkip stops the walk at once and keeps whatever was
        /// added so far.
        /// </summary>
        private void CreateDownloadList(List<HttpDocumentModel> exportList, string targetPath)
        {
            foreach (var tem in exportList)
            {
                if (IsSkip)
                {
                    return;
                }
                if (tem.isFile)
                {
                    ExportRequestEntity entity = new ExportRequestEntity();
                    entity.fileName = tem.displayName;
                    entity.fileSize = tem.fileSize;
                    // The download template is filled with the address and the item's downloadUrl,
                    // and the same template serves both storage kinds.
                    string requeseUrl = string.Format(AdHttpRequestURLManager.getInstance().requestDownloadURL, _requestIP, tem.downloadUrl);
                    entity.requestUrl = requeseUrl;
                    entity.ip = _requestIP;
                    entity.exportUrl = targetPath;
                    _downloadList.Add(entity);
                }
                else
                {                  
                    List<HttpDocumentModel> childList = new List<HttpDocumentModel>();
                    // The first request starts at 0 and asks for 100 items. After that, start
                    // comes from the phone's reply, and -1 in the reply marks the last page. A
                    // null reply also ends the listing and keeps the pages already received.
                    int start = 0;
                    int count = 100;
                    while (true)
                    {
                        if (IsSkip)
                        {
                            return;
                        }
                        HttpDocumentRoot documentInfo = QueryList<HttpDocumentRoot>(tem.filePath, start, count);
                        if (documentInfo == null)
                        {
                            break;
                        }

                        if (documentInfo.list != null && documentInfo.list.Count > 0)
                        {
                            documentInfo.list.ForEach(p =>
                            {
                                // Null entries in a page are dropped.
                                if (p != null)
                                {
                                    childList.Add(p);
                                }
                            });
                        }
                        if (documentInfo.start == -1)
                        {
                            break;
                        }
                        start = documentInfo.start;
                    }
                    string fileWithOutIllegalChar = CorrectFileName(tem.displayName);
                    if (fileWithOutIllegalChar.Trim('.', ' ').Length == 0)
                        fileWithOutIllegalChar = "unknown name";
                    string childPath = Path.Combine(targetPath, fileWithOutIllegalChar);
                    if (childList.Count > 0)
                    {
                        this.CreateDownloadList(childList, childPath);
                    }
                    else
                    {
                        // Only files produce download entries, so an empty remote folder would not
                        // appear locally without this step.
                        if (!Directory.Exists(childPath))
                            Directory.CreateDirectory(childPath);
                    }
                }
            }
        }
        /// <summary>
        /// Makes a phone item name usable as a Windows file or folder name. GetCurrentCharsName
        /// first drops reserved characters, and names longer than 260 characters are cut to 258. A
        /// regex then strips a further set of characters, followed by anything in
        /// Path.GetInvalidFileNameChars and two specific code points. Last, the listed casings of
        /// "aux" are removed. A null or empty input returns ""; otherwise an empty result becomes
        /// "unknown name", so the result is never empty.
        /// </summary>
        public static string CorrectFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return "";

            // isFile is true and no target path is given, so the limit is 260 and dots are kept.
            fileName = TryCheckDirNameOrFileName(fileName, true);

            string result = System.Text.RegularExpressions.Regex.Replace(fileName, "[\\\\\\\\\\\\?\\\\/\\\\*\\\\|<>:\\\\\\\"\\a\\b\\f\\n\\r\\t\\v\\0�]", "");

            StringBuilder sb = new StringBuilder();
            try
            {
                char[] finvalidChars = System.IO.Path.GetInvalidFileNameChars();
                for (int i = 0; i < result.Length; i++)
                {
                    char cha = result[i];
                    int intChar = Convert.ToInt32(cha);
                    if (intChar == 65533 || intChar == 127)
                        continue;
                    bool isCurrentChar = true;
                    foreach (char temfinvalidChars in finvalidChars)
                    {
                        if (temfinvalidChars == cha)
                        {
                            isCurrentChar = false;
                            break;
                        }
                    }
                    if (isCurrentChar)
                    {
                        sb.Append(result[i]);
                    }
                }
            }
            catch (Exception e)
            { }
            result = sb.ToString();
            // The listed casings are removed wherever they occur inside the name, not only when
            // they are the whole name.
            if (!string.IsNullOrEmpty(result))
            {
                result = result.Replace("AUX", "");
                result = result.Replace("AUx", "");
                result = result.Replace("AuX", "");
                result = result.Replace("aUX", "");
                result = result.Replace("aUx", "");
                result = result.Replace("aux", "");
            }

            if (string.IsNullOrEmpty(result))
                result = "unknown name";
            return result;
        }
        /// <summary>
        /// Strips reserved characters and caps the name length; null or empty input returns null.
        /// Folders use a 248 limit and also lose dots, while files use 260. A non-empty targetPath
        /// lowers the limit by its length, or sets it to 10 when the path is at least as long as
        /// the limit. An over-long name is cut to the limit minus 2. Example: a 70-character file
        /// name with a 200-character targetPath gets limit 60 and comes back as its first 58
        /// characters.
        /// </summary>
        public static string TryCheckDirNameOrFileName(string checkName, bool isFile, string targetPath = "")
        {
            if (string.IsNullOrEmpty(checkName))
                return null;

            int checkLength = 248; //文件夹默认最大长度--普遍存在。
            checkName = GetCurrentCharsName(checkName, !isFile);
            if (!isFile)
            {
                if (!string.IsNullOrEmpty(targetPath))
                {
                    if (checkLength > targetPath.Length)
                        checkLength -= targetPath.Length;
                    else
                        checkLength = 10; //必须预留出10个字符，否则直接认为超出
                }
                // Example: a 300-character folder name with no targetPath has limit 248 and
                // returns its first 246 characters.
                if (checkName.Length > checkLength)
                    return checkName.Substring(0, checkLength - 2);
                return checkName;
            }

            checkLength = 260; //文件做的最大长度--Windows只允许操作260长度的文件。
            if (!string.IsNullOrEmpty(targetPath))
            {
                if (checkLength > targetPath.Length)
                    checkLength -= targetPath.Length;
                else
                    checkLength = 10;
            }
            if (checkName.Length > checkLength)
                return checkName.Substring(0, checkLength - 2);
            return checkName;
        }
        /// <summary>
        /// Returns resourceName without the listed characters or four specific code points. Folders
        /// also lose every '.', so "my.folder" becomes "myfolder".
        /// </summary>
        public static string GetCurrentCharsName(string resourceName, bool isFolder)
        {
            string[] invalidChars = isFolder ? new string[] { @"\", "/", ":", "*", "?", "\"", "<", ">", "|", "." } :
                                         new string[] { @"\", "/", ":", "*", "?", "\"", "<", ">", "|" };
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < resourceName.Length; i++)
            {
                char cha = resourceName[i];
                int intChar = Convert.ToInt32(cha);
                if (intChar == 65533 || intChar == 127 || intChar == 124 || intChar == 5)
                    continue;

                // True means the character is kept; it turns false when the character equals an
                // entry in invalidChars.
                bool isIllegalChar = true;
                foreach (string ill in invalidChars)
                {
                    if (ill == new string(new char[] { cha }))
                    {
                        isIllegalChar = false;
                        break;
                    }
                }
                if (isIllegalChar)
                {
                    sb.Append(cha);
                }
            }
            resourceName = sb.ToString();
            return resourceName;
        }
        #endregion

        #region 导入
        /// <summary>
        /// Uploads each local path in a List&lt;string&gt; with fileType "book" and no parentId,
        /// always through the internal-storage upload template. Each file gets its own sessionId
        /// from GenerateSessionIdCode(7), and its name is URL-encoded. Returns the integer from
        /// ImportHttpData as text, or "" for a non-list, an empty list or any exception.
        /// </summary>
        public override string Import(object importObject)
        {
            string result = "";
            try
            {
                List<string> importList = importObject as List<string>;
                if (importList == null || importList.Count == 0)
                {
                    return result;
                }
                List<string> docList = new List<string>();
                foreach (string str in importList)
                {
                    docList.Add(str);
                }

                if (docList == null && docList.Count == 0)
                {
                    return "";
                }
                List<ImportRequestEntity> entitys = new List<ImportRequestEntity>();
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestFileUploadURL, this._requestIP);
                foreach (string par in docList)
                {
                    ImportRequestEntity entity = new ImportRequestEntity();
                    entity.requestUrl = url;
                    entity.ip = _requestIP;
                    entity.sourceUrl = par;
                    // FileInfo.Length throws for a missing file. The catch then returns "", and
                    // nothing from the list is uploaded, because ImportHttpData runs only after
                    // the loop.
                    FileInfo file = new FileInfo(par);
                    string fileName = file.Name;
                    string fileSize = file.Length.ToString();

                    entity.attributes.Add("fileType", "book");
                    entity.attributes.Add("fileName", RequestUrlEncode(fileName));
                    entity.attributes.Add("sessionId", this.GenerateSessionIdCode(7));
                    entity.attributes.Add("size", fileSize);
                    entitys.Add(entity);
                }
                int resultInfo = this.ImportHttpData(entitys, 7);
                return resultInfo.ToString();
            }
            catch (Exception e)
            {
                return result;
            }
        }
        /// <summary>
        /// Imports one local path into the phone folder importDirPath. A directory is recreated
        /// remotely with its whole tree, a file is uploaded alone, and a path that is neither is
        /// ignored. Always returns "".
        /// </summary>
        public override string ImportDocument(object importObject, string importDirPath)
        {
            try
            {
                string par = importObject as string;
                if (String.IsNullOrEmpty(par))
                    return "";
                if (Directory.Exists(par))
                {
                    ImportFolder(par, importDirPath);
                }
                else if (File.Exists(par))
                {
                    List<string> impList = new List<string>();
                    impList.Add(par);
                    this.ImportFile(impList, importDirPath);
                }
            }
            catch (Exception e)
            {
            }
            return "";
        }
        #endregion

        #region 列出
        /// <summary>
        /// Lists the storage root. T must be exactly List&lt;HttpDocumentModel&gt;, because
        /// Convert.ChangeType returns an object that is not IConvertible only when it already has
        /// the target type; any other T throws, is caught and gives default(T). Pages of 100 are
        /// requested with albumId null. start advances by 100 locally instead of coming from the
        /// reply. The loop stops when the reply's start is -1 or the reply is null.
        /// </summary>
        public override T Query<T>()
        {
            try
            {
                List<HttpDocumentModel> result = new List<HttpDocumentModel>();
                int start = 0;
                string url = string.Format(_isSdCard ? AdHttpRequestURLManager.getInstance().requestSDFileListURL : AdHttpRequestURLManager.getInstance().requestFilelistURL, this._requestIP);
                HttpDocumentRoot infoResult = null;
                do
                {
                    AlbumRequestTrack tackParameter = new AlbumRequestTrack();
                    tackParameter.albumId = null;
                    tackParameter.start = start;
                    tackParameter.count = 100;
                    string requestData = JsonConvert.SerializeObject(tackParameter);

                    infoResult = this.RequestDocumentList(requestData, url, "POST");
                    start = start + tackParameter.count;
                    
                    if (infoResult == null)
                    {
                        break;
                    }

                    if (infoResult.list != null)
                    {
                        infoResult.list.ForEach(p =>
                        {
                            if (p != null)
                            {
                                result.Add(p);
                            }
                        });
                    }

                } while (infoResult.start != -1);
                return (T)Convert.ChangeType(result, typeof(T));
            }
            catch (Exception e)
            {
            }
            return default(T);
        }
        /// <summary>
        /// Fetches one page of a folder's children, sending listId as parentId. T must be
        /// HttpDocumentRoot for the cast to succeed; otherwise, or when the reply is null,
        /// default(T) is returned. The reply's start is where the next page begins, and -1 marks
        /// the end, which CreateDownloadList relies on.
        /// </summary>
        public override T QueryList<T>(string listId, int start, int count)
        {
            try
            {
                HttpDocumentTrack tackParameter = new HttpDocumentTrack();
                tackParameter.parentId = listId;
                tackParameter.start = start;
                tackParameter.count = count;
                string requestData = JsonConvert.SerializeObject(tackParameter);
                string url = string.Format(_isSdCard ? AdHttpRequestURLManager.getInstance().requestSDFileListURL : AdHttpRequestURLManager.getInstance().requestFilelistURL, this._requestIP);

                HttpDocumentRoot resultInfo = RequestDocumentList(requestData, url, "POST");
                if (resultInfo == null)
                    return default(T);
                return (T)Convert.ChangeType(resultInfo, typeof(T));
            }
            catch (Exception e)
            {
                return default(T);
            }
        }
        /// <summary>
        /// Collects every search result of one type across pages of 100, following the start value
        /// the phone returns until it is -1. Returns null when IsSkip is set part way or an
        /// exception occurs; an empty list means nothing was found. A null page ends the loop and
        /// keeps earlier results. A type GetDocTypeString cannot map yields an empty list, because
        /// SearchFile returns null at once.
        /// </summary>
        public List<HttpDocumentModel> QueryHttpDocument(HttpDocumentMIME typeName)
        {
            try
            {
                List<HttpDocumentModel> result = new List<HttpDocumentModel>();
              
                int start = 0;
                int count = 100;

                while (true)
                {
                    if (IsSkip)
                    {
                        result = null;
                        break;
                    }
                   
                    int current = start;
                    var docRoot = this.SearchFile<HttpDocumentRoot>(typeName,current, count);
                    if (docRoot == null)
                    {
                        break;
                    }
                    start = docRoot.start;
                    if (docRoot.list != null)
                    {
                        docRoot.list.ForEach(p =>
                        {
                            result.Add(p);
                        });
                    }
                    if (docRoot.start == -1)
                    {
                        break;
                    }
                }
                return result;
            }
            catch (Exception e)
            { }
            return null;
        }
        /// <summary>
        /// Shared by the list and search methods. It uses a 60-second timeout and deserializes the
        /// raw JSON reply straight into HttpDocumentRoot.
        /// </summary>
        private HttpDocumentRoot RequestDocumentList(string requestData, string url, string requestMethod)
        {
            string trackData = this.RequestHttpData(url, 60000, requestMethod,requestData,true);
            return JsonConvert.DeserializeObject<HttpDocumentRoot>(trackData);
        }
        #endregion

        #region 创建
        /// <summary>
        /// Creates folderName under the phone path sourceFolder and returns the phone's description
        /// of it. Returns null for an empty name, an exception or a null reply, and
        /// CreateChildFolder uses that null to skip the whole subtree.
        /// </summary>
        public override HttpDocumentModel CreateFolder(string sourceFolder, string folderName)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                return null;
            }
            try
            {
                HttpCreateFolderTrack folderTrack = new HttpCreateFolderTrack() { fileName = folderName, parentId = sourceFolder };
                string requestData = JsonConvert.SerializeObject(folderTrack);
                string url = string.Format(_isSdCard ? AdHttpRequestURLManager.getInstance().requestSDFolderCreateURL : AdHttpRequestURLManager.getInstance().requestFileCreatefolderURL, this._requestIP);
                int timeOut = 10000;
                string resultStr = this.RequestHttpData(url, timeOut, "POST", requestData,true);
                return JsonConvert.DeserializeObject<HttpDocumentModel>(resultStr);
            }
            catch (Exception e)
            { }
            return null;
        }
        #endregion
        #region 搜索
        /// <summary>
        /// Searches by type and optional keyword. GetDocTypeString maps the enum to a string, and
        /// only strings in the accepted list reach the phone. Unmapped values give "", so they
        /// return default(T) without a request. The search template is the same for both storages,
        /// and T must be HttpDocumentRoot for the cast to work.
        /// </summary>
        public override T SearchFile<T>(HttpDocumentMIME typeEnum, int start, int count, string keyword = null)
        {
            try
            {
                string type = GetDocTypeString(typeEnum);
                if (type != "all"
                    && type != "video"
                    && type != "image"
                    && type != "audio"
                    && type != "document"
                    && type != "book"
                    && type != "apk"
                    && type != "zip"
                    && type != "epub"
                    && type != "pdf"
                    && type != "ppt"
                    && type != "excel"
                    && type != "txt"
                    && type != "clientdocument")
                {
                    return default(T);
                }
                HttpSearchFileTrak tackParameter = new HttpSearchFileTrak();
                tackParameter.type = type;
                tackParameter.keyword = keyword;
                tackParameter.start = start;
                tackParameter.count = count;
                string requestData = JsonConvert.SerializeObject(tackParameter);
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestFileSearchURL, this._requestIP);

                HttpDocumentRoot resultInfo = RequestDocumentList(requestData, url, "POST");
                if (resultInfo == null)
                {
                    return default(T);
                }
                return (T)Convert.ChangeType(resultInfo, typeof(T));
            }
            catch (Exception e)
            {
            }
            return default(T);
        }
        #endregion

        #region 重命名
        /// <summary>
        /// Sends sourcePath as oriPath and name, unchanged, as desPath. Returns "0000" when the
        /// reply parses to a non-null model, otherwise "".
        /// </summary>
        public override string RenameFileOrFolder(string sourcePath, string name)
        {
            string result = "";
            try
            {
                HttpFileRenameTrack track = new HttpFileRenameTrack() { desPath = name, oriPath = sourcePath };
                string requestStr = JsonConvert.SerializeObject(track);
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestFileReNameURL, this._requestIP);
                string info = this.RequestHttpData(url, 10000, "POST", requestStr, true);
                if (JsonConvert.DeserializeObject<HttpDocumentModel>(info) != null)
                    result = "0000";

            }
            catch (Exception e)
            { }
            return result;
        }
        #endregion

        #region 移动
        /// <summary>
        /// Uses the rename track shape with the move URL: oriPath is the item's filePath and
        /// desPath is dicPaht unchanged. The result is "0000" or "", as for rename, and a null
        /// sourcePath throws inside the try and gives "".
        /// </summary>
        public override string MoveFileOrFolder(HttpDocumentModel sourcePath, string dicPaht)
        {
            string result = "";
            try
            {
                HttpFileRenameTrack track = new HttpFileRenameTrack() { desPath = dicPaht, oriPath = sourcePath.filePath };
                string requestStr = JsonConvert.SerializeObject(track);
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestFileMoveURL, this._requestIP);
                string info = this.RequestHttpData(url, 10000, "POST", requestStr, true);
                if (JsonConvert.DeserializeObject<HttpDocumentModel>(info) != null)
                    result = "0000";

            }
            catch (Exception e)
            { }
            return result;
        }
        #endregion

        #region 获取缩略图
        /// <summary>
        /// Returns the thumbnail bytes. Returns null when the argument is not an HttpDocumentModel,
        /// has no thumbnailUrl, or the request throws.
        /// </summary>
        public override byte[] GetThumbnailData(object thumb)
        {
            byte[] result = null;
            try
            {
                HttpDocumentModel documentInfo = thumb as HttpDocumentModel;
                if (documentInfo == null || string.IsNullOrEmpty(documentInfo.thumbnailUrl))
                {
                    return result;
                }
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestThumbnailURL
                    , this._requestIP, documentInfo.thumbnailUrl);
                result = RequestHttpByteData(url, 10000, "Get", "");

            }
            catch (Exception e)
            {
            }
            return result;
        }
        #endregion
        #region 内部方法
        /// <summary>
        /// The local folder's own name becomes the first remote folder under importDirPath.
        /// </summary>
        private void ImportFolder(string folderPath,string importDirPath)
        {
            if (!Directory.Exists(folderPath))
            {
                return;
            }
            DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
            if (dirInfo != null)
            {
                CreateChildFolder(importDirPath, dirInfo.Name, dirInfo);
            }
        }
        /// <summary>
        /// Recursively mirrors a local folder. It creates folderName under importDirPath, recurses
        /// into each subfolder, then uploads each file on its own. If the remote folder cannot be
        /// created, nothing beneath it is sent. Remote paths are joined with "/": importing C:\A,
        /// which holds sub\x.txt, into /sdcard creates /sdcard/A and /sdcard/A/sub and uploads
        /// x.txt with parentId /sdcard/A/sub.
        /// </summary>
        public void CreateChildFolder(string importDirPath,string folderName, DirectoryInfo ParentInfo)
        {
            if (CreateFolder(importDirPath, folderName)==null)
            {
                return;
            }
            DirectoryInfo[] childInfo = ParentInfo.GetDirectories();
            string filePath = importDirPath + "/" + folderName;
            foreach (DirectoryInfo info in childInfo)
            {
                CreateChildFolder(filePath, info.Name, info);
            }

            FileInfo[] files = ParentInfo.GetFiles();
            foreach (var tem in files)
            {
                // One upload call per file, so each file is its own batch with its own result.
                List<string> docList = new List<string>();
                docList.Add(tem.FullName);
                this.ImportFile(docList, filePath);
            }
        }
        /// <summary>
        /// Like Import, but targets a phone folder. It sends parentId URL-encoded, like the file
        /// name, and follows _isSdCard for the upload template. Returns ImportHttpData's integer as
        /// text. A missing local file makes FileInfo.Length throw out of this method.
        /// </summary>
        private string ImportFile(List<string> importList, string importDirPath)
        {
            if (importList == null && importList.Count == 0)
            {
                return "";
            }
            List<ImportRequestEntity> entitys = new List<ImportRequestEntity>();
            string url = string.Format(_isSdCard ? AdHttpRequestURLManager.getInstance().requestSDFileUploadURL : AdHttpRequestURLManager.getInstance().requestFileUploadURL, this._requestIP);
            foreach (string par in importList)
            {
                ImportRequestEntity entity = new ImportRequestEntity();
                entity.requestUrl = url;
                entity.ip = _requestIP;
                entity.sourceUrl = par;
                FileInfo file = new FileInfo(par);
                string fileName = file.Name;
                string fileSize = file.Length.ToString();

                entity.attributes.Add("parentId", RequestUrlEncode(importDirPath));
                entity.attributes.Add("fileName", RequestUrlEncode(fileName));
                entity.attributes.Add("sessionId", this.GenerateSessionIdCode(7));
                entity.attributes.Add("size", fileSize);
                entitys.Add(entity);
            }
            int resultInfo = this.ImportHttpData(entitys, 6);
            return resultInfo.ToString();
        }
        /// <summary>
        /// Only four enum values map to a type string; every other value returns "", which
        /// SearchFile rejects.
        /// </summary>
        private string GetDocTypeString(HttpDocumentMIME type)
        {
            string result = "";
            switch (type)
            {
                case HttpDocumentMIME.ALL:
                    result = "all";
                    break;
                case HttpDocumentMIME.iBooks:
                    result = "book";
                    break;
                case HttpDocumentMIME.Document:
                    result = "document";
                    break;
                case HttpDocumentMIME.Compressed:
                    result = "zip";
                    break;

            }
            return result;
        }
        /// <summary>
        /// Asks the phone whether memory-card access is available, with a 1.5-second timeout.
        /// Returns true only when the reply parses and its available flag is set, and false on any
        /// error.
        /// </summary>
        public bool CheckSDPermission()
        {
            bool result = false;
            try
            {
                //检查SD卡权限
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestSDCheckSettingURL, this._requestIP);
                HttpRequestPermissionResultTrack trackInfo = JsonConvert.DeserializeObject<HttpRequestPermissionResultTrack>(this.RequestHttpData(url, 1500, "GET", "", false));
                if (trackInfo != null && trackInfo.available)
                {
                    result = true;
                }
            }
            catch (Exception e)
            {

            }
            return result;
        }

        #endregion
    }
}

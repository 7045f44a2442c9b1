/*
 * Manages files on a device over HTTP: listing, searching, creating, renaming, moving and deleting
 * remote entries, exporting them to a local folder, and importing local files or whole folder
 * trees. Most operations serialize a small request object to JSON, fill the device IP into a URL
 * template from AdHttpRequestURLManager, send it through the base class request helpers and parse
 * the reply. Exceptions are swallowed and turned into empty or default results. Listings are
 * fetched 100 entries at a time until the reply is null or reports start -1. Export walks remote
 * folders recursively into the shared _downloadList before one bulk download, and folder import
 * creates each remote folder before uploading its files. The _isSdCard flag switches several, but
 * not all, URLs to their SD-card variants.
 */
using calriVio.Core.AndroidSupport.Enum;
using calriVio.Core.AndroidSupport.Model;
using calriVio.Core.AndroidSupport.Model.RequestModel;
using calriVio.Core.AndroidSupport.Utility;
using calriVio.Internet.NetworkToolkit;
using calriVio.Utilities;
using Json = Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace calriVio.Core.AndroidSupport.Communicate.Document
{
    /// <summary>
    /// Http文件管理
    /// </summary>
    public class HttpDocument : BaseHttpCommunicate
    {
        /// <summary>
        /// 文件列表中的文件和目录
        /// </summary>
        public event DocumentChangedHandler DocumentChangedEvent;

        public delegate void DocumentChangedHandler(HttpDocumentModel documentModel);

        /// <summary>
        /// 是否是sd中的设备
        /// </summary>
        private bool _isSdCard;

        /// <summary>
        /// 下载列表
        /// </summary>
        private List<ExportRequestEntity> _downloadList = new List<ExportRequestEntity>();

        public HttpDocument(string ip)
            : base(ip)
        {
        }

        /// <summary>
        /// 设置是否是SD卡中的设备
        /// </summary>
        /// <param name="isSdCard"></param>
        public void SetIsSdCard(bool isSdCard = false)
        {
            // Switches the list, delete, create-folder and ImportFile upload URLs to their SD-card
            // variants. Search, rename, move, download, thumbnail and Import always use the
            // regular URLs whatever this holds, so set it before sending requests for a given
            // storage.
            this._isSdCard = isSdCard;
        }

        /// <summary>
        /// 删除文件或文件夹
        /// </summary>
        /// <param name="deleteObject"></param>
        /// <returns></returns>
        public override string Delete(object deleteObject)
        {
            string resultString = "";
            try
            {
                // Only a List<HttpDocumentModel> is accepted. Anything else, including null,
                // returns an empty string without sending a request.
                List<HttpDocumentModel> delList = deleteObject as List<HttpDocumentModel>;
                if (delList == null)
                {
                    return resultString;
                }

                // Each entry's filePath is sent as its fileId, so the server identifies the
                // entries to delete by path.
                var delTrack = new HttpDeleteFileTrack();
                delTrack.delFileData = new List<HttpDeleteFileItemTrack>();
                foreach (var item in delList)
                {
                    HttpDeleteFileItemTrack tempTrack = new HttpDeleteFileItemTrack();
                    tempTrack.fileId = item.filePath;
                    delTrack.delFileData.Add(tempTrack);
                }

                string requestData = Json.JsonConvert.SerializeObject(delTrack);

                string requestUrl = string.Format(this._isSdCard ? AdHttpRequestURLManager.getInstance().requestSDFileDelURL
                   : AdHttpRequestURLManager.getInstance().requestFileDelURL, _requestIP);

                // The reply is read as a JSON array of the paths the server actually deleted.
                resultString = this.RequestHttpData(requestUrl, 10000, "POST", requestData, true);
                List<string> results = Json.JsonConvert.DeserializeObject<List<string>>(resultString);

                if (results != null)
                {
                    // An event is raised for each path the server reports as deleted, before the
                    // summary event.
                    foreach (var path in results)
                    {
                        OnSingleDeleteADTrackEvent(path);
                    }
                }

                // Success is reported as deleted against requested. For example, 5 selected and 3
                // returned gives (true, 3, 5). A null array counts as 0 deleted.
                int successCount = results == null ? 0 : results.Count;
                OnSingleTransferSuccessEvent(true, successCount, delTrack.delFileData.Count);
            }
            catch (Exception)
            {
                
            }
            // Returns the raw reply text whenever the request completed, even if parsing or an
            // event handler threw afterwards. Otherwise it returns empty.
            return resultString;
        }

        /// <summary>
        /// 导出文件或文件夹
        /// </summary>
        /// <param name="targetPath"></param>
        /// <param name="exportObject"></param>
        /// <returns></returns>
        public override string Export(string targetPath, object exportObject)
        {
            string resultString = "";
            try
            {
                // Accepts either a single HttpDocumentModel, wrapped into a one-item list, or a
                // list of them. Any other type, or an empty list, returns at once.
                List<HttpDocumentModel> list = null;
                //传入一个选中的文件
                if(exportObject is HttpDocumentModel)
                {
                    HttpDocumentModel tempModel = exportObject as HttpDocumentModel;
                    list = new List<HttpDocumentModel>();
                    list.Add(tempModel);
                }
                else if (exportObject is List<HttpDocumentModel>)
                {
                    list = exportObject as List<HttpDocumentModel>;
                }

                if (list == null || list.Count == 0)
                {
                    return resultString;
                }

                // _downloadList is instance state. It is cleared before CreateDownloadList fills
                // it and cleared again after the download, so only one Export should run on an
                // instance at a time.
                this._downloadList.Clear();
                //1,创建下载链接列表
                CreateDownloadList(list, targetPath);
                //2,根据链接列表下载文件
                ExportHttpData(targetPath, _downloadList, 6, false);
                _downloadList.Clear();
                // Every path returns an empty string, so the return value carries no success or
                // failure.
                return resultString;
            }
            catch (Exception)
            {
                return resultString;
            }
        }

        /// <summary>
        /// 根据选中的列表创建下载路径列表
        /// </summary>
        /// <param name="exportList"></param>
        /// <param name="targetPath"></param>
        private void CreateDownloadList(List<HttpDocumentModel> exportList, string targetPath)
        {
            // Depth-first walk. Files become download entries aimed at targetPath. Folders are
            // listed on the device, and their children are walked into a local subfolder named
            // after the folder.
            foreach (var item in exportList)
            {
                // IsSkip ends the walk at once. Whatever entries were collected so far stay in
                // _downloadList and are still passed on by Export.
                if (this.IsSkip)
                {
                    return;
                }
                if (item.isFile)
                {
                    //添加下载链接
                    ExportRequestEntity tempExportRe = new ExportRequestEntity();
                    tempExportRe.fileName = item.displayName;
                    tempExportRe.fileSize = item.fileSize;
                    // The template takes the IP and the entry's server-side downloadUrl. exportUrl
                    // holds the local destination folder, not a full file path; the file name
                    // travels separately in fileName.
                    string requestPath = string.Format(AdHttpRequestURLManager.getInstance().requestDownloadURL, _requestIP, item.downloadUrl);
                    tempExportRe.requestUrl = requestPath;
                    tempExportRe.ip = _requestIP;
                    tempExportRe.exportUrl = targetPath;
                    _downloadList.Add(tempExportRe);
                }
                else
                {
                    List<HttpDocumentModel> childList = new List<HttpDocumentModel>();
                    int start = 0;
                    int count = 100;
                    // Children come in pages of 100. Each reply gives the next start offset, and
                    // start -1 or a null reply ends this folder's listing. A cancel inside this
                    // loop returns from the whole walk, not just this folder.
                    while (true)
                    {
                        if (this.IsSkip)
                        {
                            return;
                        }
                        HttpDocumentRoot exportRoot = this.QueryList<HttpDocumentRoot>(item.filePath, start, count);
                        if (exportRoot == null)
                        {
                            break;
                        }
                        if (exportRoot.list != null && exportRoot.list.Count > 0)
                        {
                            exportRoot.list.ForEach(p =>
                            {
                                if (p != null)
                                {
                                    childList.Add(p);
                                }

                            });
                        }
                        // 退出时，开始项目已为空
                        if (exportRoot.start == -1)
                        {
                            break;
                        }
                        // The next offset comes from the server's reply rather than from start +
                        // count.
                        start = exportRoot.start;
                    }
                    // CorrectFileName already returns 'unknown name' for names it empties. This
                    // extra check also replaces names made only of dots and spaces, such as '..',
                    // which would otherwise point the local folder at the parent or current
                    // directory.
                    string endPath = CorrectFileName(item.displayName);
                    if (endPath.Trim('.', ' ').Length == 0)
                        endPath = "unknown name";
                    string dirPath = Path.Combine(targetPath, endPath);
                    if (childList.Count > 0)
                    {
                        CreateDownloadList(childList, dirPath);
                    }
                    else
                    {
                        // An empty remote folder adds no download entries, so its local directory
                        // is created here directly.
                        if (!Directory.Exists(dirPath))
                            Directory.CreateDirectory(dirPath);
                    }
                }
            }
        }

        /// <summary>
        /// 修正文件名称
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string CorrectFileName(string fileName)
        {
            // Turns a device-side name into a usable Windows file name. Null or empty input
            // returns an empty string, not 'unknown name'.
            if (string.IsNullOrEmpty(fileName))
            {
                return "";
            }
            //去除目录名称
            fileName = TryCheckDirNameOrFileName(fileName, true, "");
            //这里需要判断Windows保留字符(ios会自动生成已特殊字符开头的文件名称，会导致该文件无法传输到电脑)
            string reservedName = Regex.Replace(fileName, "[\\\\\\?\\/\\*\\|<>:\\\"\a\b\f\n\r\t\v\0�]", "");
            //这个主要去除windows保留字符
            StringBuilder sb = new StringBuilder();
            string result;
            try
            {
                // The name has already passed through GetCurrentCharsName, with a 260-character
                // budget that cuts longer names to 258, and through the regex that strips
                // separators, wildcards, quotes and control characters. Here every character in
                // Path.GetInvalidFileNameChars is dropped as well.
                char[] spacChars = Path.GetInvalidFileNameChars();
                for (int i = 0; i < reservedName.Length; i++)
                {
                    //这里需要判断是否是windows保留字符
                    var currentChar = reservedName[i];
                    // 65533 is U+FFFD, the replacement character left by undecodable bytes; 127 is
                    // DEL. Both are skipped.
                    var intValue = (int)currentChar;
                    //暂时会有问号(Keepsafe #KC827 的Authentication文件，直接是问号)和<>(Google Chrome Graphite Software Rendered Page)
                    if (intValue == 65533 || intValue == 127)
                    {
                        continue;
                    }

                    var isNotRemove = true;
                    foreach (var item in spacChars)
                    {
                        if (item == currentChar)
                        {
                            isNotRemove = false;
                            break;
                        }
                    }
                    if (isNotRemove)
                        sb.Append(reservedName[i]);
                }
            }
            catch (Exception)
            {
            }
            // If the loop threw, the characters appended up to that point are still used as the
            // result.
            result = sb.ToString();
            // Every occurrence of the six listed casings of 'aux' is removed anywhere in the name,
            // not only when it forms the whole name. For example, 'aux' becomes '' and then
            // 'unknown name'.
            if(!string.IsNullOrEmpty(result))
            {
                // 下面会产生空置，导致该文件无法创建
                result = result.Replace("AUX", "");
                result = result.Replace("AUx", "");
                result = result.Replace("AuX", "");
                result = result.Replace("aUX", "");
                result = result.Replace("aUx", "");
                result = result.Replace("aux", "");
            }
            
            if (string.IsNullOrEmpty(result))
            {
                // This guarantees a non-empty result for every non-empty input.
                result = "unknown name";
            }
            return result;
        }

        /// <summary>
        /// 这里统一架子console建立文件夹的方式
        /// </summary>
        /// <param name="checkName"></param>
        /// <param name="isFile"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        public static string TryCheckDirNameOrFileName(string checkName, bool isFile, string targetPath = "")
        {
            // Returns null for null or empty names. Otherwise it filters characters through
            // GetCurrentCharsName, which also removes dots for folders, and then truncates the
            // result to a length budget.
            if (string.IsNullOrEmpty(checkName))
                return null;
            // Folders get 248 characters and files 260, each reduced by targetPath's length. When
            // targetPath is at least as long as the budget, the budget drops to 10.
            int maxLength = 248;
            checkName = GetCurrentCharsName(checkName, !isFile);
            //这个地方是目录
            if (!isFile)
            {
                if (!string.IsNullOrEmpty(targetPath))
                {
                    if (maxLength > targetPath.Length)
                    {
                        maxLength -= targetPath.Length;
                    }
                    else
                    {
                        maxLength = 10;
                    }
                }
                if (checkName.Length > maxLength)
                {
                    // Truncation keeps maxLength - 2 characters. For example, a folder budget of
                    // 248 with a 48-character targetPath gives 200, so a 210-character name is cut
                    // to 198.
                    return checkName.Substring(0, (maxLength - 2));
                }
                else
                {
                    return checkName;
                }
            }
            else
            {
                maxLength = 260;
                if (!string.IsNullOrEmpty(targetPath))
                {
                    if (maxLength > targetPath.Length)
                    {
                        maxLength -= targetPath.Length;
                    }
                    else
                    {
                        maxLength = 10;
                    }
                }
                if (checkName.Length > maxLength)
                {
                    // For example, with no targetPath a 300-character file name is cut to 258.
                    // With the floor of 10, any longer name keeps only 8 characters.
                    return checkName.Substring(0, (maxLength - 2));
                }
                else
                {
                    return checkName;
                }
            }
        }

        /// <summary>
        /// Filters resourceName one character at a time. It drops U+FFFD, DEL (127), '|' (124) and
        /// control code 5, then any character equal to an entry in replaceChars. Folders also lose
        /// '.', so 'a.b:c' becomes 'abc' as a folder and 'a.bc' as a file. A null resourceName
        /// would throw, but the caller here passes only non-empty strings.
        /// </summary>
        public static string GetCurrentCharsName(string resourceName, bool isFolder)
        {
            string[] replaceChars = null;
            //针对目录文件
            if (isFolder)
                replaceChars = new string[] { @"\", @"/", ":", "*", @"?", "\"", "<", ">", "|", "." };
            else
                replaceChars = new string[] { @"\", @"/", ":", "*", @"?", "\"", "<", ">", "|" };
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < resourceName.Length; i++)
            {
                int intValue = (int)resourceName[i];
                //暂时会有问号(Keepsafe #KC827 的Authentication文件，直接是问号)和<>(Google Chrome Graphite Software Rendered Page)
                if (intValue == 65533 || 
                    intValue == 127 || 
                    intValue == 124 || intValue == 5)
                {
                    continue;
                }
                bool isAppend = true;
                foreach (string replace in replaceChars)
                {
                    // Each character is compared, as a one-character string, against every entry
                    // in the list.
                    if (replace == (new string(new char[] { resourceName[i] })))
                    {
                        isAppend = false;
                        break;
                    }
                }
                if (isAppend)
                    sb.Append(resourceName[i]);
            }
            resourceName = sb.ToString();
            return resourceName;
        }
        /// <summary>
        /// 导入文件
        /// </summary>
        /// <returns></returns>
        public override string Import(object importObject)
        {
            string resultString = "";
            try
            {
                // Expects a List<string> of local file paths. Any other type, or an empty list,
                // returns an empty string.
                List<string> list = importObject as List<string>;
                if (list == null || list.Count == 0)
                {
                    return resultString;
                }

                List<string> importList = new List<string>();
                foreach (var item in list)
                {
                    importList.Add(item);
                }
                if (importList == null && importList.Count == 0)
                {
                    return "";
                }
               
                //1,创建导入集合
                List<ImportRequestEntity> importList2 = new List<ImportRequestEntity>();

                // Uploads here always use the regular upload URL, whatever _isSdCard holds.
                string requestUrl = string.Format(AdHttpRequestURLManager.getInstance().requestFileUploadURL, _requestIP);

                foreach (var item in importList)
                {
                    ImportRequestEntity tempImport = new ImportRequestEntity();
                    tempImport.requestUrl = requestUrl;
                    tempImport.ip = _requestIP;
                    tempImport.sourceUrl = item;

                    // FileInfo.Length throws for a missing file. The catch then returns an empty
                    // string for the whole batch, and since the upload only starts after this
                    // loop, nothing is sent.
                    var fileInfo = new FileInfo(item);
                    string fileName = fileInfo.Name;
                    string fileSize = fileInfo.Length.ToString();

                    // Files sent here are tagged with fileType 'book' and carry no parentId,
                    // unlike ImportFile, which sends the target folder instead. Each file also
                    // gets its own session id and its byte size.
                    tempImport.attributes.Add("fileType", "book");
                    tempImport.attributes.Add("fileName", RequestUrlEncode(fileName));
                    tempImport.attributes.Add("sessionId", GenerateSessionIdCode(7));
                    tempImport.attributes.Add("size", fileSize);

                    importList2.Add(tempImport);
                }

                //2,导入
                return this.ImportHttpData(importList2, 7).ToString();
            }
            catch (Exception)
            {
                return resultString;
            }
        }

        /// <summary>
        /// 导入文件或文件夹
        /// </summary>
        /// <param name="importObject"></param>
        /// <param name="importDirPath"></param>
        /// <returns></returns>
        public override string ImportDocument(object importObject, string importDirPath)
        {
            try
            {
                // importObject must be one local path string. A directory is recreated remotely,
                // with all its contents, under importDirPath. A file is uploaded into
                // importDirPath. A path that is neither is ignored.
                string objectPath = importObject as string;

                if(string.IsNullOrEmpty(objectPath))
                {
                    return "";
                }

                //导入文件夹
                if(Directory.Exists(objectPath))
                {
                    ImportFolder(objectPath, importDirPath);
                }
                //导入文件
                else if(File.Exists(objectPath))
                {
                    List<string> list = new List<string>();
                    list.Add(objectPath);
                    ImportFile(list, importDirPath);
                }
            }
            catch (Exception)
            {
                
            }
            // Returns an empty string in every case, including failures inside the upload.
            return "";
        }

        /// <summary>
        /// 查询文件列表
        /// </summary>
        /// <returns></returns>
        public override T Query<T>()
        {
            try
            {
                // Collects the whole root listing across pages. A null albumId asks the device for
                // the root.
                List<HttpDocumentModel> fileList = new List<HttpDocumentModel>();

                int start = 0;

                string requestUrl = string.Format(this._isSdCard ? AdHttpRequestURLManager.getInstance().requestSDFileListURL
                    : AdHttpRequestURLManager.getInstance().requestFilelistURL, _requestIP);

                while (true)
                {
                    AlbumRequestTrack tempTrack = new AlbumRequestTrack();
                    //id为空表示查询根目录
                    tempTrack.albumId = null;
                    tempTrack.start = start;
                    tempTrack.count = 100;

                    string requestData = Json.JsonConvert.SerializeObject(tempTrack);
                    HttpDocumentRoot tempRoot = this.RequestDocumentList(requestData, requestUrl, "POST");
                    // Unlike the other paging loops, the offset here advances locally by 100 per
                    // request instead of following the reply's start. Requests go 0, 100, 200 and
                    // so on, until the reply is null or its start is -1.
                    start += tempTrack.count;
                    if (tempRoot == null)
                    {
                        break;
                    }
                    if(tempRoot.list != null)
                    {
                        tempRoot.list.ForEach(p=> 
                        {
                            if(p != null)
                            {
                                fileList.Add(p);
                            }
                            
                        });
                    }
                    //退出时，开始项目已为空
                    if (tempRoot.start == -1)
                    {
                        break;
                    }
                }
                // Convert.ChangeType hands the list back unchanged only when T is exactly
                // List<HttpDocumentModel>. For any other T it throws InvalidCastException, which
                // the catch turns into default(T).
                return (T)Convert.ChangeType(fileList, typeof(T));
            }
            catch(Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// 根据id查询目录列表
        /// </summary>
        /// <param name="listId"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public override T QueryList<T>(string listId, int start, int count)
        {
            try
            {
                // Fetches one page of the children of folder listId. The caller supplies start and
                // count and reads the next offset from the returned root's start.
                HttpDocumentTrack track = new HttpDocumentTrack();
                track.parentId = listId;
                track.start = start;
                track.count = count;

                string requestData = Json.JsonConvert.SerializeObject(track);
                string requestUrl = string.Format(this._isSdCard ? AdHttpRequestURLManager.getInstance().requestSDFileListURL
                    : AdHttpRequestURLManager.getInstance().requestFilelistURL, _requestIP);

                var resultModel = this.RequestDocumentList(requestData, requestUrl, "POST");

                if(resultModel == null)
                {
                    return default(T);
                }
                // CreateDownloadList asks for HttpDocumentRoot, the type RequestDocumentList
                // returns, so the conversion passes the object through.
                return (T)Convert.ChangeType(resultModel, typeof(T));
            }
            catch(Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// 查找某个类型的HttpDocumentModel集合
        /// </summary>
        /// <param name="typeName">文件类型</param>
        /// <returns></returns>
        public List<HttpDocumentModel> QueryHttpDocument(HttpDocumentMIME typeName)
        {
            try
            {
                // Gathers every search hit of one type, following the reply's start offset page by
                // page.
                List<HttpDocumentModel> fileList = new List<HttpDocumentModel>();

                //查找位置开始，一次默认是查询的数量
                int start = 0;
                int count = 100;

                //这样就可以一直循环查询，直到查不到文档，则退出!
                while (true)
                {
                    if (this.IsSkip)
                    {
                        // A skip returns null rather than the hits gathered so far, and so does an
                        // exception. An empty list means the search ran and found nothing, or that
                        // the type has no mapping.
                        fileList = null;
                        break;
                    }
                    int findStart = start;
                    HttpDocumentRoot tempRoot = this.SearchFile<HttpDocumentRoot>(typeName, findStart, count);
                    if(tempRoot == null)
                    {
                        break;
                    }
                    start = tempRoot.start;
                    if(tempRoot.list != null)
                    {
                        tempRoot.list.ForEach(p=> 
                        {
                            // Unlike Query, null items are added as they arrive.
                            fileList.Add(p);
                        });
                    }
                    if (tempRoot.start == -1)
                    {
                        break;
                    }
                }

                return fileList;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="sourceFolder"></param>
        /// <param name="folderName"></param>
        /// <returns></returns>
        public override HttpDocumentModel CreateFolder(string sourceFolder, string folderName)
        {
            // An empty name returns null without sending a request.
            if(string.IsNullOrEmpty(folderName))
            {
                return null;
            }
            try
            {
                HttpCreateFolderTrack track = new HttpCreateFolderTrack();
                track.fileName = folderName;
                // parentId is the remote parent's path. CreateChildFolder builds these paths by
                // joining the parent and the name with '/'.
                track.parentId = sourceFolder;

                string requestData = Json.JsonConvert.SerializeObject(track);
                string requestUrl = string.Format(this._isSdCard ? AdHttpRequestURLManager.getInstance().requestSDFolderCreateURL
                   : AdHttpRequestURLManager.getInstance().requestFileCreatefolderURL, _requestIP);
                string createResultString = this.RequestHttpData(requestUrl, 10000, "POST", requestData, true);
                // The reply is parsed as the new folder's model. Any failure returns null.
                return Json.JsonConvert.DeserializeObject<HttpDocumentModel>(createResultString);
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 搜索文档
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="typeEnum"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public override T SearchFile<T>(HttpDocumentMIME typeEnum, int start, int count, string keyword = null)
        {
            try
            {
                // GetDocTypeString yields only 'all', 'book', 'document', 'zip' or ''. Of the
                // accepted names below, only those four can occur, and an unmapped enum value
                // gives '' and returns default(T) without a request.
                string fileType = GetDocTypeString(typeEnum);

                if (
                    fileType != "all" && fileType != "video" && fileType != "image"
                    && fileType != "audio" && fileType != "document" && fileType != "book"
                    && fileType != "apk" && fileType != "zip" && fileType != "epub"
                    && fileType != "pdf" && fileType != "ppt" && fileType != "excel" && fileType != "txt"
                    && fileType != "clientdocument"
                    )
                {
                    return default(T);
                }
                var track = new HttpSearchFileTrak();
                track.type = fileType;
                track.keyword = keyword;
                track.start = start;
                track.count = count;

                var requestData = Json.JsonConvert.SerializeObject(track);
                var requestUrl = string.Format(AdHttpRequestURLManager.getInstance().requestFileSearchURL, _requestIP);

                // Uses the same parsing and paging shape as the folder listing, so the reply's
                // start gives the next offset and -1 ends it.
                var resultModel = this.RequestDocumentList(requestData, requestUrl, "POST");
                if(resultModel == null)
                {
                    return default(T);
                }

                return (T)Convert.ChangeType(resultModel, typeof(T));
            }
            catch(Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// 文件或文件夹重命名
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public override string RenameFileOrFolder(string sourcePath, string name)
        {
            string retultString = "";
            try
            {
                HttpFileRenameTrack track = new HttpFileRenameTrack();
                // desPath carries the new name and oriPath the current remote path.
                // MoveFileOrFolder reuses this request type with a destination folder instead of a
                // name.
                track.desPath = name;
                track.oriPath = sourcePath;
                string requestData = Json.JsonConvert.SerializeObject(track);
                string requestUrl = string.Format(AdHttpRequestURLManager.getInstance().requestFileReNameURL, _requestIP);
                string importResultString = this.RequestHttpData(requestUrl, 10000, "POST", requestData, true);

                var resultModel = Json.JsonConvert.DeserializeObject<HttpDocumentModel>(importResultString);
                if (resultModel != null)
                {
                    // '0000' marks success whenever the reply parses into a model. Any other
                    // outcome returns an empty string.
                    retultString = "0000";
                }
            }
            catch (Exception)
            {
            }
            return retultString;
        }

        /// <summary>
        /// 移动文件或文件夹
        /// </summary>
        /// <param name="sourcePath">HttpDocumentModel类型</param>
        /// <param name="dicPaht"></param>
        /// <returns></returns>
        public override string MoveFileOrFolder(HttpDocumentModel sourcePath, string dicPaht)
        {
            string retultString = "";
            try
            {
                // A null sourcePath throws when filePath is read. The exception is caught, and an
                // empty string is returned.
                HttpFileRenameTrack track = new HttpFileRenameTrack();
                track.desPath = dicPaht;
                track.oriPath = sourcePath.filePath;
                string requestData = Json.JsonConvert.SerializeObject(track);
                string requestUrl = string.Format(AdHttpRequestURLManager.getInstance().requestFileMoveURL, _requestIP);
                string importResultString = this.RequestHttpData(requestUrl, 10000, "POST", requestData, true);

                var resultModel = Json.JsonConvert.DeserializeObject<HttpDocumentModel>(importResultString);
                if (resultModel != null)
                {
                    retultString = "0000";
                }
            }
            catch (Exception)
            {
            }
            return retultString;
        }

        #region 获取缩略图
        /// <summary>
        /// 获取缩略图
        /// </summary>
        /// <param name="thumb"></param>
        /// <returns></returns>
        public override byte[] GetThumbnailData(object thumb)
        {
            // Returns null when the argument is not a model, has no thumbnailUrl, or the request
            // throws.
            byte[] bytes = null;
            try
            {
                var thumbModel = thumb as HttpDocumentModel;
                if (thumbModel == null || string.IsNullOrEmpty(thumbModel.thumbnailUrl))
                {
                    return bytes;
                }

                // The template takes the IP and the item's thumbnailUrl. The reply body comes back
                // as raw bytes from a 10-second GET.
                string requestUrl = string.Format(AdHttpRequestURLManager.getInstance().requestThumbnailURL, _requestIP, thumbModel.thumbnailUrl);
                bytes = this.RequestHttpByteData(requestUrl, 10000, "Get", "");
            }
            catch (Exception)
            {
                
            }
            return bytes;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 查询文档
        /// </summary>
        /// <param name="requestData"></param>
        /// <param name="url"></param>
        /// <param name="requestMethod"></param>
        /// <returns></returns>
        private HttpDocumentRoot RequestDocumentList(string requestData, string url, string requestMethod)
        {
            // Shared by Query, QueryList and SearchFile, with a 60-second timeout. A reply that
            // fails to parse throws into those callers' catch blocks, which return default.
            string requestResult = this.RequestHttpData(url, 60000, requestMethod, requestData, true);
            return Json.JsonConvert.DeserializeObject<HttpDocumentRoot>(requestResult);
        }

        /// <summary>
        /// 导入文件夹
        /// </summary>
        /// <param name="folderPath"></param>
        private void ImportFolder(string folderPath, string importDirPath)
        {
            //判断文件夹是否存在
            if (!Directory.Exists(folderPath)) return;
            // Starts the recursive upload, using the local folder's own name as the first remote
            // folder under importDirPath.
            DirectoryInfo info = new DirectoryInfo(folderPath);
            if(info != null)
            {
                CreateChildFolder(importDirPath, info.Name, info);
            }
        }

        /// <summary>
        /// 递归建立文件夹，导入文件
        /// </summary>
        public void CreateChildFolder(string importDirPath, string folderName, DirectoryInfo ParentInfo)
        {
            //新建一个文件夹，回传parentId
            var resultModel = CreateFolder(importDirPath, folderName);
            // The remote folder must exist before anything goes into it. If CreateFolder returns
            // null, this folder's whole subtree is skipped: its files and its subfolders alike.
            if (resultModel != null)
            {
                //递归查找文件夹底下的子文件夹，建立新文件夹
                DirectoryInfo[] dirList = ParentInfo.GetDirectories();
                // The child's remote path is plain string joining, so 'A/B' plus 'C' gives
                // 'A/B/C'. It is used as the parent for both subfolders and files.
                string newFolderPath = importDirPath + "/" + folderName;
                foreach (DirectoryInfo info in dirList)
                {
                    // Subfolders are created and filled, recursively, before this folder's own
                    // files are uploaded.
                    CreateChildFolder(newFolderPath, info.Name, info);
                }

                //再查找该文件夹底下的文件列表，将其导入
                FileInfo[] fileList = ParentInfo.GetFiles();
                foreach (FileInfo info in fileList)
                {
                    List<string> importList = new List<string>();
                    importList.Add(info.FullName);
                    // Each file is uploaded in its own ImportFile call, as a batch of one, and the
                    // result of each call is ignored.
                    ImportFile(importList, newFolderPath);
                }
            }
        }

        /// <summary>
        /// 导入文件
        /// </summary>
        /// <param name="importList"></param>
        /// <param name="importDirPath"></param>
        private string ImportFile(List<string> importList, string importDirPath)
        {
            if (importList == null && importList.Count == 0)
            {
                return "";
            }

            //1,创建导入集合
            List<ImportRequestEntity> importList2 = new List<ImportRequestEntity>();

            // Unlike Import, this follows _isSdCard and sends the target folder as parentId
            // instead of a fileType.
            string requestUrl = string.Format(this._isSdCard ? AdHttpRequestURLManager.getInstance().requestSDFileUploadURL
                   : AdHttpRequestURLManager.getInstance().requestFileUploadURL, _requestIP);

            foreach (var item in importList)
            {
                ImportRequestEntity tempImport = new ImportRequestEntity();
                tempImport.requestUrl = requestUrl;
                tempImport.ip = _requestIP;
                tempImport.sourceUrl = item;

                var fileInfo = new FileInfo(item);
                string fileName = fileInfo.Name;
                string fileSize = fileInfo.Length.ToString();

                // Both parentId and fileName go through RequestUrlEncode before being sent, and
                // each file gets its own session id.
                tempImport.attributes.Add("parentId", this.RequestUrlEncode(importDirPath));
                tempImport.attributes.Add("fileName", RequestUrlEncode(fileName));
                tempImport.attributes.Add("sessionId", GenerateSessionIdCode(7));
                tempImport.attributes.Add("size", fileSize);

                importList2.Add(tempImport);
            }

            //2,导入
            return this.ImportHttpData(importList2, 6).ToString();
        }

        /// <summary>
        /// 根据 枚举值获取字符串
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetDocTypeString(HttpDocumentMIME type)
        {
            // Only four enum values map to a type string. All others return an empty string, which
            // SearchFile rejects.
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
        /// 检车是否具有Sd读取权限
        /// </summary>
        /// <returns></returns>
        public bool CheckSDPermission()
        {
            bool result = false;
            try
            {
                // A short 1.5-second GET. The result is true only when the reply parses and
                // reports available. It is false when the reply parses to nothing, reports
                // unavailable, or anything throws.
                string requestUrl = string.Format(AdHttpRequestURLManager.getInstance().requestSDCheckSettingURL, _requestIP);
                var resultModel = Json.JsonConvert.DeserializeObject<HttpRequestPermissionResultTrack>
                    (RequestHttpData(requestUrl, 1500, "GET", "", false));
                if (resultModel != null)
                {
                    if (resultModel.available)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception)
            {

            }
            return result;
        }

        #endregion
    }
}

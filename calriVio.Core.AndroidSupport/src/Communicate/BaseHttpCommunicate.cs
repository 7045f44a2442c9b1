/*
 * Shares the HTTP plumbing for talking to an Android device at _requestIP. Subclasses implement
 * Query, Export, Import, Delete and similar operations, and call the protected helpers here for
 * requests, exports and duplicate filtering. Most requests go through RequestHttpData or
 * RequestHttpByteData, which raise and lower a static counter shared by all instances around the
 * call. A transfer builds a TaskModel that shares this object's AutoResetEvent and skip flag and
 * is parked in _taskWait, so the ThreadControl pause and skip callbacks can suspend or cancel it
 * until its token is cancelled. Progress and per-item results reach callers through the public
 * events raised by the On...Event methods.
 */
using calriVio.AndroidCore.Android.Enum;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Model.RequestModel;
using calriVio.AndroidCore.Android.Utility;
using calriVio.Internet.NetworkToolkit;
using calriVio.Utilities.RegistryOperation;
using calriVio.Utilities.ThreadOperation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace calriVio.Core.AndroidSupport.Communicate
{
    /// <summary>
    /// Derives from ThreadControl so that a running transfer can be paused and skipped through the
    /// OnThreadPaused and OnCurretnThreadSkiped overrides near the end of this class.
    /// </summary>
    public abstract class BaseHttpCommunicate : ThreadControl
    {
        #region 公开事件

        public delegate void TransferProgressHandler(double progress);
        public delegate void SingleTransferItemHandler(string itemName);
        public delegate void SingleTransferItemErrorHandler(string message, string errorCode);
        public delegate void SingleTransferSuccessHandler(bool isSucess, int count, int totalCount);
        public delegate void SingleDeleteADTrackHandler(string id);
        public delegate void DocumentDeleteItemPathHandler(string id);

        #endregion
        /// <summary>
        /// 所有http命令请求计数
        /// </summary>
        static int _httpRequestCount = 0;

        #region 字段
        public event TransferProgressHandler TransferProgressEvent;
        public event SingleTransferItemHandler SingleTransferItemEvent;
        public event SingleTransferItemErrorHandler SingleTransferItemErrorEvent;
        public event SingleTransferSuccessHandler SingleTransferSuccessEvent;
        public event SingleDeleteADTrackHandler SingleDeleteADTrackEvent;
        public event DocumentDeleteItemPathHandler DocumentDeleteItemPathEvent;
        /// <summary>
        /// Raised by OnImportFailedEvent with a caller-chosen integer type and payload; nothing in
        /// this class interprets either value.
        /// </summary>
        public event Action<int, object> ImportFailedEvent;

        /// <summary>
        /// 发送命令的url地址
        /// </summary>
        protected string _requestIP;

        /// <summary>
        /// Read by DeviceIsDisConned and formatted into the device URLs, so changing it redirects
        /// this instance's later requests.
        /// </summary>
        public string RequestIP
        {
            get { return _requestIP; }
            set { _requestIP = value; }
        }

        /// <summary>
        /// 设备序列号
        /// </summary>
        protected string _serialNumber;

        /// <summary>
        /// 去掉重复的Files
        /// </summary>
        protected bool _isDistinct;

        /// <summary>
        /// 是否是安装app的版本号2.1.x，如果为true支持导入APK
        /// </summary>
        protected bool _isOldApp;

        protected ImportAndroidUtils importAndroidUtils;
        #endregion

        #region 属性

        private object _data;

        /// <summary>
        /// 获取或设置Http请求返回值
        /// </summary>
        public object Data
        {
            get { return _data; }
            set { _data = value; }
        }
        #endregion

        #region 方法

        #region constructors
        public BaseHttpCommunicate(string requestIP)
        {
            _requestIP = requestIP;
        }
        #endregion constructors

        public abstract T Query<T>();
        /// <summary>
        /// Subclasses that don't override these virtual operations get default(T), an empty string,
        /// null or no action, so an unsupported call returns quietly instead of throwing.
        /// </summary>
        public virtual T QueryList<T>(string listId, int start, int count)
        {
            return default(T);
        }

        public virtual T SearchFile<T>(HttpDocumentMIME type, int start, int count, string keyword = null)
        {
            return default(T);
        }

        public abstract string Export(string targetPath, object exportObject);
        public virtual string Edit(object editObject)
        {
            return "";
        }
        public abstract string Import(object importObject);
        public abstract string Delete(object deleteObject);

        public abstract bool EraseDevice();
        public abstract void StopQuery();

        public virtual string ImportDocument(object importObject, string importDirPath)
        {
            return "";
        }

        public virtual string ImportDocument(object importObject, string importDirPath, bool isImpotyDevice = false)
        {
            return "";
        }
        public virtual HttpDocumentModel CreateFolder(string sourceFolder, string folderName)
        {
            return null;
        }

        public virtual string RenameFileOrFolder(string sourcePath, string name)
        {
            return "";
        }

        public virtual string MoveFileOrFolder(HttpDocumentModel sourcePath, string dicPaht)
        {
            return "";
        }

        public virtual string Hide(object deleteObject)
        {
            return "";
        }

        public virtual string Show(object deleteObject)
        {
            return "";
        }
        public virtual string DeleteHidePhoto(object deleteObject)
        {
            return "";
        }
        public virtual void EraseBook(object eraseObject)
        {

        }
        public virtual byte[] GetThumbnailData(object thumbnail)
        {
            return null;
        }

        /// <summary>
        /// Arms a one-shot flag: the next FilesDistinct call runs its comparison against the device
        /// and clears the flag again.
        /// </summary>
        public virtual void Distinct()
        {
            _isDistinct = true;
        }
        #endregion

        #region 事件调用方法

        /// <summary>
        /// This is the only raiser that calls ThreadControl.CheckThread before firing; the others
        /// just invoke their handler when one is attached.
        /// </summary>
        public void OnTransferProgressEvent(double progress)
        {
            CheckThread();
            if (TransferProgressEvent != null)
            {
                TransferProgressEvent(progress);
            }
        }

        public void OnSingleTransferItemEvent(string ItemName)
        {
            if (SingleTransferItemEvent != null)
            {
                SingleTransferItemEvent(ItemName);
            }
        }

        public void OnSingleTransferSuccessEvent(bool issucess,int successCount, int totalCount)
        {
            if (SingleTransferSuccessEvent != null)
            {
                SingleTransferSuccessEvent(issucess, successCount, totalCount);
            }
        }

        public void OnSingleDeleteADTrackEvent(string adID)
        {
            if (SingleDeleteADTrackEvent != null)
            {
                SingleDeleteADTrackEvent(adID);
            }
        }

        public void OnImportFailedEvent(int type,object data)
        {
            ImportFailedEvent?.Invoke(type, data);
        }
        #endregion

        #region 对传输方法的控制逻辑
        public bool IsSkip
        {
            get { return _isSkip; }
            set { _isSkip = value; }
        }

        public bool IsSuspend
        {
            get { return _isSuspend; }
            set { _isSuspend = value; }
        }

        /// <summary>
        /// Clears suspension and calls ResetThread before setting IsSkip. ExportHttpData copies
        /// IsSkip into each new TaskModel and clears it on return, and FilesDistinct drops all
        /// remaining files while it is set.
        /// </summary>
        public void SkipCommand()
        {
            IsSuspend = false;
            ResetThread();
            IsSkip = true;
        }

        public void StartCommand()
        {
            IsSuspend = false;
            ResetThread();
        }

        private bool _isSkip = false;
        private bool _isSuspend = false;

        /// <summary>
        /// One wait handle per instance is handed to every TaskModel; each transfer and each resume
        /// resets it to non-signalled first.
        /// </summary>
        public AutoResetEvent autoReset = new AutoResetEvent(false);
        /// <summary>
        /// Holds the transfer currently running, if any. The cancellation callback each transfer
        /// registers sets it back to null, so pause and skip requests made after a cancel reach
        /// nothing.
        /// </summary>
        private TaskModel _taskWait = null;
        /// <summary>
        /// Returns the skip, suspend and distinct flags to false and resets the wait handle; no
        /// running transfer is cancelled here.
        /// </summary>
        public void DisposeAndroidCommunicate()
        {
            IsSuspend = false;
            IsSkip = false;
            _isDistinct = false;
            autoReset.Reset();
        }
        #endregion
        #region 对外开放的工具方法

        /// <summary>
        /// Each call uses a fresh HttpReqNetClientExtend and counts itself in the shared static
        /// request counter from start to finish.
        /// </summary>
        public string RequestHttpData(string url, int timeOut, string requestMethod = "", string requestData = "", bool isRetry = true)
        {
            SetHttpRequestCount(1, true);
            HttpReqNetClientExtend client = new HttpReqNetClientExtend();
            string data = client.RequestHttpData(url, timeOut, requestMethod, requestData);
            SetHttpRequestCount(1, false);

            return data;
        }

        protected byte[] RequestHttpByteData(string url, int timeOut, string requestMethod = "", string requestData = "")
        {
            SetHttpRequestCount(1, true);
            HttpReqNetClientExtend client = new HttpReqNetClientExtend();
            byte[] data = client.RequestHttpByteData(url, timeOut, requestMethod, requestData);
            SetHttpRequestCount(1, false);

            return data;
        }

        protected string RequestUrlEncode(string url)
        {
            if (url == null)
            {
                return null;
            }
            return HttpUtility.UrlEncode(url);
        }

        /// <summary>
        /// Percent-encodes only characters from U+4E00 to U+9FBB, one at a time, and leaves
        /// everything else, spaces and slashes included, as it is. For example, "a/中" becomes
        /// "a/%e4%b8%ad", since HttpUtility.UrlEncode emits lowercase UTF-8 escapes.
        /// </summary>
        protected string CNUrlEncode(string url)
        {
            if (url == null)
            {
                return null;
            }
            string encodeUrl = "";
            string tobeEncodeStr = url;
            for (int i = 0; i < tobeEncodeStr.Length; i++)
            {
                char cnChar = tobeEncodeStr[i];
                //判断是不是汉字
                if (cnChar >= 0x4E00 && cnChar <= 0x9FBB)
                {
                    string cnStr = HttpUtility.UrlEncode(cnChar.ToString());
                    encodeUrl += cnStr;
                }
                else
                {
                    encodeUrl += cnChar;
                }
            }

            return encodeUrl;
        }

        /// <summary>
        /// Returns true when the device manager no longer reports _requestIP as connected, which is
        /// simply the negation of IsConnectedDevice.
        /// </summary>
        protected bool DeviceIsDisConned()
        {
            bool isConned = AndroidDeviceManager.getInstance().IsConnectedDevice(_requestIP);
            if (false == isConned)
            {//已经断开
                return true;
            }
            else
            {//尚未断开 
                return false;
            }
        }

        /// <summary>
        /// Tries three sources in turn, each only when the previous one gave an empty result: the
        /// ApplicationData special folder, then the AppData value under the current user's Shell
        /// Folders registry key, then an AppData folder created inside the Personal folder. If all
        /// three fail the result is an empty string, and callers that combine it with a subfolder
        /// then get a relative path.
        /// </summary>
        public static string GetAPPDATAPath()
        {
            string appDataPath = "";
            try
            {
                appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
            catch (Exception)
            {
                appDataPath = "";
            }
            if (string.IsNullOrEmpty(appDataPath))
            {
                try
                {
                    Register registe = new Register("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders\\", RegDomain.CurrentUser);
                    if (registe.IsSubKeyExist())
                    {
                        appDataPath = registe.ReadRegeditKey("AppData").ToString();
                    }
                }
                catch (Exception)
                {
                    appDataPath = "";
                }
            }
            if (string.IsNullOrEmpty(appDataPath))
            {
                //防止Test设备连接报错 USB连接时，应用setting为空或许获取不到。
                string templatePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (Directory.Exists(templatePath))
                {
                    templatePath = Path.Combine(templatePath, "AppData");
                    if (!Directory.Exists(templatePath))
                    {
                        Directory.CreateDirectory(templatePath);
                    }
                    appDataPath = templatePath;
                }
            }
            return appDataPath;
        }

        /// <summary>
        /// 获取log日志
        /// </summary>
        public void GetLogFile()
        {
            string url = string.Format("Http://{0}/logcat", _requestIP);
            try
            {
                string _response = RequestHttpData(url, 50000, "GET");
                if (!string.IsNullOrEmpty(_response))
                {
                    List<string> result = new List<string>();
                    // Treats the reply as a flat JSON string array: stripping [" and "] and
                    // splitting on "," turns ["/a","/b"] into /a and /b, each then given
                    // ?category=download. Entries containing "message" are dropped.
                    _response = _response.Replace("[\"", "").Replace("\"]", "");
                    if (!string.IsNullOrEmpty(_response))
                    {
                        string[] url_Array = _response.Split(new string[] { "\",\"" }, StringSplitOptions.RemoveEmptyEntries);
                        if (url_Array != null && url_Array.Length > 0)
                        {
                            for (int i = 0; i < url_Array.Length; i++)
                            {
                                if (!url_Array[i].Contains("message"))
                                {
                                    result.Add(url_Array[i] + "?category=download");
                                }
                            }
                        }
                        if (result != null && result.Count > 0)
                        {
                            string appDataDocument = GetAPPDATAPath();
                            string saveAppDataDocument = Path.Combine(appDataDocument, "ErrorLog");
                            if (!Directory.Exists(saveAppDataDocument))
                            {
                                Directory.CreateDirectory(saveAppDataDocument);
                            }
                            foreach (string item in result)
                            {
                                string logURL = item;
                                if (File.Exists(Path.Combine(saveAppDataDocument, "log_system_app.log")))
                                {
                                    int i = 0;
                                    while (File.Exists(Path.Combine(saveAppDataDocument, "log_system_app" + i + ".log")))
                                    {
                                        i++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 下载json中列出的文件并解码其内容
        /// </summary>
        public string GetJsonFile(string fileUrlJson)
        {
            string decodedText = "";
            try
            {
                if (!string.IsNullOrEmpty(fileUrlJson))
                {
                    List<string> result = new List<string>();
                    // Handles only a flat object with string values. {"k":"/x"} loses its braces
                    // to k":"/x, splitting on ":" gives k and /x, and element 0, the first key, is
                    // skipped, which leaves /x?category=download.
                    fileUrlJson = fileUrlJson.Replace("{\"", "").Replace("\"}", "");
                    if (!string.IsNullOrEmpty(fileUrlJson))
                    {
                        string[] url_Array = fileUrlJson.Split(new string[] { "\":\"" }, StringSplitOptions.RemoveEmptyEntries);
                        if (url_Array != null && url_Array.Length > 0)
                        {
                            for (int i = 1; i < url_Array.Length; i++)
                            {
                                result.Add(url_Array[i] + "?category=download");
                            }
                        }
                        if (result != null && result.Count > 0)
                        {
                            string appDataDocument = GetAppDataTempPath();
                            string saveAppDataDocument = Path.Combine(appDataDocument, "ErrorLog");
                            if (!Directory.Exists(saveAppDataDocument))
                            {
                                Directory.CreateDirectory(saveAppDataDocument);
                            }
                            foreach (string item in result)
                            {
                                string logURL = item;

                                using (Stream ms = new MemoryStream())
                                {
                                    try
                                    {
                                        string url = string.Format("Http://{0}{1}", _requestIP, logURL);
                                        HttpReqNetClient _httpReqNetClient = new HttpReqNetClient(url, "GET");
                                        calriVio.Internet.NetworkToolkit.HttpResponse httpResponse = _httpReqNetClient.GetDownloadResponse("");
                                        #region
                                        if (httpResponse != null)
                                        {
                                            using (httpResponse.ResponseStream)
                                            {
                                            // Only OK and PartialContent responses are read; any
                                            // other code leaves decodedText as the previous item
                                            // set it.
                                            if (httpResponse.ResponseCode == "PartialContent" || httpResponse.ResponseCode == "OK")
                                            {
                                                byte[] buffer = new byte[1024 * 1024];
                                                int length = 0;
                                                while ((length = httpResponse.ResponseStream.Read(buffer, 0, buffer.Length)) > 0)
                                                {
                                                    ms.Write(buffer, 0, length);
                                                }
                                                // The memory stream must be rewound before reading,
                                                // or the reader starts at the end and gets nothing.
                                                ms.Seek(0, SeekOrigin.Begin);
                                                StreamReader sw = new StreamReader(ms);
                                                string text = sw.ReadToEnd();
                                                // Each successful item overwrites decodedText, so
                                                // with several URLs only the last one decoded is
                                                // returned.
                                                decodedText = DecodeBase64(Encoding.UTF8, text);
                                                sw.Close();
                                            }
                                            }
                                        }
                                        #endregion
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return decodedText;
        }


        /// <summary>
        /// Returns AppData\Backup, creating it on demand. When GetAPPDATAPath yields an empty
        /// string, that empty string is returned and nothing is created.
        /// </summary>
        public static string GetAppDataTempPath()
        {
            string appDataPath = GetAPPDATAPath();
            if (!string.IsNullOrEmpty(appDataPath))
            {
                appDataPath = Path.Combine(appDataPath, "Backup");
                if (!Directory.Exists(appDataPath))
                {
                    Directory.CreateDirectory(appDataPath);
                }
            }
            return appDataPath;
        }



        /// <summary>
        /// Only GetString is guarded. Input that isn't valid Base64 throws FormatException from
        /// Convert.FromBase64String out to the caller, while the catch returns the raw input
        /// unchanged.
        /// </summary>
        public string DecodeBase64(Encoding encode, string result)
        {
            string decode = "";
            byte[] bytes = Convert.FromBase64String(result);
            try
            {
                decode = encode.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }

        /// <summary>
        /// Unlike GetAppDataTempPath, this combines and creates the folder even when the AppData
        /// path is empty, which yields a relative Temps folder.
        /// </summary>
        public static string GetTempPath()
        {
            string basePath = Path.Combine(GetAPPDATAPath(), "Temps");
            if (!Directory.Exists(basePath))
            {
                Directory.CreateDirectory(basePath);
            }
            return basePath;
        }

        /// <summary>
        /// Returns true when the file never existed or was deleted, and false only if Delete threw.
        /// </summary>
        public static bool TryDeleteFile(string path)
        {
            bool result = true;
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        #endregion

        #region 实现 ThreadControl 的方法

        /// <summary>
        /// Marks the running TaskModel, if there is one, as suspended.
        /// </summary>
        public override void OnThreadPaused()
        {
            if (_taskWait != null)
            {
                _taskWait.IsSuspend = true;
            }
        }

        /// <summary>
        /// A skip copies this object's IsSkip into the task and cancels its token, which also
        /// clears _taskWait through the callback registered at start. Any other notification
        /// resumes the task by clearing its suspension and resetting the shared wait handle.
        /// </summary>
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            if (handle.IsSkip)
            {
                if (_taskWait != null)
                {
                    _taskWait.IsSkip = IsSkip;
                    _taskWait.cts.Cancel();
                }
            }
            else
            {
                if (_taskWait != null)
                {
                    _taskWait.IsSuspend = false;
                    autoReset.Reset();
                }
            }
        }
        #endregion
        /// <summary>
        /// 导出
        /// </summary>
        protected string ExportHttpData(string targetPath, List<ExportRequestEntity> httpExports, int transferType = 0,bool isKeepCreateDate = false)
        {
            SetHttpRequestCount(1, true);
            #region 开始导出
            CancellationTokenSource cts = new CancellationTokenSource();
            DownloadUtil downloadUtil = new DownloadUtil();
            // When a caller sets isGetPath beforehand, each file's save path is copied into
            // exportPath through the event. The flag is cleared after this export, so it covers
            // one call only.
            if (isGetPath)
            {
                downloadUtil.CurrentFileSavePathEvent += DownloadUtil_CurrentFileSavePathEvent;
                exportPath = "";
            }
            TaskModel task = new TaskModel();
            task.cts = cts;
            task.TransferDataType = transferType;
            // The handle is reset before being handed over, so a signal left from an earlier
            // transfer is not seen by this one.
            autoReset.Reset();
            task.AutoReset = autoReset;
            task.IsSkip = IsSkip;
            _taskWait = task;
            CancellationToken ct = cts.Token;
            // The async lambda makes the outer task a Task<Task<string>>. t.Wait only waits until
            // the lambda hands back its inner task, so t.Result.Result is what actually blocks
            // until DownLoadAllList completes and yields its string.
            Task<Task<string>> t = new Task<Task<string>>(async () => {
                return await downloadUtil.DownLoadAllList(httpExports, targetPath,OnSingleTransferSuccessEvent, OnTransferProgressEvent, OnSingleTransferItemEvent, task, isKeepCreateDate);
            }, ct);
            // Cancelling cts, as OnCurretnThreadSkiped does, drops the reference, so later pause
            // or skip calls no longer reach this task.
            ct.Register(() =>
            {
                _taskWait = null;
            });
            t.Start();
            t.Wait();
            string result = t.Result.Result;
            if (isGetPath)
            {
                isGetPath = false;
                downloadUtil.CurrentFileSavePathEvent -= DownloadUtil_CurrentFileSavePathEvent;
            }
            SetHttpRequestCount(1, false);
            // The skip request is consumed here, so the next export starts unskipped.
            IsSkip = false;
            return result;
            #endregion
        }
        public bool isGetPath = false;
        public string exportPath = "";
        private void DownloadUtil_CurrentFileSavePathEvent(string obj)
        {
            exportPath = obj;
        }

        protected string ImportHttpData(List<ImportRequestEntity> importObject, int type = 0)
        {
            SetHttpRequestCount(1, true);
            #region 开始导入
            CancellationTokenSource cts = new CancellationTokenSource();
            UploadFileUtil uploadUtil = new UploadFileUtil();
            TaskModel task = new TaskModel();
            task.TransferDataType = type;
            task.cts = cts;
            autoReset.Reset();
            task.AutoReset = autoReset;
            task.IsSkip = IsSkip;
            CancellationToken ct = cts.Token;
            _taskWait = task;
            ct.Register(() =>
            {
                _taskWait = null;
            });
            #endregion
            SetHttpRequestCount(1, false);
            return "";
        }

        /// <summary>
        /// Sends DELETE to url and reports success only when the JSON reply parses and its result
        /// is exactly "OK"; any exception, a parse failure included, yields false.
        /// </summary>
        protected bool EraseDeviceData(string url)
        {
            bool isEraseSucessful = false;
            try
            {
                HttpEraseDeviceResultTrack track = JsonConvert.DeserializeObject<HttpEraseDeviceResultTrack>(RequestHttpData(url, 50000, "DELETE"));
                if (track != null && track.result == "OK")
                {
                    isEraseSucessful = true;
                }
            }
            catch (Exception)
            {
            }
            return isEraseSucessful;
        }
        /// <summary>
        /// 获取本地特征值对比Android设备信息
        /// 查看是否存在相同设备的文件
        /// 存在则从列表中移除
        /// </summary>
        protected void FilesDistinct(List<string> eventModel, string url)
        {
            // Consumes the flag set by Distinct, so the comparison runs at most once per Distinct
            // call.
            if (!_isDistinct)
            {
                return;
            }
            _isDistinct = false;

            // Fetches up to 10000 device entries in one page; device entries beyond that are not
            // compared.
            HttpPageRequestTrack pageTrack = new HttpPageRequestTrack()
            {
                start = 0,
                count = 10000
            };
            string postJson = JsonConvert.SerializeObject(pageTrack);
            HttpEiGenItemRoot root = JsonConvert.DeserializeObject<HttpEiGenItemRoot>(RequestHttpData(url, 50000, "POST", postJson, false));
            if (root != null && root.list != null)
            {
                List<HttpEiGenTrack> tracks = root.list;
                List<string> distincts = new List<string>();
                FileToHeavyHelper helper = new FileToHeavyHelper();
                foreach (var path in eventModel)
                {
                    FileInfo info = new FileInfo(path);
                    // A local file counts as already on the device when an entry has the same byte
                    // size and an eigenvalue equal to the decimal text of its identification. For
                    // example, a 2048-byte file with identification 123 matches size 2048 and
                    // eigenvalue "123".
                    int idfy = helper.GetFileIdentification(path, 64);
                    HttpEiGenTrack track = tracks.Find(p => info.Length == p.size && idfy.ToString().Equals(p.eigenvalue));
                    if (track != null)
                    {
                        distincts.Add(path);
                    }
                }
                // Matches are removed only after the scan, because changing eventModel inside its
                // own foreach would throw. Each removed file is reported as a successful single
                // transfer.
                foreach (var item in distincts)
                {
                    eventModel.Remove(item);
                    var fileName = HttpTools.GetFileName(item);
                    OnSingleTransferSuccessEvent(true, 1, 1);
                }
                // If a skip was requested, every remaining file is reported as failed and the list
                // is emptied, so the caller transfers nothing.
                if (IsSkip)
                {
                    foreach (var item in eventModel)
                    {
                        OnSingleTransferSuccessEvent(false, 0, 1);
                        var fileName = HttpTools.GetFileName(item);
                    }
                    eventModel.Clear();
                }
            }
        }

        /// <summary>
        /// 设置所有的Http请求计数
        /// </summary>
        /// <param name="cout">计数值</param>
        /// <param name="isAdd">true为增加</param>
        public void SetHttpRequestCount(int cout,bool isAdd)
        {
            // The counter is static, so it totals requests across all instances. It is written to
            // the console only when it climbs above 10 or drops back to 0, for example on the
            // eleventh concurrent request and when the last one ends.
            if (isAdd)
            {
                _httpRequestCount+= cout;
            }
            else
            {
                _httpRequestCount-= cout;
            }
            if (_httpRequestCount > 10 || _httpRequestCount==0)
            {
                Console.WriteLine("_httpRequestCount:" + _httpRequestCount);
            }
        }
        /// <summary>  
        /// 生成随机的sessionid  
        /// </summary>  
        /// <param name="codeCount">验证码的个数</param>  
        public string GenerateSessionIdCode(int codeCount)
        {
            // Each character takes four fresh random bytes masked to a non-negative int: even
            // values give a digit from (num / 2) % 10, and odd values give a capital letter from
            // (num / 2) % 26. For num = 6 that is '3'; for num = 7, 7 / 2 = 3 gives 'D'.
            string _sessionid = string.Empty;

            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < codeCount; i++)
                {
                    char str;
                    random.GetBytes(buffer);
                    int num = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
                    if (num % 2 == 0)
                    {
                        str = (char)('0' + (char)((num / 2) % 10));
                    }
                    else
                    {
                        str = (char)('A' + (char)((num / 2) % 26));
                    }
                    _sessionid += str.ToString();
                }
            }
            return _sessionid;
        }
    }
}

/*
 * Base for the desktop side of a phone link: subclasses supply query, import, export, delete and
 * erase operations, and this class supplies the shared HTTP helpers, the transfer events and the
 * pause, resume and skip control. A transfer started by ExportHttpData publishes its TaskModel in
 * _taskWait and shares autoReset with it. That lets PauseCommand, StartCommand and SkipCommand,
 * called from another thread, reach the running download by setting its flags, signalling the
 * event or cancelling its token. Every request helper raises a static counter, shared by all
 * instances, before the call and lowers it after. Duplicate filtering is armed by Distinct and
 * used up once by FilesDistinct, and the log helpers download files from the phone into folders
 * under the user's application data path.
 */
using calriVio.AndroidCore.Android.Enum;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Model.RequestModel;
using calriVio.AndroidCore.Android.Utility;
using Newtonsoft.Json;
using calriVio.HttpLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace calriVio.AndroidCore.Android.Communicate
{
    /// <summary>
    /// Each instance targets one phone address in _requestIP; the virtual members return empty
    /// defaults (default(T), "", null) until a subclass overrides them.
    /// </summary>
    public abstract class BaseHttpCommunicate
    {
        public delegate void DocumentDeleteItemPathHandler(string id);
        public delegate void SingleDeleteADTrackHandler(string id);
        public delegate void SingleTransferItemErrorHandler(string message, string errorCode);
        public delegate void SingleTransferItemHandler(string itemName);
        /// <summary>
        /// SingleTransferSuccessHandler carries a success flag plus a done/total pair;
        /// FilesDistinct always sends it as 1 of 1 or 0 of 1 per file.
        /// </summary>
        public delegate void SingleTransferSuccessHandler(bool isSucess, int count, int totalCount);
        public delegate void TransferProgressHandler(double progress);

        /// <summary>
        /// Static, so it counts requests in flight across every instance and every device, not per
        /// connection.
        /// </summary>
        private static int _httpRequestCount = 0;
        protected string _requestIP;
        protected string _serialNumber;
        /// <summary>
        /// Set by Distinct and cleared by FilesDistinct on its next call, so one Distinct call
        /// filters exactly one batch.
        /// </summary>
        protected bool _isDistinct = false;
        protected bool _isOldApp = false;
        /// <summary>
        /// The transfer last prepared by ExportHttpData or ImportHttpData; it is null before any
        /// transfer and after its token is cancelled, and then pause and resume only change this
        /// object's own flags.
        /// </summary>
        private TaskModel _taskWait;
        /// <summary>
        /// Handed to each TaskModel as its AutoReset; ResetThread sets it to release a paused
        /// transfer, and each new transfer resets it first so a signal left from earlier does not
        /// carry over.
        /// </summary>
        public AutoResetEvent autoReset = new AutoResetEvent(false);
        private object _data;
        private bool _isSkip = false;
        private bool _isSuspend = false;
        /// <summary>
        /// When true before ExportHttpData, exportPath receives the save paths reported by the
        /// download; ExportHttpData clears the flag afterwards, so it must be set again before
        /// every export.
        /// </summary>
        public bool isGetPath = false;
        public string exportPath = "";
        private int _dey = 0;

        public event TransferProgressHandler TransferProgressEvent;
        public event SingleTransferItemHandler SingleTransferItemEvent;
        public event SingleTransferItemErrorHandler SingleTransferItemErrorEvent;
        public event SingleTransferSuccessHandler SingleTransferSuccessEvent;
        public event SingleDeleteADTrackHandler SingleDeleteADTrackEvent;
        public event DocumentDeleteItemPathHandler DocumentDeleteItemPathEvent;
        public event Action<int, object> ImportFailedEvent;
        
        #region Properties
        public string RequestIP
        {
            set
            {
                _requestIP = value;
            }
            get
            {
                return _requestIP;
            }
        }
        
        public object Data
        {
            set
            {
                _data = value;
            }
            get
            {
                return _data;
            }
        }
        #endregion

        public BaseHttpCommunicate(string requestIP)
        {
            _requestIP = requestIP;
        }

        public abstract T Query<T>();
        /// <summary>
        /// Returns default(T), so a subclass without paging or search support yields null for
        /// reference types.
        /// </summary>
        public virtual T QueryList<T>(string listId, int start, int count)
        {
            return default(T);
        }

        public virtual T SearchFile<T>(HttpDocumentMIME type, int start, int count, string keyword = null)
        {
            return default(T);
        }
        
        /// <summary>
        /// Export, Import and Delete return a result string whose meaning each subclass defines;
        /// the protected ExportHttpData and ImportHttpData below are the shared transfer paths they
        /// can call.
        /// </summary>
        public abstract string Export(string targetPath, object exportObject);

        public abstract string Import(object importObject);

        public abstract string Delete(object deleteObject);

        public abstract void StopQuery();

        public virtual string Edit(object editObject)
        {
            return "";
        }

        public virtual string ImportDocument(object importObject, string importDirPath)
        {
            return "";
        }
        /// <summary>
        /// A call with only two arguments binds to the overload above, because C# prefers the
        /// candidate that needs no omitted optional parameter; both return "" unless overridden.
        /// </summary>
        public virtual string ImportDocument(object importObject, string importDirPath, bool isImpotyDevice = false)
        {
            return "";
        }

        public virtual HttpDocumentModel CreateFolder(string sourceFolder,string folderName)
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



        /// <summary>
        /// Hook for subclasses, told which control command ran: 1 from PauseCommand, 2 from
        /// StartCommand, 3 from SkipCommand; the base does nothing.
        /// </summary>
        public virtual void StopProcessing(int type)
        { }

        /// <summary>
        /// The On... raisers check for subscribers first, so they can be passed as callbacks, as
        /// ExportHttpData does, even when nobody listens.
        /// </summary>
        public void OnTransferProgressEvent(double progress)
        {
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

        public void OnSingleTransferSuccessEvent(bool issucess,int successCount,int totalCount)
        {
            if (SingleTransferSuccessEvent != null)
            {
                SingleTransferSuccessEvent(issucess, successCount,totalCount);
            }
        }

        public void OnSingleDeleteADTrackEvent(string adID)
        {
            if (SingleDeleteADTrackEvent != null)
            {
                SingleDeleteADTrackEvent(adID);
            }
        }

        public void OnImportFailedEvent(int type, object data)
        {
            ImportFailedEvent?.Invoke(type, data);
        }

        public bool IsSkip
        {
            set
            {
                _isSkip = value;
            }
            get
            {
                return _isSkip;
            }
        }

        public bool IsSuspend
        {
            set
            {
                _isSuspend = value;
            }
            get
            {
                return _isSuspend;
            }
        }


        /// <summary>
        /// Runs only when not suspended and a task exists: it copies the cleared flag into the task
        /// and sets autoReset, releasing one thread blocked on it.
        /// </summary>
        private void ResetThread()
        {
            if (!IsSuspend)
            {
                if (autoReset != null && _taskWait != null)
                {
                    _taskWait.IsSuspend = IsSuspend;
                    autoReset.Set();
                }
            }
        }

        /// <summary>
        /// Only copies the pause into the running task; with no task, the pause lives only in
        /// IsSuspend and a later TaskModel does not receive it.
        /// </summary>
        private void CheckSuspendThread()
        {
            if (IsSuspend)
            {
                if (_taskWait != null)
                {
                    _taskWait.IsSuspend = IsSuspend;
                }
            }
        }

        #region Action
        /// <summary>
        /// IsSuspend is set before CheckSuspendThread so that the task receives true.
        /// </summary>
        public void PauseCommand()
        {
            IsSuspend = true;
            CheckSuspendThread();
            StopProcessing(1);
        }

        /// <summary>
        /// Arms duplicate filtering for the next FilesDistinct call only.
        /// </summary>
        public virtual void Distinct()
        {
            _isDistinct = true;
        }

        public virtual void EraseBook(object eraseObject)
        {

        }

        public abstract bool EraseDevice();
        

        /// <summary>
        /// First clears suspension and releases a waiting transfer, then marks the task skipped and
        /// cancels its token. Cancellation also runs the callback registered in ExportHttpData,
        /// which clears _taskWait. IsSkip stays true until ExportHttpData finishes and resets it,
        /// and FilesDistinct reads it to fail the remaining files.
        /// </summary>
        public void SkipCommand()
        {
            IsSuspend = false;
            ResetThread();
            IsSkip = true;
            if (_taskWait != null)
            {
                _taskWait.IsSkip = IsSkip;
                _taskWait.cts.Cancel();
            }
            StopProcessing(3);
        }

        /// <summary>
        /// Resume: clears the pause and signals autoReset when a task is waiting.
        /// </summary>
        public void StartCommand()
        {
            IsSuspend = false;
            ResetThread();
            StopProcessing(2);
        }

        /// <summary>
        /// Returns the control flags and the event to their idle state; _taskWait is left as it is.
        /// </summary>
        public void DisposeAndroidCommunicate()
        {
            IsSuspend = false;
            IsSkip = false;
            _isDistinct = false;
            autoReset.Reset();
        }
        #endregion

        /// <summary>
        /// Wraps one request with the shared counter, +1 before and -1 after, and builds a new
        /// client object for every call.
        /// </summary>
        public string RequestHttpData(string url, int timeOut, string requestMethod = "", string requestData = "", bool isRetry = true)
        {
            SetHttpRequestCount(1, true);

            HttpReqNetClientExtend httpnetClient = new HttpReqNetClientExtend();
            string requestResultData = httpnetClient.RequestHttpData(url, timeOut, requestMethod, requestData);
            SetHttpRequestCount(1, false);
            return requestResultData;
        }

        /// <summary>
        /// Counts the request the same way as RequestHttpData, but returns the response body as
        /// bytes.
        /// </summary>
        protected byte[] RequestHttpByteData(string url, int timeOut, string requestMethod = "", string requestData = "")
        {
            SetHttpRequestCount(1, true);
            HttpReqNetClientExtend httpnetClient = new HttpReqNetClientExtend();
            byte[] requestResultData = httpnetClient.RequestHttpByteData(url, timeOut, requestMethod, requestData);
            SetHttpRequestCount(1, false);
            return requestResultData;
        }

        public virtual byte[] GetThumbnailData(object thumbnail)
        {
            return null;
        }

        /// <summary>
        /// Runs a blocking download of httpExports into targetPath. The TaskModel is published in
        /// _taskWait with autoReset and the current IsSkip, so pause, resume and skip reach it
        /// while this thread waits. The async delegate makes the task a
        /// Task&lt;Task&lt;string&gt;&gt;: Wait on the outer task only lasts until the delegate
        /// hands back its inner task, so the string comes from the inner Result, which blocks until
        /// DownLoadAllList finishes.
        /// </summary>
        protected string ExportHttpData(string targetPath, List<ExportRequestEntity> httpExports, int transferType, bool isKeepCreateDate = false)
        {
            SetHttpRequestCount(1, true);
            CancellationTokenSource cts = new CancellationTokenSource();

            DownloadUtil downloadUtil = new DownloadUtil();
            if (isGetPath)
            {
                downloadUtil.CurrentFileSavePathEvent += DownloadUtil_CurrentFileSavePathEvent;
                exportPath = "";
            }
            TaskModel task = new TaskModel();
            task.cts = cts;
            task.TransferDataType = transferType;
            // Cleared before it is shared so that a Set left from an earlier resume cannot release
            // this transfer.
            autoReset.Reset();
            task.AutoReset = autoReset;
            task.IsSkip = IsSkip;
            _taskWait = task;
            CancellationToken t = cts.Token;
            Task<Task<string>> taskPro = new Task<Task<string>>(async delegate
            {
                return await downloadUtil.DownLoadAllList(httpExports,
                                                           targetPath,
                                                           OnSingleTransferSuccessEvent,
                                                           OnTransferProgressEvent,
                                                           OnSingleTransferItemEvent,
                                                           task, isKeepCreateDate);
            }, t);
            // When SkipCommand cancels the token, this drops the reference, so later control
            // commands no longer touch the cancelled task.
            t.Register(delegate
            {
                _taskWait = null;
            });
            taskPro.Start();
            taskPro.Wait();
            string value = taskPro.Result.Result;
            if (isGetPath)
            {
                isGetPath = false;
                downloadUtil.CurrentFileSavePathEvent -= DownloadUtil_CurrentFileSavePathEvent;
            }
            SetHttpRequestCount(1, false);
            // A skip applies to one export only; later transfers start unskipped.
            IsSkip = false;
            return value;
        }

        /// <summary>
        /// Keeps only the latest path, so after a multi-file export exportPath names the last file
        /// reported.
        /// </summary>
        private void DownloadUtil_CurrentFileSavePathEvent(string obj)
        {
            exportPath = obj;
        }

        /// <summary>
        /// Prepares a TaskModel the same way as ExportHttpData and publishes it in _taskWait, then
        /// returns an empty string; the counter goes up and back down within the call.
        /// </summary>
        protected string ImportHttpData(List<ImportRequestEntity> importObject, int type)
        {
            SetHttpRequestCount(1, true);
            CancellationTokenSource cts = new CancellationTokenSource();
            UploadFileUtil upload = new UploadFileUtil();
            TaskModel task = new TaskModel();
            task.TransferDataType = type;
            task.cts = cts;
            autoReset.Reset();
            task.AutoReset = autoReset;
            task.IsSkip = IsSkip;
            CancellationToken t = cts.Token;
            _taskWait = task;
            t.Register(delegate
            {
                _taskWait = null;
            });
            SetHttpRequestCount(1, false);
            return "";
        }

        /// <summary>
        /// Sends DELETE to url and returns true only when the JSON reply parses and its result is
        /// "OK". A null reply, any other result, or any exception, including a failed request or
        /// bad JSON, gives false.
        /// </summary>
        protected bool EraseDeviceData(string url)
        {
            bool isSuceess = false;
            try
            {
                HttpEraseDeviceResultTrack eraseTransdata = JsonConvert.DeserializeObject<HttpEraseDeviceResultTrack>(RequestHttpData(url, 50000, "DELETE", "", true));
                if (eraseTransdata != null && eraseTransdata.result == "OK")
                {
                    isSuceess = true;
                }
            }
            catch(Exception)
            {

            }
            return isSuceess;
        }

        /// <summary>
        /// Removes from eventModel the local files the phone already holds, and only when Distinct
        /// was called. A local file counts as a duplicate when its length equals an entry's size
        /// and GetFileIdentification(path, 64), as text, equals that entry's eigenvalue. Example:
        /// three paths, one of which matches, give one success event (1 of 1) and leave two paths.
        /// </summary>
        protected void FilesDistinct(List<string> eventModel, string url)
        {
            ///去重
            if (!_isDistinct)
            {
                return;
            }
            // Cleared before the request, so the next batch is not filtered unless Distinct is
            // called again, even if this request throws.
            _isDistinct = false;
            HttpPageRequestTrack page = new HttpPageRequestTrack();
            // Only one page is requested, so device files beyond the first 10000 entries are never
            // compared.
            page.start = 0;
            page.count = 10000;
            string requestData = JsonConvert.SerializeObject(page);
            // POST with retry off; a null reply or a reply without a list skips filtering and
            // leaves eventModel untouched.
            HttpEiGenItemRoot transdata = JsonConvert.DeserializeObject<HttpEiGenItemRoot>(RequestHttpData(url, 50000, "POST", requestData, false));
            if (transdata != null && transdata.list != null)
            {
                List<HttpEiGenTrack> deviceFileListGen = transdata.list;
                // Matches are collected first and removed after the loop, because removing from
                // eventModel while enumerating it would throw.
                List<string> tempPathList = new List<string>();
                FileToHeavyHelper fileToHeavyHelper = new FileToHeavyHelper();

                foreach (string s in eventModel)
                {
                    FileInfo fileInfo = new FileInfo(s);
                    int idfy = fileToHeavyHelper.GetFileIdentification(s, 64);


                    if (deviceFileListGen.Find((p) =>
                    {
                        return fileInfo.Length == p.size && idfy.ToString().Equals(p.eigenvalue);
                    }) != null)
                    {
                        tempPathList.Add(s);
                    }
                }

                // Each removed duplicate is reported as a finished transfer, so the caller's
                // success count still covers it.
                foreach (string path in tempPathList)
                {
                    eventModel.Remove(path);
                    string fileName = HttpTools.GetFileName(path);
                    OnSingleTransferSuccessEvent(true, 1, 1);
                }
                // With skip set, every remaining file is reported as failed (0 of 1) and the list
                // is emptied, so the caller has nothing left to upload.
                if (IsSkip)
                {
                    foreach (string path in eventModel)
                    {
                        OnSingleTransferSuccessEvent(false, 0, 1);
                        string fileName = HttpTools.GetFileName(path);
                    }
                    eventModel.Clear();
                }

            }
        }

        /// <summary>
        /// Adds or subtracts cout and writes the counter to the console when it exceeds 10 or
        /// returns to 0; for example, one request moves it to 1 and then to 0, and only the 0 is
        /// logged.
        /// </summary>
        public void SetHttpRequestCount(int cout, bool isAdd)
        {
            if (isAdd)
            {
                _httpRequestCount += cout;
            }
            else
            {
                _httpRequestCount -= cout;
            }
            if (_httpRequestCount > 10 || _httpRequestCount == 0)
            {
                Console.WriteLine("_httpRequestCount:" + _httpRequestCount);
            }
        }

        /// <summary>
        /// Builds codeCount characters, each from a fresh four bytes of a cryptographic random
        /// generator; a codeCount of 0 or less gives an empty string.
        /// </summary>
        public string GenerateSessionIdCode(int codeCount)
        {
            string _strCode = string.Empty;
            _dey++;
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < codeCount; i++)
                {
                    char _char;
                    rng.GetBytes(buffer);
                    // Masking with int.MaxValue clears the sign bit, so r is never negative and
                    // both remainders below stay in range.
                    int r = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
                    // The parity of r chooses between a decimal digit from (r / 2) % 10 and an
                    // uppercase letter from (r / 2) % 26.
                    if (r % 2 == 0)
                        _char = (char)('0' + (char)((r / 2) % 10));
                    else
                        _char = (char)('A' + (char)((r / 2) % 26));
                    _strCode += _char;
                }
            }
            return _strCode;
        }

        /// <summary>
        /// HttpUtility.UrlEncode escapes '/' and ':' too and turns spaces into '+', so this suits a
        /// single path or query segment rather than a whole URL; null stays null.
        /// </summary>
        protected string RequestUrlEncode(string url)
        {
            if (url == null)
                return null;
            return HttpUtility.UrlEncode(url);
        }

        /// <summary>
        /// Percent-encodes only characters in U+4E00..U+9FBB, the CJK unified ideograph range, as
        /// UTF-8, and copies every other character unchanged; for example, "/a中" becomes
        /// "/a%e4%b8%ad". Null stays null.
        /// </summary>
        protected string CNUrlEncode(string url)
        {
            if (url == null)
                return null;
            string newUrl = "";
            string chart = url;
            for (int i = 0; i < chart.Length; i++)
            {
                char c = chart[i];
                if (c >= 0x4e00 && c <= 0x9fbb)
                {
                    string unicode = HttpUtility.UrlEncode(c.ToString());
                    newUrl += unicode;
                }
                else
                {
                    newUrl += c.ToString();
                }
            }
            return newUrl;
        }

        /// <summary>
        /// True when the device manager singleton no longer reports this instance's IP as
        /// connected.
        /// </summary>
        protected bool DeviceIsDisConned()
        {
            return !AndroidDeviceManager.getInstance().IsConnectedDevice(_requestIP);
        }

        #region 获取日志
        /// <summary>
        /// Finds a per-user base folder through three fallbacks: the ApplicationData special
        /// folder, then the AppData value under the current user's Shell Folders registry key, then
        /// an AppData folder created under Personal. Returns "" when all three fail, and callers
        /// that combine folder names with it then get paths relative to the working directory.
        /// </summary>
        public static string GetAPPDATAPath()
        {
            string appdataPath = "";
            try
            {
                appdataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
            catch (Exception)
            {
                appdataPath = "";
            }
            if (String.IsNullOrEmpty(appdataPath))
            {
                try
                {
                    Register r = new Register(@"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders\", RegDomain.CurrentUser);
                    if (r.IsSubKeyExist())
                    {
                        appdataPath = r.ReadRegeditKey("AppData").ToString();
                    }
                }
                catch (Exception)
                {
                    appdataPath = "";
                }

            }
            if (String.IsNullOrEmpty(appdataPath))
            {
                string packagePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (Directory.Exists(packagePath))
                {
                    packagePath = Path.Combine(packagePath, "AppData");
                    if (!Directory.Exists(packagePath))
                    {
                        Directory.CreateDirectory(packagePath);
                    }
                    appdataPath = packagePath;
                }
            }
            return appdataPath;
        }

        /// <summary>
        /// Asks the phone for its log file list at /logcat and reads the reply as a JSON string
        /// array without a parser. The brackets and outer quotes are stripped and the rest is split
        /// on "," between quotes, so ["/l/a","/l/b"] gives /l/a and /l/b.
        /// </summary>
        public void GetLogFile()
        {
            string tempFileUrl = $"Http://{_requestIP}/logcat";
            // Any failure, including an unreachable phone, ends the method quietly.
            try
            {
                string val = RequestHttpData(tempFileUrl, 50000, "GET", "", true);
                if (!string.IsNullOrEmpty(val))
                {

                    List<string> pathList = new List<string>();
                    val = val.Replace("[\"", "").Replace("\"]", "");
                    if (!string.IsNullOrEmpty(val))
                    {
                        var valarr = val.Split(new string[] { "\",\"" }, StringSplitOptions.RemoveEmptyEntries);
                        if (valarr != null && valarr.Length > 0)
                        {

                            for (int i = 0; i < valarr.Length; i++)
                            {
                                if (!valarr.Contains("message"))
                                {
                                    // Each entry gets ?category=download appended before use.
                                    pathList.Add(valarr[i] + "?category=download");
                                }
                            }
                        }
                        if (pathList != null && pathList.Count > 0)
                        {
                            // The log folder is ErrorLog directly under the application data path,
                            // created if it is missing.
                            var tempCurPath = GetAPPDATAPath();
                            tempCurPath = Path.Combine(tempCurPath, "ErrorLog");
                            if (!Directory.Exists(tempCurPath))
                            {
                                Directory.CreateDirectory(tempCurPath);
                            }
                            foreach (var item in pathList)
                            {
                                if (File.Exists(Path.Combine(tempCurPath, "log_system_app.log")))
                                {
                                    int index = 0;
                                    while (File.Exists(Path.Combine(tempCurPath, "log_system_app" + index + ".log")))
                                    {
                                        index += 1;
                                    }
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                ; 
            }
        }

        /// <summary>
        /// Takes JSON object text such as {"file":"/l/x.log"}, strips the braces and their quotes,
        /// splits on ":" and drops the first piece, the key, which leaves the path /l/x.log. Each
        /// path is downloaded from the phone, buffered in memory, read as text and Base64-decoded.
        /// The result is the decoded text of the last file that succeeded, or "" if none did.
        /// </summary>
        public string GetJsonFile(string fileUrlJson)
        {
            string val = "";
            try
            {
                if (!string.IsNullOrEmpty(fileUrlJson))
                {
                    List<string> pathList = new List<string>();
                    fileUrlJson = fileUrlJson.Replace("{\"", "").Replace("\"}", "");
                    if (!string.IsNullOrEmpty(fileUrlJson))
                    {
                        var valarr = fileUrlJson.Split(new string[] { "\":\"" }, StringSplitOptions.RemoveEmptyEntries);
                        if (valarr != null && valarr.Length > 0)
                        {

                            for (int i = 1; i < valarr.Length; i++)
                            {
                                pathList.Add(valarr[i] + "?category=download");
                            }
                        }
                        if (pathList != null && pathList.Count > 0)
                        {
                            // Unlike GetLogFile, this uses Backup\ErrorLog through
                            // GetAppDataTempPath; the folder is created, but the content is
                            // returned rather than saved.
                            var tempCurPath = GetAppDataTempPath();
                            tempCurPath = Path.Combine(tempCurPath, "ErrorLog");
                            if (!Directory.Exists(tempCurPath))
                            {
                                Directory.CreateDirectory(tempCurPath);
                            }
                            foreach (var item in pathList)
                            {
                                using (Stream responseStream = new MemoryStream())
                                {
                                    // A failure on one file is swallowed and the loop moves on to
                                    // the next path.
                                    try
                                    {
                                        string tempFileUrlTemp = $"Http://{_requestIP}{item}";
                                       
                                        // A new client is made for each file; only OK and
                                        // PartialContent responses are read, and anything else
                                        // leaves val unchanged.
                                        HttpReqNetClient requestData = new HttpReqNetClient(tempFileUrlTemp, "GET");
                                        HttpResponse httpResp = requestData.GetDownloadResponse("");
                                        if (httpResp != null)
                                        {
                                            if (httpResp.ResponseCode == "PartialContent" || httpResp.ResponseCode == "OK")
                                            {
                                                // Copies in 1 MiB chunks until Read returns 0, then
                                                // rewinds so the reader starts at the beginning of
                                                // the buffered body.
                                                byte[] buff = new byte[1024 * 1024];
                                                int end = 0;
                                                //write to mem stream
                                                while ((end = httpResp.ResponseStream.Read(buff, 0, buff.Length)) > 0)
                                                {
                                                    responseStream.Write(buff, 0, end);
                                                }
                                                
                                                responseStream.Seek(0, SeekOrigin.Begin);
                                                StreamReader sr = new StreamReader(responseStream);
                                                string result = sr.ReadToEnd(); //返回客户端发来的数据
                                                val = DecodeBase64(System.Text.Encoding.UTF8, result);
                                                sr.Close();
                                            }
                                        }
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
            return val;
        }

        /// <summary>
        /// A Backup folder under GetAPPDATAPath, created on demand; returns "" rather than a
        /// relative folder when no base path was found.
        /// </summary>
        public static string GetAppDataTempPath()
        {
            string temp = "";
            string packagePath = GetAPPDATAPath();
            if (!string.IsNullOrEmpty(packagePath))
            {
                packagePath = Path.Combine(packagePath, "Backup");
                if (!Directory.Exists(packagePath))
                {
                    Directory.CreateDirectory(packagePath);
                }
                temp = packagePath;
            }
            return temp;
        }

        /// <summary>
        /// Convert.FromBase64String runs outside the try, so invalid Base64 throws FormatException
        /// to the caller; only a failure in encode.GetString falls back to returning the input
        /// unchanged.
        /// </summary>
        public string DecodeBase64(System.Text.Encoding encode, string result)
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
        #endregion

        #region 一些处理
        /// <summary>
        /// 获取临时文件夹
        /// </summary>
        /// <returns></returns>
        public static string GetTempPath()
        {
            // A Temps folder under GetAPPDATAPath, created if absent; with an empty base it
            // becomes a relative Temps folder.
            string tempCurPath = Path.Combine(GetAPPDATAPath(), "Temps");
            if (!Directory.Exists(tempCurPath))
            {
                Directory.CreateDirectory(tempCurPath);
            }
            return tempCurPath;
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool TryDeleteFile(string path)
        {
            // A missing file counts as success; only an exception from the check or the delete,
            // such as a locked file or denied access, returns false.
            bool result = true;
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        #endregion
    }
}

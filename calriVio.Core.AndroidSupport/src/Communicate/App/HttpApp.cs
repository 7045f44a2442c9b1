/*
 * Talks to an app on an Android device over HTTP to list, export, import, delete and install apks.
 * Each operation builds a URL from AdHttpRequestURLManager with the device IP in _requestIP and
 * sends it through base class helpers, often with a JSON body. It then reports per-item outcomes
 * through base class events. InstallApk keeps its uploader in importAndroidUtils, so
 * OnThreadPaused and OnCurretnThreadSkiped can pause or skip the running upload. Most methods
 * catch and trace exceptions and return an empty or default result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web;
using calriVio.AndroidCore.Android.Model;
using Newtonsoft.Json;
using calriVio.AndroidCore.Android.Utility;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadOperation;
using calriVio.Internet.NetworkToolkit;

namespace calriVio.Core.AndroidSupport.Communicate.App
{
    public class HttpApp : BaseHttpCommunicate
    {
        public HttpApp(string requestIP)
            : base(requestIP)
        {
        }

        /// <summary>
        /// 删除ap
        /// </summary>
        public override string Delete(object deleteObject)
        {
            // Expects a List<string> of package names; any other type counts as empty and gives
            // "-1".
            List<string> delTrackList = deleteObject as List<string>;
            string strResult = "-1";
            try
            {
                if (delTrackList == null || delTrackList.Count == 0)
                {
                    Trace.TraceInformation(string.Format("HttpApk Delete deleteData is NULL"));
                    return strResult;
                }
                int nResNo = 0;
                // Sends one POST per package, each with a 10 second timeout, so a long list makes
                // many requests in turn.
                foreach (string nTrackInfo in delTrackList)
                {
                    HttpDeleteApkTrack delApkTrack = new HttpDeleteApkTrack();
                    delApkTrack.packageName = nTrackInfo;
                    string strJson = JsonConvert.SerializeObject(delApkTrack);
                    Trace.TraceInformation(string.Format("HttpApk Delete:{0}", nTrackInfo));
                    string url = string.Format(AdHttpRequestURLManager.getInstance().requestApkDelURL, _requestIP);
                    HttpDeleteApkResultTrack resDeleApkTrack = null;
                    try
                    {
                        resDeleApkTrack = JsonConvert.DeserializeObject<HttpDeleteApkResultTrack>(RequestHttpData(url, 10000, "POST", strJson));
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError(string.Format("HttpApk Delete Exception{0}", ex.StackTrace));
                    }
                    // A null or unreadable reply leaves strResult at "-1" for this package.
                    strResult = "-1";
                    if (resDeleApkTrack != null)
                    {
                        strResult = resDeleApkTrack.result;
                    }
                    // The check ignores case, so "OK" and "ok" both count. Each package raises one
                    // success or failure event with a total of 1.
                    if (strResult.ToLower().Equals("ok"))
                    {
                        nResNo++;
                        OnSingleDeleteADTrackEvent(delApkTrack.packageName);
                        OnSingleTransferSuccessEvent(true, 1, 1);
                    }
                    else
                    {
                        OnSingleTransferSuccessEvent(false, 0, 1);
                    }
                }
                // Example: three packages with two "ok" replies return "2".
                Trace.TraceInformation(string.Format("HttpApk Delete Result:{0}", nResNo));
                // Returned after the loop finishes; a reply that cannot be read counts as a failure
                // for its package and the loop goes on.
                strResult = nResNo.ToString();
            }
            catch (Exception e)
            {
                Trace.TraceError(string.Format("HttpApk Delete Exception{0}", e.StackTrace));
            }
            return strResult;
        }

        public override bool EraseDevice()
        {
            // Erasing the device is not offered here; callers get NotSupportedException.
            throw new NotSupportedException();
        }

        public override string Export(string targetPath, object exportObject)
        {
            try
            {
                List<HttpAppModel> exportFiles = null;
                // Accepts either a list or a single model, and a single model is wrapped in a
                // one-item list.
                if (exportObject is List<HttpAppModel>)
                {
                    exportFiles = exportObject as List<HttpAppModel>;
                }
                else if (exportObject is HttpAppModel)
                {
                    HttpAppModel app = exportObject as HttpAppModel;
                    if (app != null)
                    {
                        exportFiles = new List<HttpAppModel>();
                        exportFiles.Add(app);
                    }
                }
                if (exportFiles == null || exportFiles.Count == 0)
                {
                    Trace.TraceInformation(string.Format("Export HttpApkModel Failed:importFiles is NULL"));
                    return "";
                }

                List<ExportRequestEntity> exportRequests = new List<ExportRequestEntity>();
                foreach (HttpAppModel model in exportFiles)
                {
                    ExportRequestEntity downloadRequestEntity = new ExportRequestEntity();
                    // The saved name is the app name plus ".apk", e.g. appname "Notes" gives
                    // Notes.apk.
                    downloadRequestEntity.fileName = model.appname + ".apk";
                    downloadRequestEntity.fileSize = model.size;
                    string url = string.Format(AdHttpRequestURLManager.getInstance().requestDownloadURL, _requestIP, model.downloadUrl);
                    downloadRequestEntity.requestUrl = url;
                    downloadRequestEntity.ip = _requestIP;
                    // A model's own SavePath takes priority over targetPath.
                    downloadRequestEntity.exportUrl = model.SavePath ?? targetPath;
                    exportRequests.Add(downloadRequestEntity);
                }

                // This method itself returns "" only when the list is empty or an exception is
                // caught; any other result comes from ExportHttpData.
                return ExportHttpData(targetPath, exportRequests);
            }
            catch (Exception e)
            {
                Trace.TraceError(string.Format("Export HttpApkModel Exception:{0} ", e.StackTrace));
            }
            return "";
        }

        public override string Import(object importObject)
        {
            string strResult = "";
            try
            {
                List<string> impFileList = importObject as List<string>;
                if (impFileList == null || impFileList.Count == 0)
                {
                    Trace.TraceInformation(string.Format("HttpApp importList Is NULL"));
                    return strResult;
                }
                List<ImportRequestEntity> fileList = new List<ImportRequestEntity>();
                foreach (string filePath in impFileList)
                {
                    ImportRequestEntity uploadRequestEntity = new ImportRequestEntity();
                    uploadRequestEntity.sourceUrl = filePath;
                    // FileInfo.Length throws for a missing file, so one bad path ends the whole
                    // import with "".
                    System.IO.FileInfo fInfo = new System.IO.FileInfo(filePath);
                    uploadRequestEntity.requestUrl = string.Format(AdHttpRequestURLManager.getInstance().requestApkUploadURL,_requestIP);
                    uploadRequestEntity.ip = _requestIP;
                    uploadRequestEntity.attributes.Add("size", fInfo.Length.ToString());
                    // Each file's size, URL-encoded name and a code from GenerateSessionIdCode(7)
                    // travel as request attributes.
                    uploadRequestEntity.attributes.Add("fileName", RequestUrlEncode(fInfo.Name));
                    uploadRequestEntity.attributes.Add("sessionId", GenerateSessionIdCode(7));
                    fileList.Add(uploadRequestEntity);
                }
                Trace.TraceInformation(string.Format("HttpApp Start Import"));
                return ImportHttpData(fileList);
            }
            catch (Exception e)
            {
                Trace.TraceError(string.Format("HttpApp Import Exception{0}", e.StackTrace));
            }
            return strResult;
        }

        public override T Query<T>()
        {
            List<HttpAppModel> appList = new List<HttpAppModel>();
            int start = 0;
            // Requests pages of 200; the start value in each reply gives the next offset, and -1
            // ends the loop.
            int count = 200;
            HttpAppRoot appInfo = null;
            do
            {
                // Example: if the first reply carries 200 apps and start 200, the next request
                // asks from 200; a reply with start -1 adds its apps and then stops the loop.
                appInfo = QueryList<HttpAppRoot>(null, start, count);
                if (appInfo == null || appInfo.list == null)
                {
                    // A failed page ends paging, and the apps gathered so far are still returned.
                    break;
                }
                start = appInfo.start;
                appInfo.list.ForEach(p =>
                                         {
                                             appList.Add(p);
                                         });
            } while (appInfo.start != -1);
            Trace.TraceInformation(string.Format("HttpApk requestData:{0}", appList.Count));
            // Convert.ChangeType returns a non-convertible value only when T is exactly its type,
            // so T must be List<HttpAppModel> or an InvalidCastException is thrown.
            return (T)Convert.ChangeType(appList, typeof(T));
        }

        public override T QueryList<T>(string listId, int start, int count)
        {
            string strResult = "";
            try
            {
                string strJson = JsonConvert.SerializeObject(new HttpRequestApkTrack()
                {
                    start = start,
                    count = count
                });
                Trace.TraceInformation(string.Format("HttpApk requestData:{0}", strJson));
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestApkListURL, _requestIP);
                // Sends {start, count} as JSON with a 10 second timeout; a null reply gives
                // default(T).
                strResult = RequestHttpData(url, 10000, "POST", strJson);
                if (strResult == null)
                {
                    return default(T);
                }
                var rParentEntity = JsonConvert.DeserializeObject<HttpAppRoot>(strResult);
                if (rParentEntity==null)
                {
                    return default(T);
                }
                // T must be HttpAppRoot here; any other type makes ChangeType throw, which is
                // caught and gives default(T).
                return (T)Convert.ChangeType(rParentEntity, typeof(T));
            }
            catch (Exception e)
            {
                Trace.TraceError(string.Format("HttpDocument requestData:{0}", e.StackTrace));
            }
            return default(T);
        }

        public override void StopQuery()
        {
            
        }

        /// <summary>
        /// 拖取图片数据
        /// </summary>
        /// <param name="thumb">required thumb data</param>
        public override byte[] GetThumbnailData(object thumb)
        {
            byte[] thumbData = null;
            try
            {
                HttpAppModel inModel = thumb as HttpAppModel;
                if (inModel==null)
                {
                    return thumbData;
                }
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestThumbnailURL, _requestIP,inModel.thumbnailUrl);
                // A GET with a 10 second timeout; the bytes are also stored on the model, so
                // callers holding the model see them.
                thumbData = RequestHttpByteData(url, 10000, "Get", "");
                inModel.bytes = thumbData;
            } catch (Exception ex)
            {
                Trace.TraceError("GetThumbnailData APK exception:" + ex.Message);
            }

            return thumbData;
        }

        #region 安装

        public string InstallApk(string apkUrl, Action<string, double> uploadEvent, string relativePath = null,
                                 bool isActInstall = true)
        {
            try
            {
                // Stored in the field rather than a local so that pause and skip requests reach
                // this upload.
                importAndroidUtils = new ImportAndroidUtils();


                string sendUrl = string.Format(AdHttpRequestURLManager.getInstance().requestRestoreFileURL, _requestIP);

                var apkStream = File.OpenRead(apkUrl);
                // The handler attaches only to the new uploader, so handlers from earlier installs
                // do not fire for this one.
                importAndroidUtils.UploadSizeEvent += uploadEvent;
                HeaderEntity targetEntity = new HeaderEntity(HeaderEntity.Install, isActInstall ? "true" : "false");
                // The device receives the URL-encoded relative path when one is given, else the
                // URL-encoded full local path. Each upload gets a new GUID and a 30 second
                // timeout, and the Install header carries isActInstall as "true" or "false".
                bool res = importAndroidUtils.UploadFile(sendUrl, apkStream,
                                                         string.IsNullOrEmpty(relativePath)
                                                             ? HttpUtility.UrlEncode(apkUrl)
                                                             : HttpUtility.UrlEncode(relativePath), false, Guid.NewGuid().ToString("N"),
                                                         30000, targetEntity);
                // Raised with the upload's outcome.
                OnSingleTransferSuccessEvent(res, res ? 1 : 0, 1);
                // "" means success, "Failed" means the upload returned false, and any other text
                // is an exception message.
                return res ? "" : "Failed" ;
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("InstallApk Exception{0}", ex.StackTrace));
                return ex.Message;
            }
        }

        /// <summary>
        /// 发送批量安装通知
        /// </summary>
        public bool NotifyBatchInstall(string relativePath)
        {
            try 
            {
                ImportAndroidUtils importAndroidUtils = new ImportAndroidUtils();
                
                // The relative path is URL-encoded into the request URL.
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestInstallApkURL, _requestIP, HttpUtility.UrlEncode( relativePath));

                HttpReqNetClientExtend requestHttpClient = new HttpReqNetClientExtend();
                requestHttpClient.RequestHttpData(url, 10000, "GET",
                                                         null);
                // true only means no exception was thrown; the reply is not inspected.
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("InstallApk Exception" + ex.StackTrace);
                // The failure is recorded as an App transfer failure before false is returned.
                ResultDataManager.Instance.Record(TransmissionType.App, EnumTransferResult.Failure, "", "App 安装通知失败");
            }

            return false ;
        }
        #endregion

        public override void OnThreadPaused()
        {
            // Base handling runs first, then the current upload, if there is one, is paused.
            base.OnThreadPaused();
            if (importAndroidUtils != null)
            {
                importAndroidUtils.PauseThread();
            }
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            base.OnCurretnThreadSkiped(handle);
            // Only a handle marked as skipped reaches the uploader, and the predicate passed to it
            // always returns true.
            if (handle.IsSkip)
            {
                if (importAndroidUtils != null)
                    importAndroidUtils.SkipThread(() => true);
            }
        }
    }
}

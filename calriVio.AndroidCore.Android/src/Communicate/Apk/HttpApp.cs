/*
 * Drives app management on the phone over HTTP. Each operation fills a URL template from the
 * shared URL manager with the phone's IP, sends JSON or files through request helpers inherited
 * from BaseHttpCommunicate, and turns the reply into a string, byte array or typed object. Query
 * pages through QueryList until the phone reports no further start index, and the resulting models
 * feed Export and GetThumbnailData, which read their download and icon paths. Delete and
 * InstallApk raise the base class's per-item transfer events. Every operation except Query catches
 * all exceptions and returns an empty or default result instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using calriVio.HttpLib;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Utility;
using Newtonsoft.Json;

namespace calriVio.AndroidCore.Android.Communicate.Apk
{
    public class HttpApp: BaseHttpCommunicate
    {
        /// <summary>
        /// 创建HttpApp对象
        /// </summary>
        /// <param name="requestIP">请求IP</param>
        public HttpApp(string requestIP) : base(requestIP)
        {
        }

        /// <summary>
        /// Expects a List&lt;string&gt; of package names and posts one delete request per name,
        /// each with a 10-second timeout. Returns "-1" when the list is missing or empty; otherwise
        /// it returns, as a string, the count of replies whose result is "ok" in any letter case.
        /// For three names of which two succeed, the result is "2". On an exception it returns
        /// whatever result last held.
        /// </summary>
        public override string Delete(object deleteObject)
        {
            var handleKeys = deleteObject as List<string>;
            var result = "-1";
            var deleteIndex = 0;
            try
            {
                if (handleKeys == null || handleKeys.Count == 0)
                {
                    return result;
                }
                foreach (var item in handleKeys)
                {
                    var httpDeleteEntity = new HttpDeleteApkTrack();
                    httpDeleteEntity.packageName = item;
                    var requestJson = JsonConvert.SerializeObject(httpDeleteEntity);
                    var apkDelURL = string.Format(AdHttpRequestURLManager.getInstance().requestApkDelURL, _requestIP);
                    var requestResult = RequestHttpData(apkDelURL, 10 * 1000, "POST", requestJson, true);
                    var httpDeleteResult = JsonConvert.DeserializeObject<HttpDeleteApkResultTrack>(requestResult);
                    result = "-1";
                    if (httpDeleteResult != null)
                    {
                        // When a reply cannot be parsed, result stays "-1" for this package.
                        result = httpDeleteResult.result;
                    }
                    if (result.ToLower().Equals("ok"))
                    {
                        deleteIndex++;
                        OnSingleDeleteADTrackEvent(httpDeleteEntity.packageName);
                        OnSingleTransferSuccessEvent(true, 1, 1);
                    }
                    else
                    {
                        OnSingleTransferSuccessEvent(false, 0, 1);
                    }
                }
                result = deleteIndex.ToString();
                return result;
            }
            catch (Exception ex)
            {
                return result;
            }
        }

        /// <summary>
        /// return"success/fail/流路径(listenter)"
        /// </summary>
        /// <param name="exportObject">Apk的路径</param>
        /// <returns></returns>
        public override string Export(string targetPath, object exportObject)
        {
            try
            {
                // Only a List<HttpAppModel> is accepted, and any other type or an empty list gives
                // "". Each app becomes a download entry named appname plus ".apk", with a URL
                // built from the phone IP and its downloadUrl, and with targetPath as destination.
                // The whole batch then goes to ExportHttpData in one call.
                List<HttpAppModel> exportHandles = null;
                if (exportObject is List<HttpAppModel>)
                {
                    exportHandles = exportObject as List<HttpAppModel>;
                }
                if (exportHandles == null || exportHandles.Count == 0)
                {
                    return "";
                }

                List<ExportRequestEntity> iosExportModelList = new List<ExportRequestEntity>();
                foreach (var item in exportHandles)
                {
                    var exportEntity = new ExportRequestEntity();
                    exportEntity.fileName = item.appname + ".apk";
                    exportEntity.fileSize = item.size;
                    var url = string.Format(AdHttpRequestURLManager.getInstance().requestDownloadURL, _requestIP, item.downloadUrl);
                    exportEntity.requestUrl = url;
                    exportEntity.ip = _requestIP;
                    exportEntity.exportUrl = targetPath;
                    iosExportModelList.Add(exportEntity);
                }
                return ExportHttpData(targetPath, iosExportModelList, 1, false);
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// return"success/fail"
        /// </summary>
        /// <param name="importObject">Apk的路径</param>
        /// <returns></returns>
        public override string Import(object importObject)
        {
            var result = "";
            try
            {
                // Takes local package file paths and builds one upload entry per file, carrying
                // the file's byte size, its URL-encoded name and a session id from
                // GenerateSessionIdCode(7). FileInfo.Length throws for a missing file, so one bad
                // path makes the whole call return "" before anything is sent.
                List<string> importHandles = importObject as List<string>;
                if (importHandles == null || importHandles.Count == 0)
                {
                    return result;
                }
                List<ImportRequestEntity> iosImportModelList = new List<ImportRequestEntity>();
                foreach (var item in importHandles)
                {
                    var importEntity = new ImportRequestEntity();
                    importEntity.sourceUrl = item;
                    var fileInfo = new FileInfo(item);
                    importEntity.requestUrl = string.Format(AdHttpRequestURLManager.getInstance().requestApkUploadURL, _requestIP);
                    importEntity.ip = _requestIP;
                    importEntity.attributes.Add("size", fileInfo.Length.ToString());
                    importEntity.attributes.Add("fileName", RequestUrlEncode(fileInfo.Name));
                    importEntity.attributes.Add("sessionId", GenerateSessionIdCode(7));
                    iosImportModelList.Add(importEntity);
                }
                return ImportHttpData(iosImportModelList, 1);
            }
            catch(Exception ex)
            {
                return result;
            }
        }

        /// <summary>
        /// Gathers the full app list in pages of 200, passing each reply's start value into the
        /// next request until a reply carries -1. For example, a request at 0 returns 200 apps and
        /// start 200; the request at 200 returns the rest and -1, and the loop ends. A failed page
        /// or one without a list stops the loop, and the apps gathered so far are returned.
        /// </summary>
        public override T Query<T>()
        {
            List<HttpAppModel> appList = new List<HttpAppModel>();
            int pageno = 0;
            int pageSize = 200;
            HttpAppRoot httpAppRoot;
            do
            {
                var prepageno = pageno;
                httpAppRoot = QueryList<HttpAppRoot>(null, prepageno, pageSize);
                if (httpAppRoot==null||httpAppRoot.list==null)
                {
                    break;
                }
                pageno = httpAppRoot.start;
                httpAppRoot.list.ForEach(p =>
                                                                      {
                                                                          appList.Add(p);
                                                                      });
            } while (httpAppRoot.start != -1);
            // Convert.ChangeType returns a non-convertible object only when T is exactly its
            // runtime type, so T must be List<HttpAppModel>. Any other T throws
            // InvalidCastException, which is not caught here.
            return (T)Convert.ChangeType(appList, typeof(T));
        }

        /// <summary>
        /// Posts one page request with the given start and count. Returns default(T) for a null
        /// reply, an unparseable reply or any exception, and T must be HttpAppRoot or the cast
        /// fails and is caught the same way.
        /// </summary>
        public override T QueryList<T>(string listId, int start, int count)
        {
            try
            {
                var requestEntity = new HttpRequestApkTrack();
                requestEntity.start = start;
                requestEntity.count = count;
                var requestJson = JsonConvert.SerializeObject(requestEntity);
                var apkListURL = string.Format(AdHttpRequestURLManager.getInstance().requestApkListURL, _requestIP);
                var result = RequestHttpData(apkListURL, 10 * 1000, "POST", requestJson, true);
                if (result == null)
                {
                    return default(T);
                }
                var httpAppRoot = JsonConvert.DeserializeObject<HttpAppRoot>(result);
                if (httpAppRoot == null)
                {
                    return default(T);
                }
                return (T)Convert.ChangeType(httpAppRoot, typeof(T));
            }
            catch (Exception ex)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Fetches an app icon with a GET request built from the phone IP and the model's
        /// thumbnailUrl, with a 10-second timeout. Returns null when thumb is not an HttpAppModel
        /// or the request throws.
        /// </summary>
        public override byte[] GetThumbnailData(object thumb)
        {
            byte[] result = null;
            try
            {
                var handle = thumb as HttpAppModel;
                if (handle == null)
                {
                    return result;
                }
                var appIconURL = string.Format(AdHttpRequestURLManager.getInstance().requestThumbnailURL, _requestIP, handle.thumbnailUrl);
                result = RequestHttpByteData(appIconURL, 10 * 1000, "Get", "");
            }
            catch (Exception ex)
            {
            }
            return result;
        }

        /// <summary>
        /// Uploads a local package file to the restore URL in one request, named by its URL-encoded
        /// full path, with a 32-character hex id from Guid format "N" and a 30-second timeout. Once
        /// the upload returns, it raises a transfer event of (true, 1, 1). The response is not
        /// examined, and "" is returned whether or not anything threw.
        /// </summary>
        public string InstallApk(string apkUrl)
        {
            try
            {
                calriVio.HttpLib.ImportAndroidUtils _importUtils = new ImportAndroidUtils();
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestRestoreFileURL, _requestIP);

                Stream uploadStream = System.IO.File.OpenRead(apkUrl);
                var responseContent = _importUtils.UploadFile(url, uploadStream, System.Web.HttpUtility.UrlEncode(apkUrl), false, Guid.NewGuid().ToString("N"), 30 * 1000);
                OnSingleTransferSuccessEvent(true, 1, 1);

                return "";
            }
            catch (Exception ex)
            {
                return "";
            }
        }
    }
}

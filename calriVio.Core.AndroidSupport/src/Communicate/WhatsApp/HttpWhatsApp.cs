using calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity;
using calriVio.AndroidCore.Android.Utility;
using calriVio.Internet.NetworkToolkit;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Web;

namespace calriVio.Core.AndroidSupport.Communicate.WhatsApp
{
    /// <summary>
    /// Client for the phone-side app's WhatsApp endpoints; every URL is built from a template
    /// filled with the device address given at construction.
    /// </summary>
    public class HttpWhatsApp
    {
        
        string _requestIP;
        HttpReqNetClientExtend _clientExtend;
        /// <summary>
        /// Shared by every InstallSpecificWhatsApp call; it starts unset and is released by the
        /// success or failure handler.
        /// </summary>
        AutoResetEvent resetEvent = new AutoResetEvent(false);

        public event Action<double> EventTransferApkProgress;

        public HttpWhatsApp(string requestIP)
        {
            _requestIP = requestIP;
            _clientExtend = new HttpReqNetClientExtend();
        }

        

        /// <summary>
        /// 插入Goole备份文件（脚本json文件）
        /// </summary>
        /// <param name="googlebackupPath"></param>
        /// <returns></returns>
        public bool UploadGoogleBackup(string googlebackupPath)
        {
            
            // The template takes the device address as its only argument.
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestGoogleBackupInsertURL, _requestIP);

            ImportAndroidUtils importUtils = new ImportAndroidUtils();
            // A "merge" header of "false" here, while the media-list upload sends "true".
            HeaderEntity header = new HeaderEntity("merge", "false");
            // The timeout is 3600 * 1000 = 3,600,000 ms, one hour, for a large backup file. The
            // stream opened here is not disposed in this method.
            string responseData = importUtils.UploadFile(url, File.OpenRead(googlebackupPath), "", 3600 * 1000, header);
            // Success is judged only by the reply text containing "insert ok", compared
            // case-insensitively.
            return responseData.ToLower().Contains("insert ok".ToLower());
        }


        /// <summary>
        /// 检查WhatsApp是否安装
        /// </summary>
        /// <returns> -1请求失败 0 未安装 1安装非官方 2安装官方</returns>
        public int CheckWhatsAppInstall()
        {
            int result = -1;
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestCheckWhatsAppInstallURL, _requestIP);

            string responseData = _clientExtend.RequestHttpData(url,
                                                                 10000, "GET");

            //如果返回的是007则视为未安装
            if (responseData == "007")
                return 0;

            // A reply that deserializes to null leaves the result at -1, the request-failed value.
            CheckInstallResultData data = JsonConvert.DeserializeObject<CheckInstallResultData>(responseData);

            if (data != null)
                result = data.code;

            return result;
        }




        /// <summary>
        /// 导出（单项
        /// </summary> 
        /// <param name="saveDir">保存目录</param>
        /// <returns></returns>
        public bool Export(string saveDir)
        {
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestWhatsAppbackupURL, _requestIP);
            List<string> pathList = new List<string>();
            pathList.Add("/databases/msgstore.db");//数据库
            pathList.Add("/files/key");//密钥

            foreach (var item in pathList)
            { 
                // The device path goes into the query string without URL encoding.
                string fileUrl = url + "?path=" + item;

                // The local file keeps only the last path segment, so "/databases/msgstore.db" is
                // saved as "msgstore.db" inside saveDir.
                string filename = Path.Combine(saveDir, item.Substring(item.LastIndexOf("/") + 1));
                _clientExtend.DownLoadData(fileUrl,
                                                    filename,
                                                    60000,
                                                    "",
                                                    "");
            }

           
                // Always returns true; the download results are not checked.
                return true;
            
        }

        /// <summary>
        /// 导出（批量
        /// </summary> 
        /// <param name="saveDir">保存目录</param>
        /// <param name="subPaths">子路径集（举例：data/data/com.whatsapp/databases/msgstore.db）</param>
        /// <returns></returns>
        public bool Export(string saveDir, List<string> subPaths)
        {
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestWhatsAppbackupURL, _requestIP);

            // A null list returns false; an empty list downloads nothing and returns true.
            if (subPaths == null)
                return false;

            foreach (var item in subPaths)
            {
                string fileUrl = url + "?path=" + item;

                // Paths that end in the same file name write to the same local file, and the later
                // one overwrites the earlier.
                string filename = Path.Combine(saveDir, item.Substring(item.LastIndexOf("/") + 1));
                _clientExtend.DownLoadData(fileUrl,
                                                    filename,
                                                    60000,
                                                    "",
                                                    "");
            }
            return true;
        }

        /// <summary>
        /// 导出文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="savePath"></param>
        public void ExportMedia(string path, string savePath)
        {
            // Unlike Export, the path here is URL encoded and passed as the second template
            // argument.
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestVideoDownloadURL, _requestIP, HttpUtility.UrlEncode(path));

            _clientExtend.DownLoadData(url,
                                       savePath,
                                       60000,
                                       "",
                                       "");

        }

        /// <summary>
        /// 是否已备份
        /// </summary>
        /// <returns></returns>
        public bool IsBackup()
        {
            bool result = false;
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestWhatsAppIsbackupURL, _requestIP);

            string responseData = _clientExtend.RequestHttpData(url,
                                                                 10000, "GET");


            CheckInstallResultData data = JsonConvert.DeserializeObject<CheckInstallResultData>(responseData);

            // Only code 1 counts as true; any other code or a null parse gives false.
            if (data != null)
                result = data.code == 1;

            return result;
        }

        /// <summary>
        /// 得到WhatsApp是否已经生成密钥
        /// </summary>
        /// <returns></returns>
        public bool IsRestore()
        {
            bool result = false;
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestWhatsAppIsRestoreURL, _requestIP);

            string responseData = _clientExtend.RequestHttpData(url,
                                                                 10000, "GET");


            CheckInstallResultData data = JsonConvert.DeserializeObject<CheckInstallResultData>(responseData);

            if (data != null)
                result = data.code == 1;

            return result;
        }

        /// <summary>
        /// 是否已登录
        /// </summary>
        /// <returns></returns>
        public bool Islogin()
        {
            bool result = false;
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestWhatsAppIsLoginURL, _requestIP);

            string responseData = _clientExtend.RequestHttpData(url,
                                                                 10000, "GET");


            CheckInstallResultData data = JsonConvert.DeserializeObject<CheckInstallResultData>(responseData);

            if (data != null)
                result = data.code == 1;

            return result;
        }

        /// <summary>
        /// 卸载Customwhatsapp
        /// </summary>
        /// <returns></returns>
        public bool UninstallCustomWhatsapp()
        {

            // Removes the "com.fwhatsapp" package; UninstallSpecialWhatsapp sends the same
            // request.
            App.HttpApp app = new App.HttpApp(_requestIP);

            List<string> delObject = new List<string>();
            delObject.Add("com.fwhatsapp");

            var reply = app.Delete(delObject);

            // The delete reply "0" or "-1" means failure; any other string, including empty,
            // counts as success.
            if(reply=="0"||reply=="-1")
                return false;

            return true;
        }

        /// <summary>
        /// 打开WhatsApp设置页面
        /// </summary>
        /// <returns></returns>
        public bool OpenWhatsAppInfo()
        {
            bool result = false;
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestWhatsAppAppInfoURL, _requestIP, "com.fwhatsapp");

            string responseData = _clientExtend.RequestHttpData(url,
                                                                 10000, "GET");


           OpenAppInfoResultData data = JsonConvert.DeserializeObject<OpenAppInfoResultData>(responseData);

            if (data != null)
                result = data.code == 1;

            return result;
        }

        /// <summary>
        /// 是否允许打开存储权限
        /// </summary>
        /// <returns></returns>
        public bool CheckOpenStoragePermission()
        {
            bool result = false;
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestWhatsAppCheckPermissionURL, _requestIP);

            string responseData = _clientExtend.RequestHttpData(url,
                                                                 10000, "GET");


            CheckOpenStoragePermissionData data = JsonConvert.DeserializeObject<CheckOpenStoragePermissionData>(responseData);

            if (data != null)
                result = data.available;

            return result;

        }

        /// <summary>
        /// Written by the success handler and read after the wait, so the result belongs to the
        /// latest install.
        /// </summary>
        bool isInstallSuccess = false;

        /// <summary>
        /// 安装特定WhatsApp
        /// </summary>
        /// <param name="path">apk路径</param>
        /// <returns></returns>
        public bool InstallSpecificWhatsApp(string path)
        {
            // Reset first so a result left over from an earlier install is not returned.
            isInstallSuccess = false;
            App.HttpApp app = new App.HttpApp(_requestIP);

            app.TransferProgressEvent += this.HttpApp_TransferProgressEvent;
            app.SingleTransferSuccessEvent += new BaseHttpCommunicate.SingleTransferSuccessHandler(HttpApp_SingleTransferSuccessEvent);
            app.ImportFailedEvent += new Action<int, object>(HttpApp_ImportFailedEvent);
            // The handlers are removed right after InstallApk returns, so results must be raised
            // during that call. An event raised after removal never sets resetEvent, and the wait
            // below does not end.
            app.InstallApk(path, null, null, true);

            app.TransferProgressEvent -= this.HttpApp_TransferProgressEvent;
            app.SingleTransferSuccessEvent -= new BaseHttpCommunicate.SingleTransferSuccessHandler(HttpApp_SingleTransferSuccessEvent);
            app.ImportFailedEvent -= new Action<int, object>(HttpApp_ImportFailedEvent);

            // Waits with no timeout until a success or failure handler sets the event.
            resetEvent.WaitOne();

            return isInstallSuccess;
        }

        void HttpApp_ImportFailedEvent(int arg1, object arg2)
        {
            // Failure leaves isInstallSuccess false, so the waiting install returns false.
            resetEvent.Set();
        }

        void HttpApp_SingleTransferSuccessEvent(bool isSucess, int count, int totalCount)
        {
            isInstallSuccess = isSucess;
            resetEvent.Set();
        }

        private void HttpApp_TransferProgressEvent(double progress)
        {
            if (EventTransferApkProgress != null)
                EventTransferApkProgress(progress);
        }

        /// <summary>
        /// 卸载官方Whatsapp
        /// </summary>
        /// <returns></returns>
        public bool UninstallOfficalWhatsapp()
        {
            App.HttpApp app = new App.HttpApp(_requestIP);
            List<string> delObject = new List<string>();
            delObject.Add("com.whatsapp");

            var reply = app.Delete(delObject);

            if (reply == "0" || reply == "-1")
                return false;

            return true;
        }

        /// <summary>
        /// 卸载合作版本的whatsapp
        /// </summary>
        /// <returns></returns>
        public bool UninstallSpecialWhatsapp()
        {

            App.HttpApp app = new App.HttpApp(_requestIP);

            List<string> delObject = new List<string>();
            delObject.Add("com.fwhatsapp");

            var reply = app.Delete(delObject);

            if (reply == "0" || reply == "-1")
                return false;

            return true;
        }

        /// <summary>
        /// 获取新WhatsApp的Media列表(使用msgstore)
        /// </summary>
        /// <param name="msgstoredb"></param>
        /// <returns></returns>
        public List<MediaData> GetWhatsAppMediaDatas(String msgstoredb)
        {
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestNewWhatsAppMediaListURL, _requestIP);

            ImportAndroidUtils importUtils = new ImportAndroidUtils();
            HeaderEntity header = new HeaderEntity("merge", "true");
            // The database is uploaded to this fixed path under the companion app's own files
            // folder, with "merge" set to "true".
            string responseData = importUtils.UploadFile(url, File.OpenRead(msgstoredb), @"Android/data/com.calrivio.apptrans/files/msgstore.db", 3600 * 1000, header);

            // Returns null when the reply does not deserialize.
            return JsonConvert.DeserializeObject<List<MediaData>>(responseData);
        }

        public List<MediaData> GetWhatsAppMediaDatas()
        {
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestNewWhatsAppMediaListURL, _requestIP);

            string responseData = _clientExtend.RequestHttpData(url,
                                                               10000, "GET");
            return JsonConvert.DeserializeObject<List<MediaData>>(responseData);
        }

        /// <summary>
        /// 获取旧WhatsApp的Media列表
        /// </summary>
        /// <returns></returns>
        public List<OldWhatsAppMediaData> GetOldWhatsAppMediaDatas()
        {
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestWhatsAppMediaListURL, _requestIP);

            string responseData = _clientExtend.RequestHttpData(url,
                                                               10000, "GET");
            return JsonConvert.DeserializeObject<List<OldWhatsAppMediaData>>(responseData);
        }

        /// <summary>
        /// 获取WhatsApp联系人数据
        /// </summary>
        /// <returns></returns>
        public List<WhatsAppContactData> GetWhatsAppContactDatas()
        {
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestWhatsAppContactListURL, _requestIP);

            string responseData = _clientExtend.RequestHttpData(url,
                                                                10000, "GET");
            return JsonConvert.DeserializeObject<List<WhatsAppContactData>>(responseData);

        }
        /// <summary>
        /// 获取Java序列化后的数据（ArrayList&lt;String&gt;，用于删除联系人）
        /// </summary>
        /// <param name="contacts"></param>
        /// <returns></returns>
        public byte[] GetJavaArrayListContacts(string[] contacts)
        {
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestJavaArrayListContactsURL, _requestIP);

            string reqData = JsonConvert.SerializeObject(contacts);

            // The reply is raw bytes, not JSON: a Java-serialized ArrayList built on the device.
            return _clientExtend.RequestHttpByteData(url,
                                                                10000, "POST", reqData);


        }

        /// <summary>
        /// 获取Java序列化后的数据（MediaDataBean，删除Media数据）
        /// </summary>
        /// <param name="mediaData"></param>
        /// <returns></returns>
        public byte[] GetJavaMediaDataBean(MediaData mediaData)
        {
            string url = string.Format(AdHttpRequestURLManager.getInstance().requestJavaMediaDataURL, _requestIP);

            string reqData = JsonConvert.SerializeObject(mediaData);
            return _clientExtend.RequestHttpByteData(url,
                                                                10000, "POST", reqData);
        }


        



    }
}

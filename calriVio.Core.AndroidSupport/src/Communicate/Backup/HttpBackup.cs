/*
 * Downloads one kind of backup data from a device over HTTP and returns it as raw bytes. The
 * constructor stores the device IP. Query picks a URL template by data category, puts the IP into
 * it, and fetches the response body through a new client created for each request.
 */
using AppTrans.Interactive.Enums.DeviceData;
using calriVio.Core.AndroidSupport.Utility;
using calriVio.Internet.NetworkToolkit;

namespace calriVio.Core.AndroidSupport.Communicate.Backup
{
    /// <summary>
    /// Http备份
    /// </summary>
    public class HttpBackup
    {
        /// <summary>
        /// Device address put into each URL template as placeholder {0}.
        /// </summary>
        private string _requestIP;

        public HttpBackup(string requestIP)
        {
            this._requestIP = requestIP;
        }

        /// <summary>
        /// 查询指定数据
        /// </summary>
        /// <returns></returns>
        public byte[] Query(MenuItemCategory dataTypeEnum)
        {
            string willRequestUrl = "";
            // Only three categories have a template. Any other category leaves willRequestUrl
            // empty, and formatting an empty template gives an empty URL.
            switch (dataTypeEnum)
            {
                case MenuItemCategory.SYNC_CATEGORY_APPLICATION:
                    willRequestUrl = AdHttpRequestURLManager.getInstance().requestBackupAppURL;
                    break;
                case MenuItemCategory.SYNC_CATEGORY_APPLICATION_BACKUP:
                    willRequestUrl = AdHttpRequestURLManager.getInstance().requestBackupApkURL;
                    break;
                case MenuItemCategory.SYNC_CATEGORY_INFORMATION:
                    willRequestUrl = AdHttpRequestURLManager.getInstance().requestBackupInfoURL;
                    break;
            }

            string requestUrl = string.Format(willRequestUrl, _requestIP);
            // A GET with a timeout of 600000 ms, which is ten minutes.
            return this.RequestHttpByteData(requestUrl, 600000, "Get", "");
        }

        #region 网络请求
        /// <summary>
        /// 请求网络获取
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeOut"></param>
        /// <param name="requestMethod"></param>
        /// <param name="requestData"></param>
        /// <returns></returns>
        private byte[] RequestHttpByteData(string url, int timeOut, string requestMethod = "", string requestData = "")
        {
            HttpReqNetClientExtend httpRequest = new HttpReqNetClientExtend();
            return httpRequest.RequestHttpByteData(url, timeOut, requestMethod, requestData);
        }
        #endregion
    }
}

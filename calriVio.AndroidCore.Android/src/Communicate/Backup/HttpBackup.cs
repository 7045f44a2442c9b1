/*
 * Fetches raw backup data for one content category from the phone. Query picks the category's URL
 * template and fills in the stored address. It then downloads the reply as bytes through a new
 * HttpReqNetClientExtend, with a ten-minute timeout.
 */
using calriVio.Utilities;
using PhoneTrans.Enums.DeviceData;
using calriVio.AndroidCore.Android.Model.RequestModel;
using calriVio.AndroidCore.Android.Model;
using Newtonsoft.Json;
using calriVio.AndroidCore.Android.Enum;
using calriVio.AndroidCore.Android.Utility;
using calriVio.Internet.NetworkToolkit;

namespace calriVio.AndroidCore.Android.Communicate.Backup
{
    public class HttpBackup 
    {
        private string _requestIP = "";
        /// <summary>
        /// The address is only stored here; each request formats it into a template.
        /// </summary>
        public HttpBackup(string requestIP)
        {
            _requestIP = requestIP;
        }
        /// <summary>
        /// Returns the reply bytes without parsing them. A category missing from the switch leaves
        /// url empty, so string.Format yields "" and that empty URL is what gets requested.
        /// </summary>
        public byte[] Query(MenuItemCategory dataTypeEnum)
        {
            string url = "";
            switch (dataTypeEnum)
            {
                case MenuItemCategory.Photo:
                    url = AdHttpRequestURLManager.getInstance().requestBackupPhotoURL;
                    break;
                case MenuItemCategory.Music:
                    url = AdHttpRequestURLManager.getInstance().requestBackupAudioURL;
                    break;
                case MenuItemCategory.Movie:
                    url = AdHttpRequestURLManager.getInstance().requestBackupVideoURL;
                    break;
                case MenuItemCategory.Applications:
                    url = AdHttpRequestURLManager.getInstance().requestBackupAppURL;
                    break;
                case MenuItemCategory.Document:
                    url = AdHttpRequestURLManager.getInstance().requestBackupDocumentURL;
                    break;
                case MenuItemCategory.Calendar:
                    url = AdHttpRequestURLManager.getInstance().requestBackupCalendarURL;
                    break;
                case MenuItemCategory.CallLog:
                    url = AdHttpRequestURLManager.getInstance().requestBackupCallLogURL;
                    break;
                case MenuItemCategory.Contact:
                    url = AdHttpRequestURLManager.getInstance().requestBackupContactURL;
                    break;
                case MenuItemCategory.Apk:
                    url = AdHttpRequestURLManager.getInstance().requestBackupApkURL;
                    break;
                case MenuItemCategory.Zip:
                    url = AdHttpRequestURLManager.getInstance().requestBackupZipURL;
                    break;
                case MenuItemCategory.Book:
                    url = AdHttpRequestURLManager.getInstance().requestBackupBookURL;
                    break;
                case MenuItemCategory.Ringtone:
                    url = AdHttpRequestURLManager.getInstance().requestBackupRingtoneURL;
                    break;
                case MenuItemCategory.Message:
                    url = AdHttpRequestURLManager.getInstance().requestBackupMessageURL;
                    break;
                case MenuItemCategory.DeviceInfo:
                    url = AdHttpRequestURLManager.getInstance().requestBackupInfoURL;
                    break;
            }
            string requestUrl = string.Format(url, this._requestIP);
            // 1000*60*10 is 600000 ms, ten minutes for the whole download.
            return  this.RequestHttpByteData(requestUrl, 1000*60*10,"Get");
        }
        /// <summary>
        /// No client object is kept in this class; each call creates its own.
        /// </summary>
        private byte[] RequestHttpByteData(string url, int timeOut, string requestMethod = "", string requestData = "")
        {
            calriVio.Internet.NetworkToolkit.HttpReqNetClientExtend reqNetClient = new HttpReqNetClientExtend();
            return reqNetClient.RequestHttpByteData(url, timeOut, requestMethod, requestData);
        }
    }
}

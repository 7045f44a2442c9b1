/*
 * Queries the signed-in account's storage usage, its own contact card and a profile image from the
 * cloud web service, reusing the cookies and dsid of the login token record found for the given
 * account ID.
 */
using System;
using System.Linq;

using calriVio.Core.iCloudManage;
using calriVio.Core.iCloudManage.Enums;
using calriVio.Core.iCloudManage.Models;
using calriVio.Core.iCloud.Models;
using Newtonsoft.Json;
using calriVio.HttpLib;
using calriVio.Core.iCloud.Utility;
using calriVio.Core.iCloud.QureyData;
using System.Diagnostics;
using calriVio.Utilities;

using System.Net;

namespace calriVio.Core.iCloud.iCloudData
{
    //账户信息
    public class iCloudAccountInfo
    {
        /// <summary>
        /// Built once in the constructor; Dsid and the contact host come from the token's
        /// doubleCheckResponse.
        /// </summary>
        ReqConfig reqConfig;
        public LoginTokenRecord TokenInfo;

        public iCloudStorageResponse StorageResponse { get => _storageResponse; set => _storageResponse = value; }

        private iCloudStorageResponse _storageResponse;

        public iCloudAccountInfo(string AppleID)
        {
            // A token record whose userID matches must already exist; if none does, TokenInfo is
            // null and reading its fields below throws.
            TokenInfo = Global.GlobalData.LoginTokenRecordL.FirstOrDefault(j => j.userID == AppleID);
            reqConfig = new ReqConfig()
            {
                Dsid = iCloudDataReqHostProvider.getDsidValue(TokenInfo.doubleCheckResponse),
                CookieContainer = TokenInfo.cookieContainer,
                HostURL = iCloudDataReqHostProvider.GetRequestHostUrl(TokenInfo.doubleCheckResponse ,RequestCloudEnum.Contact),
            };
        }

        /// <summary>
        /// POSTs an empty body to the fixed storage host and stores the parsed reply in
        /// StorageResponse. A failed request is only traced, and an empty reply leaves the previous
        /// StorageResponse in place. Parsing sits outside the try, so its errors reach the caller.
        /// </summary>
        public void GetiCloudStorageUsageInfo()
        {
            var hostUrl = "setup.icloud.com";
            var jsonPath = string.Format("/setup/ws/1/storageUsageInfo?clientBuildNumber=17AHotfix1&clientMasteringNumber=17AHotfix1&dsid={0}",reqConfig.Dsid);//storageUsageInfo
            var UserAgent = @"Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/40.0.2214.93 Safari/537.36";
            NetClient client = new NetClient(TokenInfo.cookieContainer, @"https://www.icloud.com", @"https://www.icloud.com", @"*/*", "text/plain", UserAgent);
            string con = "";
            try
            {
                con = client.POST("", hostUrl, jsonPath, true, true);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("upload file prepare exception:" + ex.Message);
            }

            if (!string.IsNullOrEmpty(con))
            {
                StorageResponse = JsonConvert.DeserializeObject<iCloudStorageResponse>(con);
            }
        }

        /// <summary>
        /// Reads the account's own contact card from the contact host. Returns null when no host is
        /// known, when the request fails or returns nothing, or when the reply cannot be parsed.
        /// </summary>
        public AccountModel GetiCloudAccountInfo()
        {
            var hostUrl = iCloudDataReqHostProvider.GetRequestHostUrl(TokenInfo.doubleCheckResponse,RequestCloudEnum.Contact);
            if (string.IsNullOrEmpty(hostUrl))
            {
                return null;
            }
            var jsonPath = string.Format("/co/mecard/?clientBuildNumber=17AHotfix1&clientMasteringNumber=17AHotfix1&dsid={0}", reqConfig.Dsid);
            var UserAgent = @"Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/40.0.2214.93 Safari/537.36";
            NetClient client = new NetClient(TokenInfo.cookieContainer, @"https://www.icloud.com", @"https://www.icloud.com", @"*/*", "text/plain", UserAgent);
            string con = "";
            try
            {
                // The first eight characters of the host URL are dropped before it is passed to
                // GET.
                hostUrl = hostUrl.Substring(8);
                con = client.GET(hostUrl, jsonPath, true);
            }
            catch(Exception ex)
            {
                Trace.TraceWarning("upload file prepare exception:" + ex.Message);
            }
            AccountModel models = null;
            if (!string.IsNullOrEmpty(con))
            {
                try
                {
                    models = JsonConvert.DeserializeObject<AccountModel>(con);
                }
                catch
                {
                    models = null;
                }
            }
            return models;
        }

        /// <summary>
        /// Downloads the image at Url with the account's session, and returns null when no token
        /// record is held.
        /// </summary>
        public byte[] GetUserHeadImg(string Url)
        {
            if (TokenInfo == null)
            {
                return null;
            }
            return iCloudDataReqHostProvider.GetRequestiCloudData(TokenInfo.userID, Url);
        }
    }
}

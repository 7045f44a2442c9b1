/*
 * Stand-in for the App Store account service (the store's sign-in, security codes, search,
 * lookups, download links and link pages), which is not rebuilt: no store is asked. Every sign-in
 * is refused (LoginResponseResult.Error) and no code is sent, so no account is ever signed in and
 * none is kept; lookups and searches find nothing, a download link is refused as for an account
 * that is not signed in (AppDownloadErrorEnum.NoneAppleID), and no page of links is published.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using AppTrans.Interactive.Enums.AppDownload;
using calriVio.Business.AppToiPhone.Models;
using calriVio.Service.AppStore.Enums;
using calriVio.Service.AppStore.Models;
using calriVio.Service.AppStore.Models.AppStoreHtml;
using calriVio.Utilities.ThreadOperation;

namespace calriVio.Service.AppStore
{
    public class AppStoreService : ThreadControl, IAppStore
    {
        public LoginResponseResult HttpiCloudLogin(LoginInfo loginInfo, bool isSecurityCode, bool isTwoFactor)
        {
            Trace.TraceInformation("App Store sign-in of <" + loginInfo?.UsrName + "> refused.");
            return LoginResponseResult.Error;
        }

        public bool SendMessageSecurityCode(LoginInfo loginInfo)
        {
            return false;
        }

        public bool AgainSendSecurityCode(LoginInfo loginInfo)
        {
            return false;
        }

        public void SaveLoginfo(LoginInfo loginInfo)
        {
        }

        public List<string> GetAllLoginfo()
        {
            return new List<string>();
        }

        public LoginInfo GetLoginfo(string appleID)
        {
            return null;
        }

        public AppUpgradeResult GetAppUpgradeInfoByAppKey(string appKey, string storeFront)
        {
            return null;
        }

        public List<AppUpgradeResultItem> Search(string term, string countryCode, int limit)
        {
            return new List<AppUpgradeResultItem>();
        }

        public string DouwnloadRequest(LoginInfo loginInfo, string salableAdamId, out AppDownloadErrorEnum errorEnum, bool isRetry)
        {
            Trace.TraceInformation("App Store download of <" + salableAdamId + ">: no account signed in.");
            errorEnum = AppDownloadErrorEnum.NoneAppleID;
            return null;
        }

        public void WritePlist(string savePath, string salableAdamId)
        {
        }

        public Task<string> GetAppStoreCustomPageLink(GenerateHtmlData data)
        {
            return Task.FromResult<string>(null);
        }

        public override void OnThreadPaused()
        {
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }
    }
}

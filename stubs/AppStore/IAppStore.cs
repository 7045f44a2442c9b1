/*
 * The program's App Store account service, as the modules resolve it
 * (ServiceLocator.Current.GetInstance<IAppStore>()): sign-in and security codes, the accounts signed
 * in, app lookups and searches, download links and the page of store links. No part declares this
 * namespace, so the interface stands here beside its stand-in implementation (AppStoreService).
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AppTrans.Interactive.Enums.AppDownload;
using calriVio.Business.AppToiPhone.Models;
using calriVio.Service.AppStore.Enums;
using calriVio.Service.AppStore.Models;
using calriVio.Service.AppStore.Models.AppStoreHtml;
using calriVio.Utilities.ThreadOperation;

namespace calriVio.Service.AppStore
{
    public interface IAppStore : IThreadControl
    {
        /// <summary>
        /// Signs the account in; the second call carries the security code the user typed.
        /// </summary>
        LoginResponseResult HttpiCloudLogin(LoginInfo loginInfo, bool isSecurityCode, bool isTwoFactor);

        bool SendMessageSecurityCode(LoginInfo loginInfo);

        bool AgainSendSecurityCode(LoginInfo loginInfo);

        void SaveLoginfo(LoginInfo loginInfo);

        /// <summary>
        /// The account names signed in.
        /// </summary>
        List<string> GetAllLoginfo();

        /// <summary>
        /// The saved sign-in of the account, or null.
        /// </summary>
        LoginInfo GetLoginfo(string appleID);

        /// <summary>
        /// The store's record of the app, or null when the store could not be asked.
        /// </summary>
        AppUpgradeResult GetAppUpgradeInfoByAppKey(string appKey, string storeFront);

        List<AppUpgradeResultItem> Search(string term, string countryCode, int limit);

        /// <summary>
        /// The download address of the app for the account, or null with the reason in errorEnum.
        /// </summary>
        string DouwnloadRequest(LoginInfo loginInfo, string salableAdamId, out AppDownloadErrorEnum errorEnum, bool isRetry);

        /// <summary>
        /// Writes the app's store metadata beside the downloaded package.
        /// </summary>
        void WritePlist(string savePath, string salableAdamId);

        /// <summary>
        /// Publishes a page of store links for the apps; its short address, or null.
        /// </summary>
        Task<string> GetAppStoreCustomPageLink(GenerateHtmlData data);

        void InitializationThread();
    }
}

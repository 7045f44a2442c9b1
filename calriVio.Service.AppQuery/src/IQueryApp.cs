using calriVio.Interactive.Models.ManifestModel;
using calriVio.Interactive.Models.SocialModel;
using calriVio.Service.AppQuery.Models;
using System;
using System.Collections.Generic;

namespace calriVio.Service.AppQuery
{
    /// <summary>
    /// App获取: the apps of a connected device (Apple or Android) and of a backup (iTunes or
    /// AppTrans), opened once by a query key that the later calls name. QueryAppService implements it.
    /// </summary>
    public interface IQueryApp
    {
        List<DeviceAppModel> GetDeviceAppList(string devIntPtr, bool isRefresh = false);

        Dictionary<string, List<string>> GetiOSDeviceAppGroupKeys(string devicePtr, List<string> appKeyList);

        byte[] GetAppIconBytes(string devicePtr, string appKey);

        string GetEncryptBackupQueryKey(string backupPath, Func<Func<string, bool>, bool> inputPasswordCallack);

        (string queryKey, List<DeviceAppModel> appList) GetAppList(string backupPath, bool isOriginaliTunes);

        List<DeviceAppModel> GetAppListByQueryKey(string queryKey);

        Dictionary<string, List<ManifestDataModel>> GetAppDetailList(string queryKey, List<string> applist);

        Dictionary<string, List<ManifestDataModel>> GetAppDetailList(string queryKey, Dictionary<string, List<string>> applist);

        string DecryptFile(string queryKey, string fileId);

        string GetiTuneBackupPath(string queryKey);

        string GetiTunesOriginalBackupPath(string queryKey);

        string GetBackupEncryptKey(string queryKey);

        Dictionary<string, object> GetApplicationPList(string queryKey, List<string> appKeyList);

        Dictionary<string, object> GetManifestPList(string queryKey);

        SocialDetailModel GetSocialDetailList(string queryKey, string appBundleID);

        List<string> GetAppPackagePathList(string queryKey, List<string> appKeyList);

        List<DeviceAppModel> GetiTunesAppList(string queryKey, List<string> appKeyList);

        bool ModifyManifest(string queryKey, string sqlStr, List<string> appDomains);

        void RollBackManifest(string queryKey);

        AppDataFileItem GetAppDataDirectory(string queryKey, string appKey);

        SocialDetailModel GetGoogleWhatsAppData(string socialGBackupPath);
    }
}

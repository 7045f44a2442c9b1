/*
 * Answers app queries from three sources: connected phones, iTunes-style backups and a Google
 * backup path for WhatsApp data. For a connected device, the Apple monitor is tried first and the
 * Android monitor only if no Apple phone matches the id. Android data is fetched over HTTP by the
 * phone's IP. Backup work is keyed by a query key that QueryBackup.GetQueryKey returns, reached
 * through GetAppList or GetEncryptBackupQueryKey, and the other backup methods pass that key
 * straight to the QueryBackup singleton. GetAppList gets passwords for encrypted backups through
 * InputBackupPasswordEvent via InputPasswordCallback, while GetEncryptBackupQueryKey takes its
 * callback from the caller.
 */
using CommonServiceLocator;
using calriVio.Interactive.Models;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Interactive.Models.SocialModel;
using calriVio.Service.AppQuery;
using calriVio.Service.AppQuery.Android;
using calriVio.Service.AppQuery.iOS;
using calriVio.Service.AppQuery.Models;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Utilities.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

/// <summary>
/// App获取
/// </summary>
namespace calriVio.Service.AppQuery
{
    /// <summary>
    /// App获取
    /// </summary>
    public class QueryAppService : IQueryApp
    {
        /// <summary>
        /// 弹出输入备份密码框的方法
        /// </summary>
        public event Func<Func<string, bool>, bool> InputBackupPasswordEvent;

        #region 查询已安装应用列表

        /// <summary>
        /// 获取当前设备已安装的应用
        /// </summary>
        /// <param name="devIntPtr"></param>
        /// <returns></returns>
        public List<DeviceAppModel> GetDeviceAppList(string devIntPtr, bool isRefresh = false)
        {
            // The empty list is the result for a null id, for monitors that cannot be resolved,
            // and for ids that match neither an Apple phone nor an Android IP.
            List<DeviceAppModel> DeviceAppList = new List<DeviceAppModel>();
            if (devIntPtr == null) return DeviceAppList;
            // If GetPhone finds the id here, the method returns inside this block and the Android
            // monitor is never queried.
            var phone = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            if (phone != null)
            {
                var currentIphone = phone.GetPhone(devIntPtr);
                if (currentIphone != null)
                {
                    // With isRefresh true, QueryApp gets the device object; otherwise it gets only
                    // its SerialNumber, which is a different overload.
                    if (isRefresh)
                    {
                        return QueryDevice.Instance.QueryApp(currentIphone);
                    }
                    else
                    {
                        return QueryDevice.Instance.QueryApp(currentIphone.SerialNumber);
                    }
                }
            }
            var androidDevice = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
            if (androidDevice != null)
            {
                // An Android device is addressed by its IP. A null or empty IP falls through to
                // the empty list.
                var ip = androidDevice.GetPhoneIP(devIntPtr);
                if (!ip.IsNullOrEmpty())
                {
                    return QueryHttp.Instance.QueryApp(ip);
                }
            }
            return DeviceAppList;
        }

        #endregion


        #region 根据提供的appKey集合 将对应的app按照groupID分lockup

        /// <summary>
        /// 根据提供的appKey集合 将对应的app按照groupID分lockup  返回key是appkey  value是groupID
        /// </summary>
        /// <param name="devicePtr"></param>
        /// <returns></returns>
        public Dictionary<string, List<string>> GetiOSDeviceAppGroupKeys(string devicePtr, List<string> appKeyList)
        {
            Dictionary<string, List<string>> returnDic = new Dictionary<string, List<string>>();
            // Only Apple devices are looked up here. If no phone matches, the empty dictionary is
            // returned.
            var iPhone = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().GetPhone(devicePtr);
            if (iPhone != null)
            {
                var appEntityList = QueryDevice.Instance.QueryAppEntity(iPhone);
                // Keys with no matching entity are left out. Keys whose entity has a null
                // AppGroupKey map to null, so callers must tell a missing key from a null value.
                // For example, keys a, b and c, where a has group g1, b has null groups and c has
                // no entity, give {a:[g1], b:null}. A duplicate key just writes the same entry
                // again.
                foreach (var item in appKeyList)
                {
                    var app = appEntityList.Find(p => p.AppKey == item);
                    if (app != null)
                    {
                        if (app.AppGroupKey != null)
                        {
                            // OfType<string> keeps only the string elements of AppGroupKey and
                            // skips any others.
                            returnDic[item] = app.AppGroupKey.OfType<string>().ToList();
                        }
                        else
                        {
                            returnDic[item] = null;
                        }
                    }
                }
            }
            return returnDic;
        }

        #endregion


        #region 根据AppKey 获取对应的IconImage

        /// <summary>
        /// 根据AppKey 获取对应的IconImage
        /// </summary>
        /// <param name="devicePtr"></param>
        /// <param name="appKey"></param>
        /// <returns></returns>
        public byte[] GetAppIconBytes(string devicePtr, string appKey)
        {
            // Only the Apple branch can return bytes. Every other path, including a matched
            // Android IP, ends in null.
            if (devicePtr == null) return null;
            var phone = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            if (phone != null)
            {
                var currentIphone = phone.GetPhone(devicePtr);
                if (currentIphone != null)
                {
                    return QueryDevice.Instance.GetAppIconBytes(currentIphone, appKey);
                }
            }
            var androidDevice = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
            if (androidDevice != null)
            {
                var ip = androidDevice.GetPhoneIP(devicePtr);
            }
            return null;
        }

        #endregion


        #region 备份相关方法

        /// <summary>
        /// 获取应用查询需要的键值
        /// </summary>
        /// <param name="backupPath"></param>
        /// <param name="inputPasswordCallack"></param>
        /// <returns></returns>
        public string GetEncryptBackupQueryKey(string backupPath, Func<Func<string, bool>, bool> inputPasswordCallack)
        {
            // The caller supplies its own password callback here. The third argument is fixed to
            // true, the same flag GetAppList passes as isOriginaliTunes.
            return QueryBackup.Instance.GetQueryKey(backupPath, inputPasswordCallack, true);
        }

        #region 获取备份中的AppList

        /// <summary>
        /// 获取备份中的AppList
        /// </summary>
        /// <param name="backupPath"></param>
        /// <returns></returns>
        public (string queryKey, List<DeviceAppModel> appList) GetAppList(string backupPath, bool isOriginaliTunes)
        {
            var appList = new List<DeviceAppModel>();
            // Unlike GetEncryptBackupQueryKey, this uses the class's own InputPasswordCallback.
            // Opening an encrypted backup therefore depends on a handler being subscribed to
            // InputBackupPasswordEvent.
            var queryKey = QueryBackup.Instance.GetQueryKey(backupPath, InputPasswordCallback, isOriginaliTunes);
            appList = QueryBackup.Instance.QueryAppData(queryKey);
            // When QueryAppData yields null, the key just obtained is dropped and an empty key
            // with an empty list is returned.
            if (appList == null) return ("", new List<DeviceAppModel>());
            // An entry is kept if either DisplayName or BundleID has non-whitespace text. For
            // example, DisplayName " " with a null BundleID is dropped, while DisplayName "" with
            // BundleID "com.x" is kept.
            return (queryKey, appList.Where(i => !string.IsNullOrWhiteSpace(i.DisplayName) || !string.IsNullOrWhiteSpace(i.BundleID)).ToList());
        }

        /// <summary>
        /// 根据QueryKey 重新加载AppList
        /// </summary>
        /// <param name="queryKey"></param>
        /// <returns></returns>
        public List<DeviceAppModel> GetAppListByQueryKey(string queryKey)
        {
            var appList = new List<DeviceAppModel>();
            appList = QueryBackup.Instance.QueryAppData(queryKey);
            if (appList == null) return new List<DeviceAppModel>();
            // This uses the same filter as GetAppList, so a reload by key returns a list of the
            // same shape without asking for a password again.
            return appList.Where(i => !string.IsNullOrWhiteSpace(i.DisplayName) || !string.IsNullOrWhiteSpace(i.BundleID)).ToList();
        }


        #endregion

        #region 查询某些App备份的详细记录

        /// <summary>
        /// 查询App列表的详细记录
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="applist"></param>
        /// <returns></returns>
        public Dictionary<string, List<ManifestDataModel>> GetAppDetailList(string queryKey, List<string> applist)
        {
            // Results come back keyed by string, one list of ManifestDataModel per key.
            return QueryBackup.Instance.QueryAppManifestList(queryKey, applist);
        }


        /// <summary>
        /// This overload takes a dictionary of string lists instead of a flat list and routes to
        /// QueryAppManifestByDicList rather than QueryAppManifestList.
        /// </summary>
        public Dictionary<string, List<ManifestDataModel>> GetAppDetailList(string queryKey, Dictionary<string, List<string>> applist)
        {
            return QueryBackup.Instance.QueryAppManifestByDicList(queryKey, applist);
        }
        #endregion

        /// <summary>
        /// 备份解密文件
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="fileId"></param>
        /// <returns></returns>
        public string DecryptFile(string queryKey, string fileId)
        {
            return QueryBackup.Instance.DecryptFile(queryKey, fileId);
        }

        #endregion

        /// <summary>
        /// Hands the Func&lt;string,bool&gt; it receives from QueryBackup to the event handler and
        /// returns the handler's answer. With no subscriber, it logs a trace warning and returns
        /// false.
        /// </summary>
        private bool InputPasswordCallback(Func<string, bool> arg)
        {
            if (InputBackupPasswordEvent == null)
            {
                Trace.TraceWarning("Input Password Event Not Register!");
                return false;
            }
            // If several handlers are subscribed, the multicast call invokes them all, but only
            // the last one's bool is returned.
            return InputBackupPasswordEvent(arg);
        }

        #region 备份操作相关方法

        /// <summary>
        /// 根据queryKey  申请iTunesBackup服务为备份做准备
        /// </summary>
        /// <param name="queryKey"></param>
        /// <returns></returns>
        public string GetiTuneBackupPath(string queryKey)
        {
            // This is one of three getters that all map the same query key to data held by
            // QueryBackup for that backup.
            return QueryBackup.Instance.GetBackupPath(queryKey);
        }

        public string GetiTunesOriginalBackupPath(string queryKey)
        {
            return QueryBackup.Instance.GetiTunesOriginalBackupPath(queryKey);
        }

        public string GetBackupEncryptKey(string queryKey)
        {
            return QueryBackup.Instance.GetBackupEncryptKey(queryKey);
        }

        #endregion

        #region 根据App信息查询对应的info.plist文件

        /// <summary>
        /// 根据App信息查询对应的info.plist文件
        /// </summary>
        /// <param name="queryKey"></param>
        /// <returns></returns>
        public Dictionary<string, object> GetApplicationPList(string queryKey, List<string> appKeyList)
        {
            // The dictionary values are plain objects, so callers must cast them to the plist
            // types they expect.
            return QueryBackup.Instance.QueryApplicationPlist(queryKey, appKeyList);
        }

        #endregion

        #region 查询Manifest.plist文件

        /// <summary>
        /// 查询Manifest.plist文件
        /// </summary>
        /// <param name="queryKey"></param>
        /// <returns></returns>
        public Dictionary<string, object> GetManifestPList(string queryKey)
        {
            return QueryBackup.Instance.QueryManifestPList(queryKey);
        }

        #endregion

        #region 获取App的备份的社交软件数据

        /// <summary>
        /// 获取App的备份的社交软件数据
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="appBundleID"></param>
        /// <returns></returns>
        public SocialDetailModel GetSocialDetailList(string queryKey, string appBundleID)
        {
            return QueryBackup.Instance.GetSocialDetailList(queryKey, appBundleID);
        }

        #endregion

        /// <summary>
        /// 根据[AppKeyList]查询APP包
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="appKeyList"></param>
        /// <returns></returns>
        public List<string> GetAppPackagePathList(string queryKey, List<string> appKeyList)
        {
            // Returns whatever paths QueryBackup resolves for the given app keys. The mapping from
            // keys to paths is done there, not here.
            return QueryBackup.Instance.GetAppPackagePathList(queryKey, appKeyList);
        }

        /// <summary>
        /// 根据appkeylist获取iTunes AppList
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="appKeyList"></param>
        /// <returns></returns>
        public List<DeviceAppModel> GetiTunesAppList(string queryKey, List<string> appKeyList)
        {
            // Unlike GetAppList, this result is not filtered on DisplayName or BundleID.
            return QueryBackup.Instance.GetiTunesAppList(queryKey, appKeyList);
        }

        /// <summary>
        /// sql 修改
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="sqlStr"></param>
        /// <param name="appDomains"></param>
        /// <returns></returns>
        public bool ModifyManifest(string queryKey, string sqlStr, List<string> appDomains)
        {
            // sqlStr and appDomains are forwarded unchanged. RollBackManifest is the companion
            // call and takes the same queryKey.
            return QueryBackup.Instance.ModifyManifest(queryKey, sqlStr, appDomains);
        }

        /// <summary>
        /// 回滚manifest
        /// </summary>
        /// <param name="queryKey"></param>
        public void RollBackManifest(string queryKey)
        {
            QueryBackup.Instance.RollBackManifest(queryKey);
        }

        /// <summary>
        /// 获取App备份的主路径
        /// </summary>
        /// <param name="queryKey"></param>
        /// <param name="appKey"></param>
        /// <returns></returns>
        public AppDataFileItem GetAppDataDirectory(string queryKey, string appKey)
        {
            // Returns a single AppDataFileItem for one app key within the backup named by
            // queryKey.
            return QueryBackup.Instance.GetAppDataDirectory(queryKey, appKey);
        }

        #region WhatsApp 还原相关

        /// <summary>
        /// 获取WhastApp社交软件对话记录
        /// </summary>
        /// <param name="socialGBackupPath"></param>
        /// <returns></returns>
        public SocialDetailModel GetGoogleWhatsAppData(string socialGBackupPath)
        {
            // This source takes a backup path rather than a query key, so it does not depend on
            // the key or password flow above.
            return QueryGoogle.Instance.GetSocialDetail(socialGBackupPath);
        }

        #endregion
    }
}

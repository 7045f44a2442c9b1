/*
 * Reads the app lists of the source and target devices by their numbers. Source apps that carry a
 * store ID become display items with a formatted size and an icon, and items whose AppKey also
 * appears on the target are flagged as existing. BuildTransferApp looks its app up in the source
 * list stored by GetCanTransferApp, so GetCanTransferApp must run first. It then creates a folder
 * per store ID under the package path and sets the package file path. ClearSpecialChar keeps file
 * names free of reserved path characters.
 */
using calriVio.Business.AppToiPhone.Models;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.Applications;
using calriVio.Core.iPhoneData.Parsers;
using calriVio.Core.iPhoneDataParsers.Application;
using calriVio.DeviceConnectionManage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace calriVio.Business.AppToiPhone.BuildData
{
    /// <summary>
    /// 构建App数据
    /// </summary>
    public class AppBuild
    {
        /// <summary>
        /// Root folder; each app gets a subfolder named after its store ID.
        /// </summary>
        private string _ipaPath;
        /// <summary>
        /// Set only by GetCanTransferApp and null before it, so calling BuildTransferApp first
        /// throws a NullReferenceException.
        /// </summary>
        private List<ApplicationEntry> _sourceApps;
        private string _sourceNumber;
        private string _targetNumber;
        public AppBuild(string sourceNumber, string targetNumber, string ipaPath)
        {
            this._sourceNumber = sourceNumber;
            this._targetNumber = targetNumber;
            this._ipaPath = ipaPath;
        }
        /// <summary>
        /// 获取可转移列表数据
        /// </summary>
        /// <returns></returns>
        public List<AppItem> GetCanTransferApp()
        {
            //获取源App和目标APP数据
            #region 来源设备APP数据填充
            List<AppItem> appItems = new List<AppItem>();
            // Both lists are parsed again from the devices on every call.
            _sourceApps = GetSourceAppData();
            List<ApplicationEntry> targetApps = GetTargetAppData();
            calriVio.Core.iPhoneData.IPod _ipod = DeviceManager.Instance.GetDevice(_sourceNumber).IPod;
            _sourceApps.ForEach(source =>
            {
                // Apps without a store ID get no item and cannot be transferred.
                if (source.AppStoreID != null)
                {
                    AppItem app = new calriVio.Business.AppToiPhone.Models.AppItem();
                    app.AppAccount = source.AppStoreID;
                    app.AppKey = source.AppKey;
                    app.AppName = source.AppName;
                    app.SupportDevice = source.SupportDeivce;
                    // True when the store ID starts with "share_appleid".
                    app.ShareAccount = source.AppStoreID.StartsWith("share_appleid") ? true : false;
                    app.AppSize = calriVio.Utilities.UnitConversion.UnitTool.GetFileSizeString(source.AppSize, 2);
                    app.size = source.AppSize;
                    // The icon tool is created once and kept on the device object for later calls.
                    if (_ipod.AppTools == null)
                    {
                        _ipod.AppTools = new AppInfoTools(_ipod);
                    }
                    app.AppIcon = _ipod.AppTools.GetAppIconData(source.AppKey);
                    appItems.Add(app);
                }
            });
            targetApps.ForEach(target =>
            {
                // Matching uses AppKey only, so an app installed on the target in any version
                // counts as existing.
                if (appItems.FirstOrDefault(app => app.AppKey == target.AppKey) != null)
                {
                    AppItem app = appItems.FirstOrDefault(p => p.AppKey == target.AppKey);
                    if (app != null)
                    {
                        app.Exists = true;
                    }
                }
            });
            #endregion
            return appItems;
        }
        /// <summary>
        /// 构建App数据
        /// </summary>
        /// <returns></returns>
        public ApplicationItemModel BuildTransferApp(LoginInfo loginInfo,string appkey)
        {
            //需要升级版本
            ApplicationItemModel builded = new ApplicationItemModel(_sourceApps.First(p => p.AppKey == appkey));
            // The First lookup above throws an InvalidOperationException when appkey matches no
            // source app.
            builded.LoginInfo = loginInfo;
            // Store ID "123" gives the folder <ipaPath>\123, which is created if missing.
            builded.AppUpgradePath = Path.Combine(this._ipaPath, builded.AppStoreID);
            if (!Directory.Exists(builded.AppUpgradePath))
            {
                Directory.CreateDirectory(builded.AppUpgradePath);
            }
            // Only the path is set here and no file is written. AppName "My:App" with
            // UpgradeVersion "2.1" gives <ipaPath>\123\MyApp_2.1.ipa.
            builded.AppUpgradePath = Path.Combine(builded.AppUpgradePath, ClearSpecialChar(builded.AppName) + "_" + builded.UpgradeVersion + ".ipa");
           return builded;
        }
        private List<ApplicationEntry> GetSourceAppData()
        {
            return DeviceManager.Instance.GetDevice(_sourceNumber).IPod.AppObject.ParseAppList(false);
        }
        private List<ApplicationEntry> GetTargetAppData()
        {
            return DeviceManager.Instance.GetDevice(_targetNumber).IPod.AppObject.ParseAppList(false);
        }
        public string ClearSpecialChar(string filename)
        {
            string newfilename = "";
            for (int i = 0; i < filename.Length; i++)
            {
                char c = filename[i];
                // Drops the nine reserved characters \ / * : ? " < > | and keeps everything else,
                // including spaces, so "A/B?" becomes "AB". A null name throws at Length.
                if (c != '\\' && c != '/' && c != '*' && c != ':' && c != '?' && c != '\"' && c != '<' && c != '>' && c != '|')
                {
                    newfilename = newfilename + c;
                }
            }
            return newfilename;
        }
    }
}

/*
 * Holds the display and operation state of one phone app in a list: identity, version strings,
 * sizes, icon, progress and install status. The constructor fills it from an ApplicationEntry. It
 * normalises the versions through ConverStringToShortString and CheckVersion, and keeps the lower
 * of Version and ShortVersion as the installed version. SetUpgradeInfo then reads a store lookup
 * result into UpgradeVersion and sets IsUpgradeToNewVersion by comparing it with that installed
 * version. CopyNewUpgradeModel spins off a separate item that carries the upgrade, moving the
 * status and source type onto it. While an operation runs, the AppStatus setter derives
 * OperateResult from IsOperating, DownloadProgess raises DownloadProgressChangeEvent on each
 * increase, and CleanOperateCache resets the per-operation fields once it ends.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Input;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.Applications;
using calriVio.Service.AppStore.Models;

namespace calriVio.Business.AppToiPhone.Models
{
    /// <summary>
    /// Apart from DownloadProgressChangeEvent the class raises no change notifications, and almost
    /// every setter is a plain assignment, so callers must refresh any view themselves; the setters
    /// that do more are AppStatus, DownloadProgess and ApplicationSize.
    /// </summary>
    public class ApplicationItemModel
    {

        #region 属性
        /// <summary>
        /// APP实体
        /// </summary>
        ApplicationEntry _applicationEntry;
        /// <summary>
        /// Setting this only swaps the stored entry; the version, ID and name values copied from
        /// the entry in the constructor are not recomputed.
        /// </summary>
        public ApplicationEntry ApplicationEntity
        {
            set
            {
                _applicationEntry = value;
            }
            get
            {
                return _applicationEntry;
            }
        }

        /// <summary>
        /// App store front
        /// </summary>
        string _appStoreFront = "";

        /// <summary>
        /// App KEY
        /// </summary>
        string _appKey;

        /// <summary>
        /// App ItemID
        /// </summary>
        string _appStoreID;

        /// <summary>
        /// APP Track ID
        /// </summary>
        string _appIdentifyID = "";

        /// <summary>
        /// APP Name
        /// </summary>
        string _appName;

        /// <summary>
        /// App Size
        /// </summary>
        string _appSize = "";

        /// <summary>
        /// App Version
        /// </summary>
        string _version;

        /// <summary>
        /// App ShortVersion
        /// </summary>
        string _shortVersion = "";

        /// <summary>
        /// App UpgradeVersion
        /// </summary>
        string _upgradeVersion = "";
        /// <summary>
        /// App PurchaseDate
        /// </summary>
        string _purchaseDate;

        /// <summary>
        /// App Copyright
        /// </summary>
        string _copyright;

        /// <summary>
        /// Application File Size 
        /// </summary>
        long _applicationSize;

        /// <summary>
        /// 文档大小
        /// </summary>
        string _documentSize = "";

        /// <summary>
        /// 应用文档大小
        /// </summary>
        long _appDocumentSize;

        /// <summary>
        /// Application Need iOS Version
        /// </summary>
        string _minimumOSVersion;

        /// <summary>
        /// App ICON
        /// </summary>
        byte[] _iconByte;
        /// <summary>
        /// The constructor takes the entry's list reference as is, and CopyNewUpgradeModel hands
        /// the same list to the copy, so changes made through either item show in both.
        /// </summary>
        public List<object> AppGroupKey
        {
            set; get;
        }
        
        /// <summary>
        /// 默认ViewBtnStyle样式
        /// </summary>
        string _templateStyleName = "ViewBtnStyle";

        /// <summary>
        /// View按钮的可用状态
        /// </summary>
        bool _viewBtnEnable;

        /// <summary>
        /// APP下载的地址
        /// </summary>
        string _appUpgradePath = "";

        /// <summary>
        /// 操作标示
        /// </summary>
        bool _isOperating = false;
        /// <summary>
        /// 反复请求没有源数据的App
        /// </summary>
        bool _isNullSourceRequsting = false;
        /// <summary>
        /// 是否重试
        /// </summary>
        bool _isRetry = false;
        /// <summary>
        /// 停止
        /// </summary>
        bool _isStop = false;
        /// <summary>
        /// 登陆信息
        /// </summary>
        LoginInfo _loginInfo;
        /// <summary>
        /// 是否是Apple签名的App
        /// </summary>
        bool _isApple = true;

        /// <summary>
        /// 是否是Deleted Application
        /// </summary>
        bool _isDeletedApplication = false;

        /// <summary>
        /// App Download Icon URL
        /// </summary>
        string _appDownloadIconURL;

        private object _genre;
        /// <summary>
        /// SetUpgradeInfo fills this with the second genre string of a lookup result, and only when
        /// that result lists at least three genres; otherwise it keeps its previous value.
        /// </summary>
        public object Genre
        {
            get { return _genre; }
            set { _genre = value; }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        string _companyName = "";

        /// <summary>
        /// 失败安装标示
        /// </summary>
        private bool failedInstall = false;

        //升级时的AppContent
        private string _upgradeContent = "";

        //UI进度条上面的提示Content
        private string _uiProgressContent = "";

        /// <summary>
        /// 错误详细信息的key
        /// </summary>
        private string _errorDetailContentKey = "";

        /// <summary>
        /// 如果App的SourceID源不存时
        /// </summary>
        private bool _isNullSource = false;

        /// <summary>
        /// 升级备份需要进行判断
        /// </summary>
        private bool _isCheckUpgrade = true;

        /// <summary>
        /// 新版本判断
        /// </summary>
        bool _isUpgradeToNewVersion = false;

        /// <summary>
        /// 降级版本判断
        /// </summary>
        bool _isDowngradeToLowVersion;

        /// <summary>
        /// 是否存在本地库
        /// </summary>
        bool _isExistInLibrary = false;

        /// <summary>
        /// 下载时间
        /// </summary>
        public string DownloadDate { internal set; get; }

        /// <summary>
        /// 存储到本地Dicts中的ID 
        /// </summary>
        public int DictsLocalID { internal set; get; }

        /// <summary>
        /// 下载进度发生改变
        /// </summary>
        public event System.Action<bool?,double, ApplicationItemModel> DownloadProgressChangeEvent;
        /// <summary>
        /// 下载进度
        /// </summary>
        double _downloadProgess;
        /// <summary>
        /// Percentage of the current download; CleanOperateCache sets it back to 0, and
        /// OnDownloadProgressChangeEvent reports 100 without touching it.
        /// </summary>
        public double DownloadProgess
        {
            get
            {
                return _downloadProgess;
            }
            set
            {
                // The event fires only on a strict increase, so repeated or lower values,
                // including the reset to 0, are stored silently. The null first argument marks a
                // plain progress report, unlike the true or false sent by
                // OnDownloadProgressChangeEvent.
                if (value > _downloadProgess)
                {
                    // Handlers run before the field is updated, so a handler that reads
                    // DownloadProgess still sees the old value and has to use the value passed to
                    // it.
                    DownloadProgressChangeEvent?.Invoke(null, value, this);
                }
                _downloadProgess = value;
            }
        }

        /// <summary>
        /// 安装进度
        /// </summary>
        double _installProgess;
        /// <summary>
        /// Unlike DownloadProgess, setting this raises no event.
        /// </summary>
        public double InstallProgess
        {
            get
            {
                return _installProgess;
            }
            set
            {
                _installProgess = value;
            }
        }

        #region 库中的应用子项

        /// <summary>
        /// 依附在我的应用程序父项下
        /// </summary>
        ObservableCollection<ApplicationItemModel> _childLibraryList = new ObservableCollection<ApplicationItemModel>();

        /// <summary>
        /// 依附在我的应用程序父项下
        /// </summary>
        public ObservableCollection<ApplicationItemModel> ChildLibraryList
        {
            get
            {
                return _childLibraryList;
            }
            set
            {
                _childLibraryList = value;
            }
        }

        #endregion

        /// <summary>
        /// 应用的操作状态
        /// </summary>
        AppDownLoadStatus _appStatus = AppDownLoadStatus.None;
        /// <summary>
        /// The setter recomputes OperateResult on every assignment and reads IsOperating at that
        /// moment, so IsOperating has to be set before the status for the result to count as part
        /// of an operation.
        /// </summary>
        public AppDownLoadStatus AppStatus
        {
            get
            {
                return _appStatus;
            }
            set
            {
                _appStatus = value;
                // None clears the result to null whether or not an operation is running.
                if (_appStatus == AppDownLoadStatus.None)
                {
                    OperateResult = null;
                }
                else if (_appStatus == AppDownLoadStatus.Success ||
                    _appStatus == AppDownLoadStatus.DownloadSuccess)
                {
                    // A success only counts as true while IsOperating; e.g. Success with
                    // IsOperating false gives null, so an idle item never shows a success mark.
                    if (IsOperating)
                    {
                        OperateResult = true;
                    }
                    else
                    {
                        OperateResult = null;
                    }
                }
                else
                {
                    // All remaining states: the failures, Stop and the in-progress states.
                    if (IsOperating)
                    {
                        // In-progress states keep the result open (null) during an operation,
                        // while PrepareFailed, DownloadFailed, InstallFailed and Stop give false.
                        if (_appStatus == AppDownLoadStatus.Preparing ||
                             _appStatus == AppDownLoadStatus.Downloading ||
                             _appStatus == AppDownLoadStatus.Installing)
                        {
                            OperateResult = null;
                        }
                        else
                        {
                            OperateResult = false;
                        }
                    }
                    else
                    {
                        // With no operation running, every non-success state gives false,
                        // including Preparing, Downloading and Installing.
                        OperateResult = false;
                    }
                }
            }
        }

        /// <summary>
        /// 操作资源
        /// </summary>
        AppOperateSourceType _operateSourceType;
        public AppOperateSourceType OperateSourceType
        {
            get
            {
                return _operateSourceType;
            }
            set
            {
                _operateSourceType = value;
            }
        }

        /// <summary>
        /// 任务ID
        /// </summary>
        private string _taskId = "";
        /// <summary>
        /// Reset to "" by CleanOperateCache and not carried over by CopyNewUpgradeModel.
        /// </summary>
        public string TaskId
        {
            get
            {
                return _taskId;
            }
            set
            {
                _taskId = value;
            }
        }

        /// <summary>
        /// 目标设备
        /// </summary>
        IPod _deviceInstallModel;
        /// <summary>
        /// Cleared to null by CleanOperateCache and not carried over by CopyNewUpgradeModel, so the
        /// target device must be assigned again for each operation.
        /// </summary>
        public IPod DeviceInstallModel
        {
            get
            {
                return _deviceInstallModel;
            }
            set
            {
                _deviceInstallModel = value;
            }
        }

        #region 功能按钮模版集合
        /// <summary>
        /// 停止
        /// </summary>
        ICommand _stopAppDownloadAppCommand;
        public ICommand StopAppDownloadAppCommand
        {
            get
            {
                return _stopAppDownloadAppCommand;
            }
            set
            {
                _stopAppDownloadAppCommand = value;
            }
        }
        #endregion

        /// <summary>
        /// 操作结果
        /// </summary>
        bool? _operateResult;
        /// <summary>
        /// null means no outcome yet or still running, true means success and false means failure.
        /// It is normally written by the AppStatus setter, so any value set here directly is
        /// replaced on the next status change.
        /// </summary>
        public bool? OperateResult
        {
            get
            {
                return _operateResult;
            }
            set
            {
                _operateResult = value;
            }
        }

        /// <summary>
        /// AppIdentifyID被指向的数据集中ApplicationIdentifyID被重复
        /// </summary>
        public bool isRepeatApp { set; get; }

        /// <summary>
        /// 是否在App Store中
        /// </summary>
        public bool IsNotInAppStore { set; get; }
        #endregion

        /// <summary>
        /// Leaves every field at its initializer; CopyNewUpgradeModel uses it and fills the fields
        /// itself, so nothing here is derived from an ApplicationEntry.
        /// </summary>
        public ApplicationItemModel()
        {
        }

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="applicationEntry">APP实体</param>
        public ApplicationItemModel(ApplicationEntry applicationEntry)
        {
            // The entry is read without a null check, so a null argument throws
            // NullReferenceException here. Its Version and ShortVersion are overwritten with the
            // shortened forms, so the caller's entry changes as well.
            if (!string.IsNullOrEmpty(applicationEntry.Version))
            {
                applicationEntry.Version = ConverStringToShortString(applicationEntry.Version);
            }
            if (!string.IsNullOrEmpty(applicationEntry.ShortVersion))
            {
                applicationEntry.ShortVersion = ConverStringToShortString(applicationEntry.ShortVersion);
            }
            // SetUpgradeInfo and SetDeleteAppDetailInfo later overwrite this with the lookup
            // result's trackId.
            AppIdentifyID = applicationEntry.TrackId;
            try
            {
                System.Version version = null;
                if (!string.IsNullOrEmpty(applicationEntry.Version))
                {
                    // System.Version.TryParse needs two to four numeric parts, so a shortened form
                    // such as "2.10.3b" fails and the entry's ShortVersion is taken instead, even
                    // if that is empty.
                    if (!System.Version.TryParse(applicationEntry.Version, out version))
                    {
                        Version = applicationEntry.ShortVersion;
                    }
                    else
                    {
                        Version = applicationEntry.Version;
                        if (string.IsNullOrEmpty(Version))
                        {
                            Version = "...";
                        }
                    }
                }

                // The same rule mirrored: an unparsable ShortVersion is replaced by the entry's
                // Version, and an empty one leaves ShortVersion at its initial "".
                if (!string.IsNullOrEmpty(applicationEntry.ShortVersion))
                {
                    if (!System.Version.TryParse(applicationEntry.ShortVersion, out version))
                    {
                        ShortVersion = applicationEntry.Version;
                    }
                    else
                    {
                        ShortVersion = applicationEntry.ShortVersion;
                        if (string.IsNullOrEmpty(ShortVersion))
                        {
                            ShortVersion = "...";
                        }
                    }
                }
                // CheckVersion keeps only digits, ':' and '.' and cuts to three parts, so Version
                // becomes "" when the entry's Version was empty.
                Version = CheckVersion(Version);
                if (!string.IsNullOrEmpty(ShortVersion))
                {
                    ShortVersion = CheckVersion(ShortVersion);
                    // The lower of the two becomes the installed version; e.g. Version "1.2.3"
                    // with ShortVersion "1.2" gives Version "1.2". A string System.Version cannot
                    // parse, including an empty Version, throws here and lands in the catch below.
                    if (new System.Version(Version) > new System.Version(ShortVersion))
                    {
                        Version = ShortVersion;
                    }
                }
                // UpgradeVersion starts equal to the installed version, so until SetUpgradeInfo
                // runs no newer version is implied.
                UpgradeVersion = Version;

            }
            catch (System.Exception ex)
            {
                // Parse failures are only traced. Version and ShortVersion keep whatever was
                // assigned before the throw, UpgradeVersion stays "" if the throw came first, and
                // the rest of the constructor still runs.
                System.Diagnostics.Trace.TraceInformation($"Message:{ex.Message},Stack:{ex.StackTrace},Version:{Version},ShortVersion:{ShortVersion}");
            }
            AppStoreID = applicationEntry.AppStoreID;
            // A missing store ID flags the item as having no source and is normalised from null to
            // "", so later comparisons such as AppStoreID != "unknown" work on a non-null string.
            if (string.IsNullOrEmpty(AppStoreID))
            {
                IsNullSource = true;
                AppStoreID = "";
            }
            AppStoreFront = applicationEntry.AppStroreFront;
            MinimumOSVersion = applicationEntry.MinimumOSVersion;

            _applicationEntry = applicationEntry;
            AppGroupKey = applicationEntry.AppGroupKey;
            AppName = _applicationEntry.AppName;
            AppKey = _applicationEntry.AppKey;
            PurchaseDate = _applicationEntry.PurchaseDate;
            Copyright = _applicationEntry.Copyright;
            // Sets IsApple to true for an Apple signer identity; an empty or non-matching signer
            // identity sets it to false.
            if (!string.IsNullOrEmpty(applicationEntry.APPSignerIdentity) && applicationEntry.APPSignerIdentity.Contains("Apple"))
            {
                IsApple = true;
            }
            else
            {
                IsApple = false;
            }

        }

        /// <summary>
        /// Shortens a dotted version to at most three parts, keeping the first part whole and only
        /// the first two characters of the second and third; e.g. "10.123.4567.8" becomes
        /// "10.12.45" and "7" becomes "7.0". Null or empty input gives "", but a string of only
        /// dots has no parts left after splitting and returns null.
        /// </summary>
        public static string ConverStringToShortString(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                return "";
            }
            string converStr = null;
            // RemoveEmptyEntries collapses doubled or edge dots, so "1..2" is handled as "1.2".
            var pointComponents = version.Split(new string[] { "." }, System.StringSplitOptions.RemoveEmptyEntries);
            if (pointComponents != null && pointComponents.Count() > 0)
            {
                StringBuilder SB = new StringBuilder();
                try
                {
                    SB.Append(pointComponents[0]);
                    if (pointComponents.Count() > 1)
                    {
                        SB.Append(".");
                        if (pointComponents.ElementAt(1).Count() <= 2)
                        {
                            SB.Append(pointComponents[1]);
                        }
                        else
                        {
                            SB.Append(pointComponents[1].Substring(0, 2));
                        }
                    }
                    else
                    {
                        // A lone part gets ".0", so any non-null result has at least two parts,
                        // which System.Version needs to parse.
                        SB.Append(".0");
                    }
                    // Parts after the third are dropped.
                    if (pointComponents.Count() > 2)
                    {
                        SB.Append(".");

                        if (pointComponents.ElementAt(2).Count() <= 2)
                        {
                            SB.Append(pointComponents[2]);
                        }
                        else
                        {
                            SB.Append(pointComponents[2].Substring(0, 2));
                        }
                    }

                    converStr = SB.ToString();
                }
                catch
                {
                    converStr = null;
                }
            }
            return converStr;
        }
        #endregion

        #region 属性

        /// <summary>
        /// APP KEY
        /// </summary>
        public string AppKey
        {
            get
            {
                return _appKey;
            }
            set
            {
                _appKey = value;
            }
        }

        /// <summary>
        /// APP Name
        /// </summary>
        public string AppName
        {
            get
            {
                return _appName;
            }
            set
            {
                _appName = value;
            }
        }

        /// <summary>
        /// 用于下载
        /// </summary>
        public string AppStoreID
        {
            get
            {
                return _appStoreID;
            }
            set
            {
                _appStoreID = value;
            }
        }

        /// <summary>
        /// App store front
        /// </summary>
        public string AppStoreFront
        {
            get
            {
                return _appStoreFront;
            }
            set
            {
                _appStoreFront = value;
            }
        }


        /// <summary>
        /// 在设备中的ID
        /// </summary>
        public string AppIdentifyID
        {
            get
            {
                return _appIdentifyID;
            }
            set
            {
                _appIdentifyID = value;
            }
        }

        /// <summary>
        /// APP大小
        /// </summary>
        public string AppSize
        {
            get
            {
                return _appSize;
            }
            set
            {
                _appSize = value;
            }
        }

        /// <summary>
        /// App Version
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        /// <summary>
        /// App Version
        /// </summary>
        public string ShortVersion
        {
            get
            {
                return _shortVersion;
            }
            set
            {
                _shortVersion = value;
            }
        }

        /// <summary>
        /// App Version
        /// </summary>
        public string UpgradeVersion
        {
            get
            {
                return _upgradeVersion;
            }
            set
            {
                _upgradeVersion = value;
            }
        }

        /// <summary>
        /// App PurchaseDate
        /// </summary>
        public string PurchaseDate
        {
            get
            {
                return _purchaseDate;
            }
            set
            {
                _purchaseDate = value;
            }
        }

        /// <summary>
        /// App Copyright
        /// </summary>
        public string Copyright
        {
            get
            {
                return _copyright;
            }
            set
            {
                _copyright = value;
            }
        }

        /// <summary>
        /// App File Size
        /// </summary>
        public long ApplicationSize
        {
            get
            {
                return _applicationSize;
            }
            set
            {
                _applicationSize = value;
                // Keeps the display string in step with the byte count, using spaced units and two
                // decimals; e.g. 5000000 gives "4.77 MB". A later direct write to AppSize replaces
                // that string.
                AppSize = GetFileSizeString(_applicationSize, 2, true);
            }
        }


        /// <summary>
        /// 获取文件大小的字符串
        /// </summary>
        public static string GetFileSizeString(long fileSizeBytes, int decimalPoints, bool setSpace)
        {
            // Both unit values are computed up front and the branches only choose which one to
            // print. Output always shows two decimals because of the "0.00" format, whatever
            // decimalPoints is, and ToString uses the current culture's decimal separator.
            double fileSizeMB = fileSizeBytes / 1048576.0;
            double fileSizeKB = fileSizeBytes / 1024.0;

            if (setSpace)
            {
                // Under 1024 bytes, including zero and any negative count, the plain integer is
                // printed; e.g. 512 gives "512 B".
                if (fileSizeBytes < 1024)
                {
                    return fileSizeBytes.ToString() + " B";
                }
                // The comparisons are strict, so exactly 1024 MB still prints as "1024.00 MB", and
                // exactly 1024 bytes as "1.00 KB".
                if (fileSizeMB > 1024)
                {
                    // Gigabytes round to one decimal with banker's rounding and are then padded;
                    // e.g. 1342177280 bytes is exactly 1.25 GB, which rounds to 1.2 and prints
                    // "1.20 GB".
                    return (Math.Round(fileSizeBytes / (1024 * 1024 * 1024.0), 1, MidpointRounding.ToEven)).ToString("0.00") + " GB";
                }
               else if (fileSizeKB > 1024)
                {
                    // Megabytes round to decimalPoints places with midpoints away from zero,
                    // unlike the gigabyte branch.
                    return Math.Round(fileSizeMB, decimalPoints, MidpointRounding.AwayFromZero).ToString("0.00") + " MB";
                }
                else
                {
                    // E.g. 1536 bytes is 1.5 KB and prints "1.50 KB".
                    return Math.Round(fileSizeKB, decimalPoints, MidpointRounding.AwayFromZero).ToString("0.00") + " KB";
                }
                
            }
            else
            {
                // Same thresholds and rounding as above, only without a space before the unit,
                // e.g. "1.50KB".
                if (fileSizeBytes < 1024)
                {
                    return fileSizeBytes.ToString() + "B";
                }
                if (fileSizeMB > 1024)
                {
                    return (Math.Round(fileSizeBytes / (1024 * 1024 * 1024.0), 1, MidpointRounding.ToEven)).ToString("0.00") + "GB";
                }
                else if (fileSizeKB > 1024)
                {
                    return Math.Round(fileSizeMB, decimalPoints, MidpointRounding.AwayFromZero).ToString("0.00") + "MB";
                }
                else
                {
                    return Math.Round(fileSizeKB, decimalPoints, MidpointRounding.AwayFromZero).ToString("0.00") + "KB";
                }

            }

        }

        /// <summary>
        /// 文档大小
        /// </summary>
        public string DocumentSize
        {
            get
            {
                return _documentSize;
            }
            set
            {
                _documentSize = value;
            }
        }

        /// <summary>
        /// 应用文档大小
        /// </summary>
        public long AppDocumentSize
        {
            get
            {
                return _appDocumentSize;
            }
            set
            {
                _appDocumentSize = value;
            }
        }

        /// <summary>
        /// App Need iOS Version
        /// </summary>
        public string MinimumOSVersion
        {
            get
            {
                return _minimumOSVersion;
            }
            set
            {
                _minimumOSVersion = value;
            }
        }

        /// <summary>
        /// App ICON
        /// </summary>
        public byte[] IconByte
        {
            get
            {
                return _iconByte;
            }
            set
            {
                _iconByte = value;
            }
        }

        /// <summary>
        /// 模版样式
        /// </summary>
        public string TemplateStyleName
        {
            get
            {
                return _templateStyleName;
            }
            set
            {
                _templateStyleName = value;
            }
        }

        public bool ViewBtnEnable
        {
            get
            {
                return _viewBtnEnable;
            }
            set
            {
                _viewBtnEnable = value;
            }
        }
        /// <summary>
        /// 下载升级路径
        /// </summary>
        public string AppUpgradePath
        {
            get
            {
                return _appUpgradePath;
            }
            set
            {
                _appUpgradePath = value;
            }
        }

        /// <summary>
        /// 操作标示
        /// </summary>
        public bool IsOperating
        {
            get
            {
                return _isOperating;
            }
            set
            {
                _isOperating = value;
            }
        }

        public bool IsNullSourceRequsting
        {
            get
            {
                return _isNullSourceRequsting;
            }
            set
            {
                _isNullSourceRequsting = value;
            }
        }

        public bool IsRetry
        {
            get
            {
                return _isRetry;
            }
            set
            {
                _isRetry = value;
            }
        }

        public bool IsStop
        {
            get
            {
                return _isStop;
            }
            set
            {
                _isStop = value;
            }
        }
        /// <summary>
        /// 登陆资源
        /// </summary>
        public LoginInfo LoginInfo
        {
            get
            {
                return _loginInfo;
            }
            set
            {
                _loginInfo = value;
            }
        }

        /// <summary>
        /// 是否是苹果签名
        /// </summary>
        public bool IsApple
        {
            get
            {
                return _isApple;
            }
            set
            {
                _isApple = value;
            }
        }

        public bool IsDeletedApplication
        {
            get
            {
                return _isDeletedApplication;
            }
            set
            {
                _isDeletedApplication = value;
            }
        }

        /// <summary>
        /// 下载图标URL
        /// </summary>
        public string AppDownloadIconURL
        {
            get
            {
                return _appDownloadIconURL;
            }
            set
            {
                _appDownloadIconURL = value;
            }
        }

        public string PositionStr { set; get; }
        public string AppDownloadURL { set; get; }

        public string CompanyName
        {
            get
            {
                return _companyName;
            }
            set
            {
                _companyName = value;
            }
        }

        public bool FailedInstall
        {
            get
            {
                return failedInstall;
            }
            set
            {
                failedInstall = value;
            }
        }

        //升级时的备注
        public string UpgradeContent
        {
            get
            {
                return _upgradeContent;
            }
            set
            {
                _upgradeContent = value;
            }
        }

        /// <summary>
        /// UI第三个标签进度条上或的Content
        /// </summary>
        public string UIProgressContent
        {
            get
            {
                return _uiProgressContent;
            }
            set
            {
                _uiProgressContent = value;
            }
        }

        /// <summary>
        /// 错误详细信息的key
        /// </summary>
        public string ErrorDetailContentKey
        {
            get
            {
                return _errorDetailContentKey;
            }
            set
            {
                _errorDetailContentKey = value;
            }
        }

        /// <summary>
        /// 源数据
        /// </summary>
        public bool IsNullSource
        {
            get
            {
                return _isNullSource;
            }
            set
            {
                _isNullSource = value;
            }
        }

        /// <summary>
        /// 升级备份需要进行判断
        /// </summary>
        public bool IsCheckUpgrade
        {
            get
            {
                return _isCheckUpgrade;
            }
            set
            {
                _isCheckUpgrade = value;
            }
        }

        /// <summary>
        /// 新版本升级判断
        /// </summary>
        public bool IsUpgradeToNewVersion
        {
            get
            {
                return _isUpgradeToNewVersion;
            }
            set
            {
                _isUpgradeToNewVersion = value;
            }
        }

        /// <summary>
        /// 成为降级版本
        /// </summary>
        public bool IsDowngradeToLowVersion
        {
            get
            {
                return _isDowngradeToLowVersion;
            }
            set
            {
                _isDowngradeToLowVersion = value;
            }
        }

        /// <summary>
        /// 是否存在本地库
        /// </summary>
        public bool IsExistInLibrary
        {
            get
            {
                return _isExistInLibrary;
            }
            set
            {
                _isExistInLibrary = value;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 复制升级的App
        /// </summary>
        public ApplicationItemModel CopyNewUpgradeModel()
        {
            // The copy takes over the status, the operation source and the upgrade check, while
            // this item is reset, so the operation moves to the copy instead of being shared.
            // Login, device, task ID, progress, child list and event handlers are not copied.
            ApplicationItemModel item = new ApplicationItemModel();
            item.AppDocumentSize = this.AppDocumentSize;
            item.AppDownloadIconURL = this.AppDownloadIconURL;
            // The group key list here and the icon array below are shared by reference, not
            // cloned.
            item.AppGroupKey = this.AppGroupKey;
            item.AppIdentifyID = this.AppIdentifyID;
            item.AppKey = this.AppKey;
            // ApplicationSize also writes AppSize, but the next assignments overwrite it with this
            // item's own AppSize string.
            item.ApplicationSize = this.ApplicationSize;
            item.AppName = this.AppName;
            item.AppSize = this.AppSize;
            // The copy's IsOperating is still false, so its setter gives OperateResult null for a
            // success and false for any other state but None. Resetting this item to None clears
            // its own result.
            item.AppStatus = this.AppStatus;
            this.AppStatus = AppDownLoadStatus.None;
            item.AppStoreFront = this.AppStoreFront;
            item.AppStoreID = this.AppStoreID;
            item.CompanyName = this.CompanyName;
            item.Genre = this.Genre;
            item.IsApple = this.IsApple;
            // From here on only the copy is checked for an upgrade.
            item.IsCheckUpgrade = true;
            this.IsCheckUpgrade = false;
            item.IsExistInLibrary = this.IsExistInLibrary;
            item.IsNullSource = this.IsNullSource;
            item.IconByte = this.IconByte;
            item.IsRetry = this.IsRetry;
            item.MinimumOSVersion = this.MinimumOSVersion;
            item.OperateSourceType = this.OperateSourceType;
            this.OperateSourceType = AppOperateSourceType.None;
            item.ShortVersion = this.ShortVersion;
            item.UpgradeVersion = this.UpgradeVersion;
            // The copy's installed version is this item's UpgradeVersion, and
            // IsUpgradeToNewVersion is cleared, so the copy no longer reports an upgrade.
            item.Version = this.UpgradeVersion;
            item.IsUpgradeToNewVersion = false;
            return item;
        }

        /// <summary>
        /// 检查App是否存在可以升级的版本
        /// </summary>
        public void SetUpgradeInfo(AppUpgradeResult appEntry)
        {
            // Only the first result is used, and only when resultCount is above zero; a zero count
            // leaves every field unchanged.
            if (appEntry.resultCount > 0)
            {
                CompanyName = appEntry.results[0].artistName;

                // The store version goes through the same CheckVersion and shortening steps as the
                // installed version, so both sides are compared part for part; e.g. "1.3.0 (beta)"
                // becomes "1.3.0".
                UpgradeVersion = CheckVersion(appEntry.results[0].version);
                UpgradeVersion = ConverStringToShortString(UpgradeVersion);
                // The lookup's track ID replaces the one taken from the entry.
                AppIdentifyID = appEntry.results[0].trackId.ToString();
                UpgradeContent = appEntry.results[0].releaseNotes;
                long nFileSize;
                long.TryParse(appEntry.results[0].fileSizeBytes, out nFileSize);
                Copyright = appEntry.results[0].artistName;
                // The condition needs at least three genres even though index 1 is the one read.
                if (appEntry.results[0].genres != null && appEntry.results[0].genres.Count > 2)
                {
                    Genre = appEntry.results[0].genres[1];
                }
                try
                {
                    // A version that yields no parts gives "" or null after shortening. "" becomes
                    // ".0" here and then fails to parse below, while null throws on Contains; both
                    // end in the catch.
                    if (!UpgradeVersion.Contains("."))
                    {
                        UpgradeVersion += ".0";
                    }
                    // The store version is compared with ShortVersion when that is set, otherwise
                    // with Version, and an AppStoreID of "unknown" never counts as upgradable.
                    // E.g. ShortVersion "1.2" and a store version of "1.3.0" give true, while
                    // equal versions give false.
                    if (!string.IsNullOrEmpty(this.ShortVersion))
                    {
                        if (new System.Version(UpgradeVersion) > new System.Version(this.ShortVersion) && AppStoreID != "unknown")
                        {
                            IsUpgradeToNewVersion = true;
                        }
                        else
                        {
                            IsUpgradeToNewVersion = false;
                        }
                    }
                    else if (new System.Version(UpgradeVersion) > new System.Version(this.Version) && AppStoreID != "unknown")
                    {
                        IsUpgradeToNewVersion = true;
                    }
                    else
                    {
                        IsUpgradeToNewVersion = false;
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure in the comparison is only traced, and IsUpgradeToNewVersion keeps
                    // its earlier value.
                    Trace.TraceInformation($"UpgradeVersion:{UpgradeVersion},Message:{ex.Message},Stack:{ex.StackTrace}");
                }

            }
        }
        /// <summary>
        /// 设置用于备份quick app时用于显示的信息
        /// </summary>
        public void SetDeleteAppDetailInfo(AppUpgradeResult appEntry)
        {
            // When resultCount is above zero, the first result overwrites Version, AppKey,
            // AppIdentifyID, AppName and MinimumOSVersion; sizes and upgrade state are left as
            // they are.
            if (appEntry.resultCount > 0)
            {
                long nFileSize;
                long.TryParse(appEntry.results[0].fileSizeBytes, out nFileSize);
                // Version is normalised the same way as in SetUpgradeInfo: CheckVersion first,
                // then ConverStringToShortString.
                Version = CheckVersion(appEntry.results[0].version);
                Version = ConverStringToShortString(Version);
                AppKey = appEntry.results[0].bundleId;
                AppIdentifyID = appEntry.results[0].trackId.ToString();
                AppName = appEntry.results[0].trackName;
                MinimumOSVersion = appEntry.results[0].minimumOsVersion;

            }
        }
        public string CheckVersion(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return "";
            }
            var comp = input.ToArray();
            StringBuilder SB = new StringBuilder();
            for (int i = 0; i < comp.Count(); i++)
            {
                if (comp[i] == '.' || (comp[i] >= '0' && comp[i] <= ':'))
                {
                    SB.Append(comp[i]);
                }
            }
            var pointComponents = SB.ToString().Split(new char[] { '.' });
            // Empty parts count, so "1..2" has three parts and is returned unchanged.
            if (pointComponents.Length > 3)
            {
                SB.Clear();
                for (int i = 0; i < 3; i++)
                {
                    SB.Append(pointComponents[i]);
                    if (i != 2)
                    {
                        SB.Append(".");
                    }
                }
            }
            return SB.ToString();
        }
        /// <summary>
        /// 清除缓存
        /// </summary>
        public void CleanOperateCache()
        {
            // Resets the per-operation state so the item can start another operation; identity,
            // versions, and failure or download-success statuses are kept.
            OperateSourceType = AppOperateSourceType.None;
            IsOperating = false;
            IsRetry = false;
            IsCheckUpgrade = false;
            LoginInfo = null;
            IsStop = false;
            // Setting 0 is not an increase, so no progress event fires.
            this.DownloadProgess = 0;
            // Only Success is reset, and the setter also clears OperateResult; other end states
            // such as DownloadSuccess or the failures stay visible.
            if (this.AppStatus == AppDownLoadStatus.Success)
            {
                this.AppStatus = AppDownLoadStatus.None;
            }
            DeviceInstallModel = null;
            TaskId = "";

        }
        /// <summary>
        /// 获取社交需要下载的db名称
        /// </summary>
        public List<string> GetSocailDbNames()
        {
            // The lower-cased AppKey is tested against each substring in turn, and the first match
            // decides the list. A null AppKey throws NullReferenceException, and a key that
            // matches nothing gives an empty list. The names are returned exactly as written, some
            // with a leading path and some bare.
            List<string> dbNames = new List<string>();
            if (_appKey.ToLower().Contains("whatsapp"))
            {
                dbNames.Add("ChatStorage.sqlite");
            }
            else if (_appKey.ToLower().Contains("line"))
            {
                dbNames.Add("/Messages/Line.sqlite");
                dbNames.Add("/talk.sqlite");
            }
            else if (_appKey.ToLower().Contains("kik"))
            {
                dbNames.Add("kik.sqlite");
            }
            return dbNames;
        }

        /// <summary>
        /// Signals the end of a download, sending true or false as the first argument with 100 as
        /// the value; DownloadProgess itself is not changed.
        /// </summary>
        public void OnDownloadProgressChangeEvent(bool success)
        {
            DownloadProgressChangeEvent?.Invoke(success, (double)100, this);
        }

        #endregion


        #region APP操作状态
        /// <summary>
        /// None is the last member, so default(AppDownLoadStatus) is PrepareFailed rather than
        /// None; the backing field of AppStatus starts at None only through its initializer.
        /// </summary>
        public enum AppDownLoadStatus
        {
            /// <summary>
            /// 准备失败
            /// </summary>
            PrepareFailed,
            /// <summary>
            /// 用于Library的安装完成
            /// </summary>
            Success,
            /// <summary>
            /// 下载完成
            /// </summary>
            DownloadSuccess,
            /// <summary>
            /// AppStore失败
            /// </summary>
            DownloadFailed,
            /// <summary>
            /// 安装失败
            /// </summary>
            InstallFailed,
            /// <summary>
            /// 准备中
            /// </summary>
            Preparing,
            /// <summary>
            /// 下载中
            /// </summary>
            Downloading,
            /// <summary>
            /// 安装中
            /// </summary>
            Installing,
            /// <summary>
            /// 停止
            /// </summary>
            Stop,
            /// <summary>
            /// 空
            /// </summary>
            None
        }
        #endregion

        /// <summary>
        /// 操作资源类型
        /// </summary>
        public enum AppOperateSourceType
        {
            /// <summary>
            /// 空
            /// </summary>
            None,
            /// <summary>
            /// 应用商店
            /// </summary>
            StoreDownload,
            /// <summary>
            /// 库升级
            /// </summary>
            AppLibraryUpgrade,
            /// <summary>
            /// 库安装
            /// </summary>
            AppLibraryInstall,
            /// <summary>
            /// AppManager下载
            /// </summary>
            AppManagerDownload,
            /// <summary>
            /// AppManager升级
            /// </summary>
            AppManagerUpgrade
        }
    }
}

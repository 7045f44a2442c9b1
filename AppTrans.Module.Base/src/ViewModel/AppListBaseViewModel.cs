/*
 * Backs a WPF app-selection step. It loads apps either from a query-key lookup or from the
 * connected device, turns each DeviceAppModel into an AppItemModel with its selectability,
 * verification state and tips, and adds it to the bound AppDataList. OnLoaded starts loading
 * through InitionData on a background task only when the navigation journal cannot go forward;
 * otherwise it only checks that the device IDs are still set. Item clicks and the select-all box
 * go through OnItemClickCommand and SelectAllChanged, which share the isSelecting and Selecthalf
 * flags. Verification collects Apple IDs, shows a login dialog and marks the matching items
 * verified. OnBack and disconnect notifications set iscancel and skip pending upgrade checks.
 */
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Module.Base.Model;
using AppTrans.Theme.Default.Controls;
using calriVio.Service.AppQuery;
using calriVio.Service.AppQuery.Models;
using calriVio.Service.AppStore;
using calriVio.Service.AppStore.Models;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using calriVio.Utilities.WPF.Photo;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using calriVio.Utilities.WPF.UI;
using calriVio.Utilities;
using calriVio.Utilities.Win32;
using Prism.Services.Dialogs;

namespace AppTrans.Module.Base.ViewModel
{
    public class AppListBaseViewModel : StepModuleBase
    {
        /// <summary>
        /// Filled from _appStore.GetAllLoginfo() in InitionData and again after a successful login.
        /// GetAppData checks the raw, non-lower-cased AppStoreID against it with Contains, so the
        /// match is case-sensitive.
        /// </summary>
        List<string> LoginAppleIDList;
        protected readonly IAppStore _appStore;
        protected readonly IQueryApp _queryApp;
        public ObservableCollection<AppItemModel> AppDataList { get; } = new ObservableCollection<AppItemModel>();
        /// <summary>
        /// Read only by CheckIsSocialApp.
        /// </summary>
        private readonly string[] socialAppID = new string[] { "net.whatsapp.WhatsApp", "jp.naver.line", "com.viber" };
        /// <summary>
        /// Created anew for each upgrade-check run in GetAppData and kept here so that OnBack can
        /// call SkipThread on it. It stays null until the first run.
        /// </summary>
        private SemaphoreTool _semaphoreTool;

        #region 属性
        protected string DeviceID { get; set; }

        protected string BackupPath { get; set; }

        protected string QueryKey { get; set; }

        /// <summary>
        /// Starts as appleID. Comparisons against appTrans and Android decide panel visibility,
        /// verify-button visibility, shared-account handling and whether upgrade checks run.
        /// </summary>
        protected AppTrans.Interactive.Enums.Transfer.TransferDataType targetDeviceType { get; set; } = AppTrans.Interactive.Enums.Transfer.TransferDataType.appleID;

        protected AppTrans.Interactive.Enums.Transfer.TransferDataType sourceDeviceType { get; set; } = AppTrans.Interactive.Enums.Transfer.TransferDataType.appleID;

        /// <summary>
        /// Reset to false in InitionData and set to true in OnBack. The upgrade-check loop stops
        /// queuing new lookups once it is true.
        /// </summary>
        protected bool iscancel { get; set; }

        /// <summary>
        /// True only while OnItemClickCommand recomputes IsTotalSelect. Its change callback,
        /// SelectAllChanged, then returns at once instead of pushing the new state onto every item.
        /// </summary>
        private bool isSelecting = false;

        public List<AppItemModel> SelectedAppList { get; set; } = new List<AppItemModel>();

        /// <summary>
        /// When true, items are not pre-verified from the login list, the verify button is shown,
        /// upgrade checks are skipped, CheckDeviceStatus never asks to go back, and the verify
        /// command opens details unless IsVerify is also set.
        /// </summary>
        protected bool IsRestore = false;
    
        protected bool IsVerify = false;

        /// <summary>
        /// 软件授权用户
        /// </summary>
        protected string OtherAppleID { get; set; }

        private string _tiltel;

        public string Title
        {
            get { return _tiltel; }
            set
            {
                SetProperty(ref _tiltel, value, nameof(Title));
            }
        }

        private string _QuestionTip;

        public string QuestionTip
        {
            get { return _QuestionTip; }
            set
            {
                SetProperty(ref _QuestionTip, value, nameof(QuestionTip));
            }
        }

        private string _selectContent;

        public string SelectContent
        {
            get { return _selectContent; }
            set
            {
                SetProperty(ref _selectContent, value, nameof(SelectContent));
            }
        }

        public string CommandText { get; set; }


        private string _totalItems;

        public string TotalItems
        {
            get { return _totalItems; }
            set
            {
                SetProperty(ref _totalItems, value, nameof(TotalItems));
            }
        }

        private string _tip;

        public string Tip
        {
            get { return _tip; }
            set
            {
                SetProperty(ref _tip, value, nameof(Tip));
            }
        }


        private Visibility _vertifyButtonVisibility;
        public Visibility VertifyButtonVisibility
        {
            get { return _vertifyButtonVisibility; }
            set
            {
                SetProperty(ref _vertifyButtonVisibility, value, nameof(VertifyButtonVisibility));
            }
        }

        private Visibility _NoDataVisibility = Visibility.Collapsed;
        public Visibility NoDataVisibility
        {
            get { return _NoDataVisibility; }
            set
            {
                SetProperty(ref _NoDataVisibility, value, nameof(NoDataVisibility));
            }
        }

        private Visibility _selectionAllVisibility = Visibility.Collapsed;
        public Visibility SelectionAllVisibility
        {
            get { return _selectionAllVisibility; }
            set
            {
                SetProperty(ref _selectionAllVisibility, value, nameof(SelectionAllVisibility));
            }
        }

        private Visibility _LoadDataVisibility;
        public Visibility LoadDataVisibility
        {
            get { return _LoadDataVisibility; }
            set
            {
                // Showing the loading indicator also hides the no-data placeholder. Hiding the
                // indicator does not bring the placeholder back.
                if (value == Visibility.Visible)
                {
                    NoDataVisibility = Visibility.Collapsed;
                }
                SetProperty(ref _LoadDataVisibility, value, nameof(LoadDataVisibility));
            }
        }

        private Visibility _AppListVisibility = Visibility.Collapsed;
        public Visibility AppListVisibility
        {
            get { return _AppListVisibility; }
            set
            {
                SetProperty(ref _AppListVisibility, value, nameof(AppListVisibility));
            }
        }

        private Visibility _TipVisiblity = Visibility.Collapsed;
        public Visibility TipVisiblity
        {
            get { return _TipVisiblity; }
            set
            {
                SetProperty(ref _TipVisiblity, value, nameof(TipVisiblity));
            }
        }

        private Visibility _appOrAppDataPanel;
        public Visibility AppOrAppDataPanel
        {
            get { return _appOrAppDataPanel; }
            set
            {
                SetProperty(ref _appOrAppDataPanel, value, nameof(AppOrAppDataPanel));
            }
        }
        private bool _appEnaled;

        public bool AppEnaled
        {
            get { return _appEnaled; }
            set
            {
                SetProperty(ref _appEnaled, value, nameof(AppEnaled));
            }
        }

        private bool _appDataEnaled = true;

        public bool AppDataEnaled
        {
            get { return _appDataEnaled; }
            set
            {
                SetProperty(ref _appDataEnaled, value, nameof(AppDataEnaled));
            }
        }

        private bool? _IsTotalSelect = false;
        public bool? IsTotalSelect
        {
            get { return _IsTotalSelect; }
            set
            {
                // This Prism SetProperty overload calls SelectAllChanged only when the value
                // actually changes, so setting the same value again does nothing.
                SetProperty(ref _IsTotalSelect, value, SelectAllChanged, nameof(IsTotalSelect));
            }
        }

        /// <summary>
        /// 安装备份选项类型
        /// </summary>
        private AppDataType _dataType = AppDataType.All;

        public AppDataType DataType
        {
            get { return _dataType; }
            set { SetProperty(ref _dataType, value, nameof(DataType)); }
        }
        private bool _appChecked;
        /// <summary>
        /// 应用选中下载
        /// </summary>
        public bool AppChecked
        {
            get { return _appChecked; }
            set
            {
                // Unchecking this makes sure AppDataChecked is on, so at least one of the two
                // options always stays checked.
                SetProperty(ref _appChecked, value, DataTypeAppChanged, nameof(AppChecked));
            }
        }
        private bool _appDataChecked;
        /// <summary>
        /// 应用数据选中下载
        /// </summary>
        public bool AppDataChecked
        {
            get { return _appDataChecked; }
            set
            {
                // Unchecking this forces AppChecked on through DataTypeChanged, and the same rule
                // holds in the other direction.
                SetProperty(ref _appDataChecked, value, DataTypeChanged, nameof(AppDataChecked));
            }
        }

        private bool _isOpenPopup;

        /// <summary>
        /// 是否打开Popup
        /// </summary>
        public bool IsOpenPopup
        {
            get { return _isOpenPopup; }
            set { SetProperty(ref _isOpenPopup, value, nameof(IsOpenPopup)); }
        }
        #endregion
        #region 事件
        /// <summary>
        /// 加载完所有App数据
        /// </summary>
        public event Action LoadAppCompleteEvent = () => { };
        /// <summary>
        /// 软件更改触发事件
        /// </summary>
        public virtual void DataTypeAppChanged()
        {
            // Trace: both options are checked and AppChecked is cleared. AppDataChecked is already
            // true, so the assignment below changes nothing and fires no callback, and
            // DataTypeChanged then sets DataType to AppData.
            if (!AppChecked)
            {
                AppDataChecked = true;
            }
            DataTypeChanged();
        }

        public virtual void DataTypeChanged()
        {
            // Setting AppChecked to true here fires DataTypeAppChanged, which calls back into this
            // method. Since AppChecked is then true, the nested call only maps the state, ending
            // with DataType App.
            if (!AppDataChecked)
            {
                AppChecked = true;
            }
            // Maps the two flags to one value: both checked gives All, only AppChecked gives App,
            // only AppDataChecked gives AppData.
            if (AppChecked && AppDataChecked)
            {
                DataType = AppDataType.All;
            }
            else if (AppChecked)
            {
                DataType = AppDataType.App;
            }
            else if (AppDataChecked)
            {
                DataType = AppDataType.AppData;
            }
        }
        public DelegateCommand VerifyAppCommand { get; }
        public DelegateCommand RefreshCommand { get; }
        public DelegateCommand QuestionCommand { get; }

        private void QuestionExecute()
        {
            IsOpenPopup = true;
        }
        #endregion
        public AppListBaseViewModel()
        {
            _queryApp = CommonServiceLocator.ServiceLocator.Current.GetInstance<IQueryApp>();
            _appStore = CommonServiceLocator.ServiceLocator.Current.GetInstance<IAppStore>();
            // With no item passed, VerifyExecute collects every unverified account in the list
            // instead of a single item's account.
            VerifyAppCommand = new DelegateCommand(() => { VerifyExecute(); });
            QuestionCommand = new DelegateCommand(QuestionExecute);
            // Each change to the list wires click and verify commands onto its items. This
            // includes adds made from background work through the main-thread invoke.
            AppDataList.CollectionChanged += AppDataList_CollectionChanged;
            CommandText = GetResourceValue("T_Authorization");
            // The select-all box runs the same recompute as an item click, with no item passed.
            TotalCheckBoxCommand = new DelegateCommand(OnTotalCheckBox);
        }

        private void OnTotalCheckBox()
        {
            OnItemClickCommand(null);
        }

        private void AppDataList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every change rebuilds the commands for all current items, not only the new ones. So
            // the work grows with the list, and a Clear runs over an empty list.
            AppDataList.ToList().ForEach(i =>
            {
                i.ClickCommand = new DelegateCommand<AppItemModel>(OnItemClickCommand);
                i.VerifyCommand = new DelegateCommand<AppItemModel>(OnVerifyCommand);
            });
        }

        protected void OnVerifyCommand(AppItemModel obj)
        {
            // In restore mode before verification, the item button opens details, which the base
            // class leaves empty for subclasses. Otherwise it runs login for that item's account.
            if (IsRestore && !IsVerify)
            {
                OnViewDetail(obj);
            }
            else
                VerifyExecute(obj);
        }

        public virtual void OnViewDetail(AppItemModel obj)
        {
        }

        /// <summary>
        /// 判断选中的App备份中是否存在受限制的App需要进行身份验证
        /// </summary>
        /// <returns>备份应用是否通过验证</returns>
        public bool VerifySelectExecute()
        {
            // Items with an empty AppleID all fold into one "" entry, and this happens before the
            // verified check. Verified items are skipped. Other IDs are de-duplicated without
            // regard to case. Example: selected IDs "", "A@x", "a@X" give ["", "A@x"].
            var accounts = new List<string>();
            for (var i = 0; i < SelectedAppList.Count; i++)
            {
                if (string.IsNullOrEmpty(SelectedAppList[i].AppleID))
                {
                    if (!accounts.Contains(""))
                        accounts.Add("");
                    continue;
                }


                if (SelectedAppList[i].IsVertify)
                    continue;
                //针对在中英切换时：uk 与 United kingdom 相同商店导致账户为相同商店时，出现开启两个登录的情况
                if (!accounts.Exists(p => p.ToLower() == SelectedAppList[i].AppleID.ToLower()))
                {
                    accounts.Add(SelectedAppList[i].AppleID);
                }
            }

            //满足跳转条件
            if (accounts.Count == 0)
                return true;
            // The "" placeholder is dropped only when real accounts are also present. A lone "" is
            // kept, so the login dialog still opens for items that have no account.
            if (accounts.Count > 1)
            {
                accounts.RemoveAll(p => string.IsNullOrEmpty(p));
            }

            // Returns true only when the dialog reports as many logged-in accounts as were
            // requested.
            return OpenLoginWindow(accounts);
        }
        /// <summary>
        /// Item点击命令
        /// </summary>
        /// <param name="appmodel"></param>
        public virtual void OnItemClickCommand(AppItemModel appmodel)
        {
            // Three outcomes. No item selected clears the box and disables the app option. All
            // checkable items selected checks the box. Anything in between sets null and
            // Selecthalf. Example: 5 checkable and 2 selected gives null. The first test counts
            // any selected item, the second only checkable ones.
            Selecthalf = false;
            // Stops the IsTotalSelect assignments below from running SelectAllChanged and changing
            // the user's selection.
            isSelecting = true;
            if (!AppDataList.Any(J => J.IsSelect))
            {
                IsTotalSelect = false;
                AppEnaled = false;
            }
            else if (AppDataList.Count(J => J.IsSelect && J.IsCheckAble) == AppDataList.Count(J => J.IsCheckAble))
            {
                AppEnaled = true;
                IsTotalSelect = true;
            }
            else
            {
                Selecthalf = true;
                IsTotalSelect = null;
                AppEnaled = true;
            }
            // The numerator counts every selected item, checkable or not, and the denominator
            // counts only checkable items.
            TotalItems = GetSelectAppCountDescription(AppDataList.Count(I => I.IsSelect), AppDataList.Count(j => j.IsCheckAble));
            isSelecting = false;
        }
        public void InitionData()
        {
            // These steps run on the calling thread. The login list is loaded before the
            // background task starts, so GetAppData can read it.
            LoadDataVisibility = Visibility.Visible;
            SelectionAllVisibility = Visibility.Collapsed;
            LoginAppleIDList = _appStore.GetAllLoginfo();
            QuestionTip = string.Format(GetResourceValue("T_Transfer_Question"), DeviceName);
            iscancel = false;
            // When QueryKey is blank or there is no connection, BackupData keeps whatever it
            // already held. A list set earlier is still used, and a null or empty one falls back
            // to the device query.
            FunctionInvoke.InvokeByTaskFactory(() =>
            {
                if (!string.IsNullOrWhiteSpace(QueryKey))
                {
                    if (Win32API.VerifyInternetConnected())
                    {
                        BackupData = _queryApp.GetAppListByQueryKey(QueryKey);
                    }
                    else
                    {
                        Trace.TraceInformation("internet Occur Error,Please Comfirm the internet is Connection.");
                    }
                }

                if (BackupData == null || !BackupData.Any())
                {
                    GetAppDataByDevice();
                }
                else
                {
                    GetAppDataByBackup(BackupData);
                }
            });
        }
        protected virtual void SelectAllChanged()
        {
            if (isSelecting)
                return;
            // If the last recompute left a partial selection, any change of the box selects all
            // checkable items, even a change to false. Items with IsCheckAble false are never
            // touched here.
            if (IsTotalSelect == true || Selecthalf)
            {
                AppDataList.ToList().ForEach(p =>
                {
                    if (p.IsCheckAble)
                    {
                        p.IsSelect = true;
                    }
                });
            }
            else
            {
                AppDataList.ToList().ForEach(p =>
                {
                    if (p.IsCheckAble)
                    {
                        p.IsSelect = false;
                    }
                });
            }
            TotalItems = GetSelectAppCountDescription(AppDataList.Count(I => I.IsSelect), AppDataList.Count(j => j.IsCheckAble));
        }
        /// <summary>
        /// Queued for the main thread after the add loop. An empty list hides select-all, disables
        /// the app-data option and does not raise LoadAppCompleteEvent.
        /// </summary>
        private void UpdateAppList()
        {
            if (AppDataList.Count == 0)
            {
                SelectionAllVisibility = Visibility.Collapsed;
                AppDataEnaled = false;
                return;
            }
            // Select-all is shown in every case except a target of appTrans with a source that is
            // not appTrans.
            if (targetDeviceType != TransferDataType.appTrans || sourceDeviceType == TransferDataType.appTrans)
            {
                SelectionAllVisibility = Visibility.Visible;
            }
            AppDataEnaled = true;
            TotalItems = GetSelectAppCountDescription(AppDataList.Count(I => I.IsSelect), AppDataList.Count(j => j.IsCheckAble));
            LoadAppCompleteEvent?.Invoke();
        }

        /// <summary>
        /// 根据设备查找需要更新的App列表并开启线程获取图标
        /// </summary>
        private void GetAppDataByDevice()
        {
            string deviceID = DeviceID;
            // The device query runs on the InitionData background task, and its result goes
            // through the same GetAppData path as backup data.
            var backupInfo = _queryApp.GetDeviceAppList(deviceID, true);
            Trace.TraceInformation(string.Format("===== Query {0} app ==========", backupInfo.Count));
            GetAppData(backupInfo);
        }
        /// <summary>
        /// 加载备份中的App列表
        /// </summary>
        /// <param name="backupPath">备份中的App列表</param>
        public void GetAppDataByBackup(List<DeviceAppModel> backupPath)
        {
            GetAppData(backupPath);
        }

        private void GetAppData(List<DeviceAppModel> deviceAppModels)
        {
            if (deviceAppModels != null && deviceAppModels.Count > 0)
            {
                TipVisiblity = Visibility.Visible;
                // Transfers with appTrans on either side hide the option panel and the tip.
                // Otherwise the panel is shown only on the verify page and is left as it was when
                // not.
                if (targetDeviceType == TransferDataType.appTrans || sourceDeviceType == TransferDataType.appTrans)
                {
                    AppOrAppDataPanel = Visibility.Collapsed;
                    TipVisiblity = Visibility.Collapsed;
                }
                else if(IsVerifPage)
                {
                    AppOrAppDataPanel = Visibility.Visible;  //应用备份选项
                }

                List<AppItemModel> addedModels = new List<AppItemModel>();
                foreach (var t in deviceAppModels)
                {
                    // Entries without a display name are dropped, and so is the app whose bundle
                    // ID matches the literal below in any case.
                    if (string.IsNullOrWhiteSpace(t.DisplayName))
                    {
                        Trace.TraceWarning("Poor network：" + t.DisplayName + " Get failed！");
                        continue;
                    }
                    else if (t.BundleID.ToLower() == "com.calrivio.apptrans".ToLower())
                    {
                        //屏蔽此App
                        continue;
                    }
                    // AppleID is stored lower-cased, but IsVertify is decided from the raw
                    // AppStoreID, so a login-list entry that differs only in case does not mark
                    // the item verified.
                    var model = new AppItemModel
                    {
                        AppleID = t.AppStoreID?.ToLower()/*跨平台不区分大小写*/,
                        AppName = t.DisplayName,
                        Version = t.DisplayVersion,
                        StoreFront = t.StoreFront,
                        IsApk = t.IsAndroid,
                        //Android应用不需要再授权 + 用登陆账户保证那些是登录过了的 直接修改为已经验证过了
                        IsVertify = !t.IsAndroid && !IsRestore && LoginAppleIDList.Contains(t.AppStoreID),
                        CommandText = CommandText,
                        AppSize = t.Size,
                        //数据大小从SDM中查询
                        documentsize = t.DocumentSize,
                        DownLoadUrl = t.DownloadURL,
                        LocalPath = t.LocalPath,
                        IcoBytes = t.IconBytes,
                        DataType = AppDataType.All,
                        IcoUrl = t.IconUrl,
                        BundleID = t.BundleID,
                        IsCheckAble = true
                    };//App信息，初始化名称，版本号，跨平台APPID

                    // Items whose account is already logged in show the login-success tip at once,
                    // except in restore mode.
                    if (!IsRestore && LoginAppleIDList.Contains(t.AppStoreID))
                    {
                        model.ErrorTips = GetResourceValue("AppStore_LoginIn_Success");
                    }
                    // A single app-only backup entry in restore mode unchecks app data. Through
                    // DataTypeChanged that forces AppChecked on and DataType to App. UpdateAppList
                    // later sets AppDataEnaled to true again when the list is not empty.
                    if (t.AppDataType == AppDataType.App && IsRestore) //仅备份应用 只支持应用备份
                    {
                        AppDataChecked = false;
                        AppDataEnaled = false;
                    }
                    // The verify button shows whenever Android is on either side or in restore
                    // mode. The main-thread step below hides it again when the source is appTrans.
                    if (targetDeviceType == TransferDataType.Android || sourceDeviceType == TransferDataType.Android || IsRestore)
                    {
                        model.VertifyButtonVisibility = Visibility.Visible;
                    }
                    // The short version is used only when it parses as System.Version. Example:
                    // "2.3.1" is used, while "2.3 beta" falls back to DisplayVersion. IOSVersion
                    // is set only when a short version exists.
                    if (!string.IsNullOrEmpty(t.DisplayShortVersion))
                    {
                        Version ver = null;
                        if (Version.TryParse(t.DisplayShortVersion, out ver))
                        {
                            model.Version = t.DisplayShortVersion;
                            if (string.IsNullOrEmpty(model.Version))
                            {
                                model.Version = "...";
                            }
                        }
                        else
                        {
                            model.Version = t.DisplayVersion;
                        }
                        model.IOSVersion = model.Version;
                    }
                    // The prefix check is case-sensitive on the raw AppStoreID. Such items stay
                    // listed but cannot be selected and are greyed out, except when the target is
                    // appTrans.
                    if (targetDeviceType != TransferDataType.appTrans && t.AppStoreID != null && t.AppStoreID.StartsWith("share_appleid"))
                    {
                        //共享账户 不允许下载跨平台
                        model.IsCheckAble = false;
                        model.APKLoadColor = GetBrushValue("Brush_ListViewItem_APKLoading");
                        model.CharForeGround = GetBrushValue("Brush_Foreground_Disabled");
                        model.VerifyForeGround = GetBrushValue("Brush_Foreground_Disabled");
                        model.ErrorTips = GetResourceValue("Transfer_Choose_ShareApp");
                    }
                    // For Android to appTrans, the items that are kept are shown disabled through
                    // a queued main-thread update. Items whose bundle ID is com.viber or
                    // jp.naver.line are left out of the list entirely.
                    if (targetDeviceType == TransferDataType.appTrans && sourceDeviceType == TransferDataType.Android)
                    {
                        FunctionInvoke.InvokeByMainThread(() =>
                        {
                            model.ErrorTips = GetResourceValue("Transfer_Android_Matching");
                            model.IsCheckAble = false;
                            model.APKLoadColor = GetBrushValue("Brush_ListViewItem_APKLoading");
                            model.CharForeGround = GetBrushValue("Brush_Foreground_Disabled");
                        });
                        if (model.BundleID.ToLower() == "com.viber".ToLower() || model.BundleID.ToLower() == "jp.naver.line".ToLower())
                        {
                            continue;
                        }
                    }

                    // addedModels keeps the items in order for the upgrade checks and icon
                    // loading, while the add to AppDataList itself is queued separately.
                    addedModels.Add(model);
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        //ios移动过来的数据不需要验证
                        if (sourceDeviceType == TransferDataType.appTrans)
                        {
                            model.VertifyButtonVisibility = Visibility.Collapsed;
                        }
                        AppDataList.Add(model);
                    });
                }
                // Upgrade checks run only outside restore mode and with appTrans on neither side.
                // They run on a separate thread, so GetAppData goes on to icon loading without
                // waiting for them.
                if (!IsRestore && sourceDeviceType != TransferDataType.appTrans && targetDeviceType != TransferDataType.appTrans)
                {
                    FunctionInvoke.InvokeByThread(() =>
                    {
                        if (addedModels.Count > 0)
                        {
                            this._semaphoreTool = new SemaphoreTool(addedModels.Count, 6);
                            foreach (var item in addedModels)
                            {
                                // Cancelling stops new lookups from being queued. Lookups already
                                // queued keep running.
                                if (iscancel)
                                {
                                    break;
                                }
                                this._semaphoreTool.InvokeByTask(data =>
                                {
                                    AppItemModel appItem = (AppItemModel)data;
                                    // data and item are the same object here. An answer with no
                                    // exception and zero results marks the app as off the shelf
                                    // and unselectable. A null result or an exception message
                                    // leaves the item checkable.
                                    AppUpgradeResult upgradeResult = _appStore.GetAppUpgradeInfoByAppKey(item.BundleID,item.StoreFront);
                                    if (upgradeResult != null && string.IsNullOrEmpty(upgradeResult.ExceptionMsg) && upgradeResult.resultCount == 0)
                                    {
                                        appItem.ErrorTips = GetResourceValue("T_SelectApp_Offshelf");
                                        appItem.IsCheckAble = false;
                                    }
                                }, item);
                            }
                            // Blocks only the worker thread started above, not the loading task or
                            // the UI.
                            this._semaphoreTool.WaitAllFinish();

                        }
                    });
                }
                // Set from the background task before the queued adds are known to have run.
                AppListVisibility = Visibility.Visible;
                LoadDataVisibility = Visibility.Collapsed;
                FunctionInvoke.InvokeByMainThread(() =>
                {
                    UpdateAppList();
                });
                // Icons load on the calling background task after the adds have been queued. The
                // local list holds every item queued for adding, whether or not its Add has run.
                LoadedIcon(addedModels);
            }
            else
            {
                // Null or empty input shows the no-data placeholder and hides the option panel and
                // tip. UpdateAppList is not called, so LoadAppCompleteEvent is not raised.
                NoDataVisibility = Visibility.Visible;
                AppOrAppDataPanel = Visibility.Collapsed;
                TipVisiblity = Visibility.Collapsed;
                AppListVisibility = Visibility.Visible;
                LoadDataVisibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// 加载App图标
        /// </summary>
        /// <param name="appDataList">需要获取图标的集合</param>
        protected void LoadedIcon(List<AppItemModel> appDataList)
        {
            // Runs one item at a time on the calling thread. Missing bytes are fetched per
            // BundleID and stored on the model, so a later call skips the fetch. Only the bitmap
            // conversion is handed to the main-thread invoke, and items still without bytes get no
            // IcoSource.
            appDataList.ForEach(p =>
            {
                if (p.IcoBytes == null)
                {
                    p.IcoBytes = _queryApp.GetAppIconBytes(DeviceID, p.BundleID);
                }
                if (p.IcoBytes != null)
                {
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        p.IcoSource = ImageHelper.GetBitMapSource(p.IcoBytes);
                    });
                }
            });
        }

        public override string HomeTitle { get; set; }

        /// <summary>
        /// The step is fixed at SelectData for every instance.
        /// </summary>
        public override Step CurrentStep
        {
            get
            {
                return Step.SelectData;
            }
        }
        private Visibility _refreshVisibility;

        /// <summary>
        /// When this list is non-empty after InitionData's lookup, the app list is built from it
        /// instead of from the device.
        /// </summary>
        public List<DeviceAppModel> BackupData { get; set; }

        public DelegateCommand TotalCheckBoxCommand { get; }

        public string DeviceName { get; set; }

        public Visibility RefreshVisibility
        {
            get
            {
                return _refreshVisibility;
            }
            set
            {
                SetProperty(ref _refreshVisibility, value, nameof(RefreshVisibility));
            }
        }
        /// <summary>
        /// 目标设备ID
        /// </summary>
        public string TargetDeviceID { get; set; }
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            // The list is scrolled back to the top on every load, including when returning to this
            // step.
            ScrollViewer scrollViewer = UITool.FindVisualChild<ScrollViewer>(routedEventArgs.OriginalSource as FrameworkElement);
            if (scrollViewer != null)
            {
                scrollViewer.ScrollToTop();
            }
            //第一次进来
            if (!Journal.CanGoForward)
            {
                AppDataList.Clear();
                IsTotalSelect = false;
                SelectionAllVisibility = Visibility.Collapsed;
                AppOrAppDataPanel = Visibility.Collapsed;
                TipVisiblity = Visibility.Collapsed;
                AppListVisibility = Visibility.Collapsed;
                LoadDataVisibility = Visibility.Visible;
                InitionData();
            }
            else
            {
                //进行设备状态检查
                if (CheckDeviceStatus())
                {
                    OnBack();
                    return;
                }
            }
        }

        /// <summary>
        /// Returns true when the step must go back. Restore mode never does. Otherwise a missing
        /// DeviceID, or a missing TargetDeviceID when the target is not appleID, sends it back.
        /// </summary>
        private bool CheckDeviceStatus()
        {
            if (IsRestore)
            {
                return false;
            }
            if (string.IsNullOrEmpty(DeviceID))
            {
                return true;
            }
            if (targetDeviceType != TransferDataType.appleID && string.IsNullOrEmpty(TargetDeviceID))
            {
                return true;
            }
            return false;
        }

        public override void OnHome()
        {
            base.OnHome();
        }

        /// <summary>
        /// Base navigation runs first, then the cancel flag and SkipThread stop pending upgrade
        /// checks. Before any check run, _semaphoreTool is null and only the flag is set.
        /// </summary>
        public override void OnBack()
        {
            base.OnBack();
            iscancel = true;
            if (this._semaphoreTool != null)
            {
                this._semaphoreTool.SkipThread();
            }
        }

        protected override void Android_DisConnectionNotification(string devPtr)
        {
            base.Android_DisConnectionNotification(devPtr);
            CheckDisConnectedDevice(devPtr);
        }

        protected override void Apple_DisConnectionNotification(string devPtr)
        {
            base.Apple_DisConnectionNotification(devPtr);
            CheckDisConnectedDevice(devPtr);
        }

        /// <summary>
        /// The source device is matched first, and the target only when the target is not appleID.
        /// DeviceDisconnect is called for every notification, whether or not a device matched.
        /// </summary>
        private void CheckDisConnectedDevice(string devPtr)
        {
            if (devPtr.Equals(DeviceID))
            {
                OnBack();
            }
            else if (targetDeviceType != TransferDataType.appleID && TargetDeviceID.Equals(devPtr))
            {
                OnBack();
            }
            DeviceDisconnect(devPtr);
        }

        protected virtual void DeviceDisconnect(string devPtr) { }

        /// <summary>
        /// Always moves to the next step and returns true, without checking the selected data type.
        /// </summary>
        public bool CheckDataType()
        {                      
            base.OnNext();
            return true;
        }

       

        /// <summary>
        /// 账户认证
        /// </summary>
        public virtual void VerifyExecute(AppItemModel obj = null)
        {
            // With no item given, the distinct unverified Apple IDs (exact-case match) are
            // collected, skipping empty and "share_appleid" entries. Example: IDs "a", "a",
            // "share_appleid1" and a verified "b" give ["a"]. With an item given, only its AppleID
            // is used, even if it is empty or already verified.
            var accounts = new List<string>();
            if (obj == null)
            {
                for (var i = 0; i < AppDataList.Count; i++)
                {
                    if (string.IsNullOrEmpty(AppDataList[i].AppleID) || AppDataList[i].IsVertify)
                    {
                        continue;
                    }
                    if (!accounts.Exists(p => p == (AppDataList[i].AppleID)) && !AppDataList[i].AppleID.StartsWith("share_appleid"))
                    {
                        accounts.Add(AppDataList[i].AppleID);
                    }
                }
            }
            else
            {
                accounts.Add(obj.AppleID);
            }

            //满足跳转条件
            if (accounts.Count == 0)
                return;

            // The login result is ignored, and the item updates inside OpenLoginWindow are the
            // only effect.
            OpenLoginWindow(accounts);
        }


        /// <summary>
        /// 判断是否是社交账户应用
        /// </summary>
        protected bool CheckIsSocialApp(string bundleID)
        {
            return socialAppID.Contains(bundleID);
        }

        private bool OpenLoginWindow(List<string> accounts)
        {
            // DeviceName goes in as the title and the account list as the description. The
            // callback's assignment is read right after ShowDialog returns, and a null result
            // counts as no login.
            List<string> LoginResult = new List<string>();
            var param = new DialogParameters();
            param.Add(ConfirmationWindowTextType.Title, DeviceName);
            param.Add(ConfirmationWindowTextType.Descrption, accounts);
            DialogService.ShowDialog(PopupWindowType.LoginAppStoreID, param, result =>
            {
                LoginResult = result.Parameters.GetValue<List<string>>(PopupWindowParameter._popupWindowResult);
            });
            //返回已经登录成功 的账户
            if (LoginResult?.Count > 0)
            {
                LoginAppleIDList = _appStore.GetAllLoginfo();
                //前提条件必须为多账号
                LoginResult.ForEach(i =>
                {
                    foreach (var m in AppDataList)
                    {
                        if (m.AppleID == i)
                        {
                            m.IsVertify = true;
                            m.ErrorTips = GetResourceValue("AppStore_LoginIn_Success");
                            m.VertifyButtonVisibility = Visibility.Collapsed;
                        }
                        else if (string.IsNullOrEmpty(m.AppleID))
                        {

                            //将登录的ID赋值
                            m.IsVertify = true;
                            OtherAppleID = i;
                            m.AppleID = i;
                            m.ErrorTips = GetResourceValue("AppStore_LoginIn_Success");
                            m.VertifyButtonVisibility = Visibility.Collapsed;
                        }
                    }
                });
                //登录的各商店ID完全跟认证列表一致
                if (accounts.Count == LoginResult.Count)
                {
                    return true;
                }

                return false;
            }
            // Reached only when no account logged in. Selected items that are not verified are
            // deselected, and verified ones keep their state.
            AppDataList.ToList().ForEach(i =>
            {
                i.IsSelect = (i.IsSelect && i.IsVertify);
            });
            return false;
        }

        #region 全选框
        /// <summary>
        /// Set by OnItemClickCommand when some but not all checkable items are selected, and read
        /// by SelectAllChanged to decide to select all.
        /// </summary>
        bool Selecthalf;
        #endregion
        #region VIP
        /// <summary>
        /// Starts as true. GetAppData shows the option panel only while this is true and appTrans
        /// is on neither side.
        /// </summary>
        bool _isVerifPage = true;

        public bool IsVerifPage
        {
            get { return _isVerifPage; }
            set { SetProperty(ref _isVerifPage, value, nameof(IsVerifPage)); }
        }
        #endregion
    }
}

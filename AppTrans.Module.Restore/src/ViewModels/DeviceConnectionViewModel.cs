/*
 * View model for the restore step where the user picks a connected target device for a chosen
 * backup. On navigation it reads the RestoreParameter and sets the screen name, source title,
 * empty-list tip, backup name and time. Device notifications from the base class add and remove
 * entries in DeviceList. Each change is routed through the main thread, and the title and
 * restore-button state follow whether the list has entries. The restore command records analytics
 * values, rejects cross-platform AppTrans restores and copies the selected device into the
 * parameter. It then navigates to one of three pages; a Google source with an iOS target must
 * first pass CheckIOSContinue.
 */
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.Enums.DeviceData;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Module.Base;
using AppTrans.Module.Base.DeviceInfo;
using AppTrans.Module.Base.Enums;
using CommonServiceLocator;
using calriVio.Analysis.GoogleTracing;
using calriVio.Core.iTunesSupport.Application;
using calriVio.Interactive.Models.DeviceModel;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Utilities.Config;
using calriVio.Utilities.Disk;
using calriVio.Utilities.FileFolderDialog;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.UnitConversion;
using Prism.Commands;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using calriVio.Utilities.ThreadInvoke;

namespace AppTrans.Module.Restore.ViewModels {
    public class DeviceConnectionViewModel : StepModuleBase {

        /// <summary>
        /// Assigned only in OnNavigatedTo when the "RestoreParameter" key is present.
        /// OnRestoreCommand, OnOpenConnectionWindowCommand and CheckIOSContinue read it without a
        /// null check, so navigation must have supplied it.
        /// </summary>
        private Parameter.RestoreParameter _restoreParameter = null;
        /// <summary>
        /// Target devices shown to the user. The entry whose IsCheck is true is the one
        /// OnRestoreCommand uses. Handlers add and remove entries through
        /// FunctionInvoke.InvokeByMainThread.
        /// </summary>
        public ObservableCollection<CbxBaseData> DeviceList { get; } = new ObservableCollection<CbxBaseData>();

        /// <summary>
        /// BackupCommand is wired to OnRestoreCommand, so the button bound to it starts the restore
        /// flow.
        /// </summary>
        public DeviceConnectionViewModel() {
            HomeTitle = "R_Main_Title";

            BackupCommand = new DelegateCommand(OnRestoreCommand);
            ChangePathCommand = new DelegateCommand(OnChangePathCommand);
            ChangeBackupEncryptCommand = new DelegateCommand(OnChangeBackupEncryptCommand);
            OpenConnectionWindowCommand = new DelegateCommand(OnOpenConnectionWindowCommand);
            DeviceSelectionChanged = new DelegateCommand<SelectionChangedEventArgs>(OnDeviceChanged);
        }

        private string _noConnectionDeviceTip;
        public string NoConnectionDeviceTip {
            get { return _noConnectionDeviceTip; }
            set { SetProperty(ref _noConnectionDeviceTip, value); }
        }

        public DelegateCommand BackupCommand { get; }
        /// <summary>
        /// 打开连接指导页面
        /// </summary>
        public DelegateCommand OpenConnectionWindowCommand { get; }
        /// <summary>
        /// 修改PC存储位置
        /// </summary>
        public DelegateCommand ChangePathCommand { get; }
        /// <summary>
        /// Device切换事件
        /// </summary>
        public DelegateCommand<SelectionChangedEventArgs> DeviceSelectionChanged { get; private set; }
        /// <summary>
        /// 修改是否加密备份
        /// </summary>
        public DelegateCommand ChangeBackupEncryptCommand { get; private set; }

        private string _currentPCName;
        public string CurrentPCName {
            get { return _currentPCName; }
            set { SetProperty(ref _currentPCName, value); }
        }

        private DateTime _backupTime;
        /// <summary>
        /// 备份时间
        /// </summary>
        public DateTime BackupTime {
            get { return _backupTime; }
            set { SetProperty(ref _backupTime, value); }
        }

        private string _popTitle;
        public string PopTitle {
            get { return _popTitle; }
            set { SetProperty(ref _popTitle, value); }
        }

        private string _restoreSourceTitle;
        /// <summary>
        /// 源备份记录是itunes还是AppTrans
        /// </summary>
        public string RestoreSourceTitle {
            get { return _restoreSourceTitle; }
            set { SetProperty(ref _restoreSourceTitle, value); }
        }

        private string _popupExplain;
        public string PopupExplain {
            get { return _popupExplain; }
            set { SetProperty(ref _popupExplain, value); }
        }

        /// <summary>
        /// Set to true by CheckIOSContinue and reset to false on each exit path of OnRestoreCommand
        /// that follows the source checks, and on every navigation to this page.
        /// </summary>
        private bool _isChecking;
        public bool isChecking {
            get { return _isChecking; }
            set { SetProperty(ref _isChecking, value); }
        }

        private string _currentPCInfo;
        public string CurrentPCInfo {
            get { return _currentPCInfo; }
            set { SetProperty(ref _currentPCInfo, value); }
        }

        private string _backupPath;
        /// <summary>
        /// 备份数据存放的路径
        /// </summary>
        public string BackupPath {
            get { return _backupPath; }
            set { SetProperty(ref _backupPath, value); }
        }

        private string _title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        private bool _isShowEncryptBackup;
        public bool IsShowEncryptBackup {
            get { return _isShowEncryptBackup; }
            set { SetProperty(ref _isShowEncryptBackup, value); }
        }

        /// <summary>
        /// Set true whenever CreateDevice accepts a device. Set false when a disconnect or
        /// selection change leaves DeviceList empty.
        /// </summary>
        private bool _btnBackupIsEnable;
        public bool BtnBackupIsEnable {
            get { return _btnBackupIsEnable; }
            set { SetProperty(ref _btnBackupIsEnable, value); }
        }

        private bool _openPopup;
        public bool OpenPopup {
            get { return _openPopup; }
            set { SetProperty(ref _openPopup, value); }
        }

        private bool _isDeviceEncrpyted;
        public bool IsDeviceEncrpyted {
            get { return _isDeviceEncrpyted; }
            set { SetProperty(ref _isDeviceEncrpyted, value); }
        }
        private Brush _leftLine;
        public Brush LeftLine {
            get { return _leftLine; }
            set { SetProperty(ref _leftLine, value); }
        }
        private Brush _rightLine;
        public Brush RightLine {
            get { return _rightLine; }
            set { SetProperty(ref _rightLine, value); }
        }
        private string homeTitle;
        public override string HomeTitle {
            get { return homeTitle; }
            set { SetProperty(ref homeTitle, value); }
        }

        /// <summary>
        /// Without the "RestoreParameter" key, only isChecking and the title are refreshed, and the
        /// backup fields keep their previous values.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext) {
            base.OnNavigatedTo(navigationContext);

            isChecking = false;

            if (NavigationParameters.ContainsKey("RestoreParameter")) {
                _restoreParameter = NavigationParameters.GetValue<Parameter.RestoreParameter>("RestoreParameter");

                // Google shares the "AppTrans Backup Restore" screen name but gets its own source
                // title.
                switch (_restoreParameter.RestoreSourcetType) {
                    case Enums.RestoreSourcetTypeEnum.iTunes:
                        CommonInfo.GetInstance().ScreenName = "iTunes Backup Restore";
                        RestoreSourceTitle = GetResourceValue("R_Main_Itunes_Title");
                        break;
                    case Enums.RestoreSourcetTypeEnum.AppTrans:
                        CommonInfo.GetInstance().ScreenName = "AppTrans Backup Restore";
                        RestoreSourceTitle = GetResourceValue("R_Main_App_Title");
                        break;
                    case Enums.RestoreSourcetTypeEnum.Google:
                        CommonInfo.GetInstance().ScreenName = "AppTrans Backup Restore";
                        RestoreSourceTitle = GetResourceValue("R_Main_Google_Title");
                        break;
                }

                // For non-iTunes sources, the tip follows the backup's Version string: "iOS 15"
                // contains "iOS" and picks Connect_NoIOS_Device, and any other text picks
                // Connect_NoAndroid_Device.
                if (_restoreParameter.RestoreSourcetType == Enums.RestoreSourcetTypeEnum.iTunes) {
                    NoConnectionDeviceTip = GetResourceValue("Connect_No_Device");
                } else {
                    NoConnectionDeviceTip = GetResourceValue(_restoreParameter.SelectBackupItem.Version.Contains("iOS") ? "Connect_NoIOS_Device" : "Connect_NoAndroid_Device");
                }
                
                // CurrentPCName and BackupTime display the chosen backup's name and creation date.
                CurrentPCName = _restoreParameter.SelectBackupItem.BackupName;
                BackupTime = _restoreParameter.SelectBackupItem.CreateDate;
            }

            UpdateTitle();
        }

        /// <summary>
        /// Home from this step returns to the restore home page.
        /// </summary>
        public override void OnHome() {
            base.OnHome();
            ToNextPage("Main_Restore_Home");
        }

        /// <summary>
        /// Called after every list change and on navigation, so the heading switches between the
        /// connected and not-connected text as devices come and go.
        /// </summary>
        private void UpdateTitle() {
            if (DeviceList.Any()) {
                Title = GetResourceValue("R_Connect_Title");
            } else {
                Title = GetResourceValue("R_NoConnect_Title");
            }
        }

        /// <summary>
        /// 苹果设备连接状态改变时的事件
        /// </summary>
        /// <param name="devPtr"></param>
        /// <param name="connectMode"></param>
        protected override void Apple_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode)
        {
            // Builds device info from the connection pointer. CreateDevice drops it when the
            // refresh produced no serial number.
            base.Apple_NormalConnectionNotification(devPtr, connectMode);

            AppleDeviceInfo device = new AppleDeviceInfo();
            device.Refresh(devPtr);
            CreateDevice(device);
        }
        /// <summary>
        /// 和设备断开链接的事件处理
        /// </summary>
        /// <param name="devPtr"></param>
        protected override void Apple_DisConnectionNotification(string devPtr)
        {
            base.Apple_DisConnectionNotification(devPtr);
            
            if (DeviceList.Any()) {
                // Entries are matched by DeviceID against the pointer. When none matches, the list
                // and the button are left alone and only the title is refreshed.
                var findDevice = DeviceList.FirstOrDefault(p => devPtr.Equals(p.DeviceID));
                if (findDevice != null) {
                    FunctionInvoke.InvokeByMainThread(() => { DeviceList.Remove(findDevice); });
                    // The emptiness check runs after the removal has been handed to the main
                    // thread, and disables the restore button once no device remains.
                    if (!DeviceList.Any()) {
                        BtnBackupIsEnable = false;
                    }
                }
            }
            UpdateTitle();
        }

        /// <summary>
        /// Same flow as the Apple handler, using Android device info.
        /// </summary>
        protected override void Android_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode) {
            AndoridDeviceInfo device = new AndoridDeviceInfo();
            device.Refresh(devPtr);
            CreateDevice(device);
        }

        protected override void Android_DisConnectionNotification(string devPtr) {
            base.Android_DisConnectionNotification(devPtr);

            if (DeviceList.Any()) {
                // Removal mirrors the Apple disconnect handler: match by DeviceID, remove on the
                // main thread, and disable the button when the list is empty.
                var findDevice = DeviceList.FirstOrDefault(p => devPtr.Equals(p.DeviceID));
                if (findDevice != null) {
                    FunctionInvoke.InvokeByMainThread(() => { DeviceList.Remove(findDevice); });
                    if (!DeviceList.Any()) {
                        BtnBackupIsEnable = false;
                    }
                }
            }
            UpdateTitle();
        }

        /// <summary>
        /// A device with a null or empty serial number is ignored. Otherwise it becomes a list
        /// item, and IsCheck is true only if the list was empty when checked, so the first accepted
        /// device becomes the default target.
        /// </summary>
        private void CreateDevice(Device device) {
            if (string.IsNullOrEmpty(device.SerialNumber)) {
                return;
            }

            var deviceItem = device.CreateDevice();
            deviceItem.IsCheck = !DeviceList.Any();
            FunctionInvoke.InvokeByMainThread(() => { DeviceList.Add(deviceItem); });

            BtnBackupIsEnable = true;
            UpdateTitle();
        }

        /// <summary>
        /// Result is "{free}{unit}/{total}{unit}" for the drive holding the path, or "--/--" for an
        /// empty path. The unit variable is passed by ref to each size call, so each number is
        /// followed by the unit that call chose.
        /// </summary>
        private string GetComputerFreeSize(string path) {
            UnitType type = UnitType.GB;
            if (string.IsNullOrEmpty(path)) {
                return "--/--";
            }
            DriveInfo driveInfo = DiskTool.GetHardDiskInfo(Directory.GetDirectoryRoot(path));
            return string.Format("{0}{1}/{2}{3}", UnitTool.GetFileSizeString(driveInfo.AvailableFreeSpace, 0, ref type), type, UnitTool.GetFileSizeString(driveInfo.TotalSize, 0, ref type), type);
        }

        /// <summary>
        /// When the list is empty the restore button is disabled; otherwise this handler changes no
        /// state.
        /// </summary>
        private void OnDeviceChanged(SelectionChangedEventArgs obj) {
            if (DeviceList.Any()) {
                DeviceList.FirstOrDefault(predicate => predicate.IsCheck);
            } else {
                BtnBackupIsEnable = false;
            }
        }

        private void OnChangeBackupEncryptCommand() {
        }

        private void OnRestoreCommand() {
            // With no checked device the command does nothing.
            var selectDevice = DeviceList.FirstOrDefault(predicate => predicate.IsCheck);
            if (selectDevice == null) {
                return;
            }

            // A new dictionary is created each run because Dictionary.Add throws on a duplicate
            // key. Reusing the old one would fail on a second click.
            _restoreParameter.GoogleTraceDic = new Dictionary<string, string>();

            //添加google trace
            switch (_restoreParameter.RestoreSourcetType) {
                case Enums.RestoreSourcetTypeEnum.iTunes:
                    TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.TransferiTunesBackup, EventAction.Click_TransferiTunesBackup_Next, "By:Click");
                    _restoreParameter.GoogleTraceDic.Add("cd4", "iTunes Backup");
                    break;
                case Enums.RestoreSourcetTypeEnum.AppTrans:
                    TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.TransferBackupAppData, EventAction.Click_TransferiOSDeviceAppData_Next, "By:Click");
                    _restoreParameter.GoogleTraceDic.Add("cd4", "AppTrans Backup");
                    break;
                case Enums.RestoreSourcetTypeEnum.Google:
                    _restoreParameter.GoogleTraceDic.Add("cd4", "");
                    break;
                default:
                    break;
            }

            //cd6
            string windowType = new UserAgent().GetWindowType();
            //cd5
            bool is3264 = Environment.Is64BitOperatingSystem;
            _restoreParameter.GoogleTraceDic.Add("cd5", is3264 ? "64" : "32");
            _restoreParameter.GoogleTraceDic.Add("cd6", windowType);
            _restoreParameter.GoogleTraceDic.Add("cd9", selectDevice.DeviceType.ToString());
            _restoreParameter.GoogleTraceDic.Add("cd7", selectDevice.ProductType);
            _restoreParameter.GoogleTraceDic.Add("cd8", selectDevice.DeviceFamilyType + selectDevice.Version?.ToString());


            // Only AppTrans backups are checked for platform: an iOS backup cannot go to an
            // Android device, and an Android backup cannot go to an iOS device. iTunes and Google
            // sources skip this check.
            if (_restoreParameter.RestoreSourcetType == Enums.RestoreSourcetTypeEnum.AppTrans) {
                //源备份记录是iOS，目标设备是Android，给出提示，不允许迁移
                if (_restoreParameter.BackupType == TransferDataType.iOS && selectDevice.DeviceType == DeviceTypeEnum.Android) {
                    OpenConfirmationWindow(string.Empty, GetResourceValue("Connect_Device_NotSupprot"), ConfirmationWindowButtonType.Ok);
                    isChecking = false;
                    return;
                }else if (_restoreParameter.BackupType == TransferDataType.Android && selectDevice.DeviceType == DeviceTypeEnum.iOS) {
                    OpenConfirmationWindow(string.Empty, GetResourceValue("Connect_Device_NotSupprot"), ConfirmationWindowButtonType.Ok);
                    isChecking = false;
                    return;
                }
            }

            // DeviceType maps Android to Android and every other device type to iPhone, and the
            // routing below relies on that.
            _restoreParameter.DeviceId = selectDevice.DeviceID;
            _restoreParameter.SerialNumber = selectDevice.SerialNumber;
            _restoreParameter.DeviceName = selectDevice.ViewName;
            _restoreParameter.DeviceType = selectDevice.DeviceType == DeviceTypeEnum.Android ? Enums.DeviceType.Android : Enums.DeviceType.iPhone;

            // NavigationParameters is replaced with a fresh set holding only the updated
            // RestoreParameter for the next page.
            NavigationParameters nav = new NavigationParameters();
            nav.Add("RestoreParameter", _restoreParameter);
            NavigationParameters = nav;

            //恢复到谷歌账号 
            if (_restoreParameter.RestoreSourcetType == Enums.RestoreSourcetTypeEnum.Google) {
                if (_restoreParameter.DeviceType == Enums.DeviceType.Android) {
                    ToNextPage("Main_Restore_GoogleWhatsAppRestoreGuider", NavigationParameters, true);
                } else {
                    if (!CheckIOSContinue()) {
                        isChecking = false;
                        return;
                    }
                    ToNextPage("Main_Restore_Transfer", NavigationParameters, true);
                }
            }//itunes或者AppTrans备份
            else {
                ToNextPage("Main_Restore_ConfirmAppDataList", NavigationParameters, true);
            }
            isChecking = false;
        }

        /// <summary>
        /// For iTunes the generic connection guide opens. Otherwise an Android backup opens the
        /// Android guide and anything else opens the iOS guide.
        /// </summary>
        private void OnOpenConnectionWindowCommand() {
            if (_restoreParameter.RestoreSourcetType == Enums.RestoreSourcetTypeEnum.iTunes) {
                DialogService.ShowDialog(PopupWindowType.DeviceConnectGuide);
            } else {
                DialogService.ShowDialog(_restoreParameter.BackupType == TransferDataType.Android ? PopupWindowType.AndroidConnectGuide : PopupWindowType.iOSConnectGuide);
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: Find My iPhone on, then WhatsApp
        /// missing. Passing both shows a login tip, and an encrypted connection then needs the
        /// backup password dialog to succeed. Each failure shows its own dialog on the main thread
        /// and returns false.
        /// </summary>
        private bool CheckIOSContinue() {
            isChecking = true;

            bool res = false;
            var devicemonitorService = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            // AppManager wraps the phone object the monitor service returns for the selected
            // device id, and the WhatsApp check below uses it.
            AppManager appManager = new AppManager(devicemonitorService.GetPhone(_restoreParameter.DeviceId));

            //检测find my iphone是否打开
            if (IsOpenFindMyiPhone(_restoreParameter.DeviceId)) {
                FunctionInvoke.InvokeByMainThread(() => {
                    AddDialogWindowParameter(PopupWindowParameter._deviceIdentity, (object)_restoreParameter.DeviceId);
                    OpenDialogWindow(PopupWindowType.ClosseFindMyiPhone);
                });

                return false;
            }

            //检测whatsapp是否安装
            if (!appManager.IsAppExist("net.whatsapp.WhatsApp")) {
                // Arguments are the target title, the device name and the device type. On this
                // path the type is always iPhone, because only non-Android targets reach
                // CheckIOSContinue.
                string tip = string.Format(GetResourceValue("GoogleWhatsAppRestore_InstallTip"), GetResourceValue("Connect_Target_Title"), _restoreParameter.DeviceName, _restoreParameter.DeviceType);
                FunctionInvoke.InvokeByMainThread(() => {
                    OpenConfirmationWindow(string.Empty, tip, ConfirmationWindowButtonType.Ok);
                });

                return false;
            }

            // The login tip is informational: it uses the same format arguments as the install tip
            // and does not change res.
            string msg = string.Format(GetResourceValue("GoogleWhatsAppRestore_LoginTip"), GetResourceValue("Connect_Target_Title"), _restoreParameter.DeviceName, _restoreParameter.DeviceType);
            FunctionInvoke.InvokeByMainThread(() => {
                OpenConfirmationWindow(string.Empty, msg, ConfirmationWindowButtonType.Ok);
            });

            //检查设备连接是否加密
            res = true;
            // The device is looked up again in the base class's full device list by DeviceId to
            // read its encryption flag.
            var deviceInfo = GetDeviceInfoAll().FirstOrDefault(j => j.DeviceId == _restoreParameter.DeviceId);
            if (deviceInfo.IsDeviceEncrpyted) {
                res = false;

                // For an encrypted connection, the result of the password dialog becomes the
                // method's result.
                FunctionInvoke.InvokeByMainThread(() => {
                    res = EncrytBackupPassWord(_restoreParameter.DeviceId, _restoreParameter.DeviceName);
                });
                return res;
            }

            return res;
        }

        /// <summary>
        /// The dialog gets the device name as title, the device id as description and the app temp
        /// path for unlocking. Prism's ShowDialog is modal, so the callback has set ret before it
        /// is returned. ret is true only when the dialog returns a non-empty string list.
        /// </summary>
        private bool EncrytBackupPassWord(string DeviceID, string CheckDeviceName) {
            bool ret = false;
            List<string> LoginResult = new List<string>();

            DialogParameters param = new DialogParameters();
            param.Add(ConfirmationWindowTextType.Title, CheckDeviceName);
            param.Add(ConfirmationWindowTextType.Descrption, DeviceID);
            param.Add(PopupWindowParameter._backupUnlock, ApplicationTool.GetAppDataTempPath());
            DialogService.ShowDialog(PopupWindowType.EncrytedIOSbackupPassword, param,
                result => {
                    LoginResult = result.Parameters.GetValue<List<string>>(PopupWindowParameter._popupWindowResult);
                    if (LoginResult == null || LoginResult?.Count == 0) {
                        ret = false;
                        return;
                    }
                    ret = true;
                });

            return ret;
        }

        /// <summary>
        /// 修改备份路径
        /// </summary>
        private void OnChangePathCommand() {
            // A cancelled dialog (empty result) or choosing the current path changes nothing.
            string path = ChooseDialogTool.OpenSelectFolderDialog("");
            if (string.IsNullOrEmpty(path) || path.Equals(BackupPath)) {
                return;
            }
            // Disk space is only recomputed when there was no previous path or the drive root
            // differs. For example, D:\A to D:\B keeps the old CurrentPCInfo, while D:\A to E:\B
            // refreshes it.
            if (string.IsNullOrEmpty(BackupPath) || !Directory.GetDirectoryRoot(path).Equals(Directory.GetDirectoryRoot(BackupPath))) {
                CurrentPCInfo = GetComputerFreeSize(path);
            }
            BackupPath = path;
            // The chosen path is saved to configuration under the general section's AppTrans
            // backup path key.
            ConfigTool.Instance.SetValueOfSecondNode(CRootKey.General, CSecondNodeKey.AppDataTransBackupPath, BackupPath);
        }

        /// <summary>
        /// The list is rebuilt from the base class's current device list on each load, so entries
        /// from an earlier visit do not linger. Every device passes through CreateDevice's
        /// serial-number filter, and the first accepted one is checked.
        /// </summary>
        public override void OnLoaded(RoutedEventArgs obj) {
            DeviceList.Clear();
            List<Device> deviceList = GetDeviceInfoAll();
            if (deviceList.Any()) {
                deviceList.ForEach(CreateDevice);
            }
        }

        /// <summary>
        /// Marks this page as the connect-device step in the step indicator.
        /// </summary>
        public override Theme.Default.Controls.Step CurrentStep => Theme.Default.Controls.Step.ConnectDevice;
    }
}

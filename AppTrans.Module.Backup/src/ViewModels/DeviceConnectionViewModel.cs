/*
 * Keeps a list of connected Apple and Android devices for the connection step of a backup, and
 * passes the chosen device and folder on to the next page. Connect and disconnect notifications
 * add or remove CbxBaseData entries, and the entry marked IsCheck counts as the selected device.
 * OnNavigatedTo must run first: it takes or creates the shared BackupParameter and loads the saved
 * backup folder from config. Selecting a device, changing the path and starting a backup all write
 * into that same parameter object. OnBackupCommand then hands the object to the app data list
 * page.
 */
using AppTrans.Interactive.Enums.DeviceData;
using AppTrans.Interactive.EventMessage;
using AppTrans.Interactive.EventMessage.Models;
using AppTrans.Module.Backup.Models;
using AppTrans.Module.Backup.Views;
using AppTrans.Module.Base;
using AppTrans.Module.Base.DeviceInfo;
using AppTrans.Module.Base.Enums;
using AppTrans.Theme.Default.Controls;
using calriVio.Analysis.GoogleTracing;
using calriVio.Interactive.Models.DeviceModel;
using calriVio.Utilities;
using calriVio.Utilities.Config;
using calriVio.Utilities.Disk;
using calriVio.Utilities.FileFolderDialog;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.UnitConversion;
using Prism.Commands;
using System.Windows.Controls;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Media;
using calriVio.Utilities.WPF.Dialog;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums.Transfer;

namespace AppTrans.Module.Backup.ViewModels
{
    public class DeviceConnectionViewModel: StepModuleBase
    {
        /// <summary>
        /// Shared state for the whole step. It is created in OnNavigatedTo if navigation supplied
        /// none, filled by OnDeviceChanged, OnBackupCommand, BackupTracing and OnChangePathCommand,
        /// and handed to the next page. OnLoaded and OnChangePathCommand use it without a null
        /// check, so they depend on OnNavigatedTo having run.
        /// </summary>
        private BackupParameter _backupParameter;
        private RedirectInfo _redirectInfo;
        /// <summary>
        /// Entries are matched by DeviceID (the device pointer) in the platform disconnect handlers
        /// and by SerialNumber in DeviceConnectEvent. At most one entry is expected to have IsCheck
        /// set.
        /// </summary>
        public ObservableCollection<CbxBaseData> DeviceList { get; } = new ObservableCollection<CbxBaseData>();

        public DeviceConnectionViewModel()
        {
            HomeTitle = "B_Main_Title";
            BackupCommand = new DelegateCommand(OnBackupCommand);
            ChangePathCommand = new DelegateCommand(OnChangePathCommand);
            ChangeBackupEncryptCommand = new DelegateCommand(OnChangeBackupEncryptCommand);
            OpenConnectionWindowCommand = new DelegateCommand(OnOpenConnectionWindowCommand);
            DeviceSelectionChanged = new DelegateCommand<SelectionChangedEventArgs>(OnDeviceChanged);
        }

        #region UI显示参数
        private string _currentPCName;
        public string CurrentPCName
        {
            get { return _currentPCName; }
            set { SetProperty(ref _currentPCName, value); }
        }

        private string _popTitle;
        public string PopTitle
        {
            get { return _popTitle; }
            set { SetProperty(ref _popTitle, value); }
        }

        private string _popupExplain;

        public string PopupExplain
        {
            get { return _popupExplain; }
            set { SetProperty(ref _popupExplain, value); }
        }

        private string _currentPCInfo;
        public string CurrentPCInfo
        {
            get
            {
                return _currentPCInfo;
            }
            set { SetProperty(ref _currentPCInfo, value); }
        }

        private string _backupPath;
        public string BackupPath
        {
            get
            {
                return _backupPath;
            }
            set
            {
                SetProperty(ref _backupPath, value);
            }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }
        private bool _isShowEncryptBackup;
        public bool IsShowEncryptBackup
        {
            get { return _isShowEncryptBackup; }
            set { SetProperty(ref _isShowEncryptBackup, value); }
        }

        /// <summary>
        /// Set true whenever a device is added or selected, and false when the last entry is
        /// removed. OnBackupCommand still checks for a checked entry itself.
        /// </summary>
        private bool _btnBackupIsEnable;
        public bool BtnBackupIsEnable
        {
            get { return _btnBackupIsEnable; }
            set { SetProperty(ref _btnBackupIsEnable, value); }
        }

        private bool _openPopup;
        public bool OpenPopup
        {
            get { return _openPopup; }
            set { SetProperty(ref _openPopup, value); }
        }

        private bool _isDeviceEncrpyted;
        public bool IsDeviceEncrpyted
        {
            get { return _isDeviceEncrpyted; }
            set { SetProperty(ref _isDeviceEncrpyted, value); }
        }

        /// <summary>
        /// Set through GetBrushValue to the hover button brush while any device is listed and to
        /// the dotted line brush otherwise. Only OnNavigatedTo and DeviceConnectEvent recompute it.
        /// </summary>
        private Brush _leftLine;
        public Brush LeftLine
        {
            get { return _leftLine; }
            set { SetProperty(ref _leftLine, value); }
        }

        private Brush _rightLine;
        public Brush RightLine
        {
            get { return _rightLine; }
            set { SetProperty(ref _rightLine, value); }
        }

        private string homeTitle;
        public override string HomeTitle
        {
            get { return homeTitle; }
            set { SetProperty(ref homeTitle, value); }
        }
        #endregion

        #region NavigationAware
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            CommonInfo.GetInstance().ScreenName = "App Backup";
            // The parameter is optional, so a missing value falls back to a fresh BackupParameter.
            // This keeps the later dereferences valid.
            _backupParameter = navigationContext.Parameters.GetValue<BackupParameter>("BackupParameter");
            if (_backupParameter == null)
            {
                _backupParameter = new BackupParameter();
            }
            _redirectInfo = _backupParameter?.RedirectInfo;
            CurrentPCName = System.Environment.UserName + "'s PC";
            BackupPath = ConfigTool.Instance.GetValueOfSecondNode<string>(CRootKey.ConfigRootNodeName, CSecondNodeKey.BackupPath);
            // This is computed before OnLoaded clears and refills DeviceList, so it reflects
            // whatever the list held when navigation arrived.
            LeftLine = GetBrushValue(DeviceList.Count > 0 ? "Brush_CommomButtonBackground_Hover" : "Brush_DottedLine");
            // Directory.Exists returns false for null or empty input. A missing config value or a
            // deleted folder therefore both give an empty path, which shows "--/--" and makes the
            // backup command ask for a folder.
            if (!Directory.Exists(BackupPath))
            {
                BackupPath = "";
            }
            CurrentPCInfo = GetComputerFreeSize(BackupPath);
            UpdateTitle();
        }
        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Backup_Home");
        }
        /// <summary>
        /// Picks the connected or not connected title text depending only on whether DeviceList has
        /// any entry.
        /// </summary>
        private void UpdateTitle()
        {
            if (DeviceList.Any())
            {
                Title = GetResourceValue("B_Connect_Title");
            }
            else
            {
                Title = GetResourceValue("B_NoConnect_Title");
            }
        }
        #endregion
        #region 设备连接&断开连接事件
        /// <summary>
        /// Reads the Apple device's details from its pointer and adds it through CreateDevice,
        /// which ignores it if no serial number was read.
        /// </summary>
        protected override void Apple_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode)
        {
            base.Apple_NormalConnectionNotification(devPtr, connectMode);
            AppleDeviceInfo device = new AppleDeviceInfo();
            device.Refresh(devPtr);
            CreateDevice(device);
        }

        /// <summary>
        /// An unknown pointer leaves the list unchanged, but the title is refreshed in every case.
        /// The backup button is disabled only when the matched removal leaves the list empty.
        /// </summary>
        protected override void Apple_DisConnectionNotification(string devPtr)
        {
            base.Apple_DisConnectionNotification(devPtr);
            if (DeviceList.Any())
            {
                CbxBaseData findDevice = DeviceList.FirstOrDefault(p => devPtr.Equals(p.DeviceID));
                if (findDevice != null)
                {
                    FunctionInvoke.InvokeByMainThread(() => { DeviceList.Remove(findDevice); });
                    if (!DeviceList.Any())
                    {
                        BtnBackupIsEnable = false;
                    }
                }
            }
            UpdateTitle();
        }

        /// <summary>
        /// The Android counterpart of the Apple handler: it builds the device info from the pointer
        /// and adds it through CreateDevice.
        /// </summary>
        protected override void Android_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode)
        {
            AndoridDeviceInfo device = new AndoridDeviceInfo();
            device.Refresh(devPtr);
            CreateDevice(device);
        }

        protected override void Android_DisConnectionNotification(string devPtr)
        {
            base.Android_DisConnectionNotification(devPtr);
            if (DeviceList.Any())
            {
                CbxBaseData findDevice = DeviceList.FirstOrDefault(p => devPtr.Equals(p.DeviceID));
                if (findDevice != null)
                {
                    FunctionInvoke.InvokeByMainThread(() => { DeviceList.Remove(findDevice); });
                    if (!DeviceList.Any())
                    {
                        BtnBackupIsEnable = false;
                    }
                }
            }
            UpdateTitle();
        }
        /// <summary>
        /// For a normal connect this only refreshes the title and line brush; a serial already
        /// listed returns before even that. It never adds an entry. For any other kind it removes
        /// the entry with that serial. Collection.Remove returns false when nothing matched, so an
        /// unknown serial just falls through to the refresh.
        /// </summary>
        private void DeviceConnectEvent(DeviceConnectMsg msg)
        {
            if (msg.ConnectKind == ConnectKind.NormalConnect)
            {
                if (DeviceList.Any(p => p.SerialNumber == msg.DeviceSerialNumber))
                {
                    return;
                }
            }
            else
            {
                CbxBaseData findDevice = DeviceList.FirstOrDefault(p => p.SerialNumber == msg.DeviceSerialNumber);
                DeviceList.Remove(findDevice);
                if (!DeviceList.Any())
                {
                    BtnBackupIsEnable = false;
                }
            }
            UpdateTitle();
            LeftLine = GetBrushValue(DeviceList.Count > 0 ? "Brush_CommomButtonBackground_Hover" : "Brush_DottedLine");

        }

        /// <summary>
        /// Devices whose serial number is null or empty are dropped. The new entry is checked only
        /// if the list is empty when IsCheck is computed. For example, the first device added gets
        /// true and a second gets false.
        /// </summary>
        private void CreateDevice(Device device)
        {
            if (string.IsNullOrEmpty(device.SerialNumber))
            {
                return;
            }
            CbxBaseData deviceData = device.CreateDevice();
            deviceData.IsCheck = !DeviceList.Any();
            FunctionInvoke.InvokeByMainThread(() =>
            {
                DeviceList.Add(deviceData);
            });
            BtnBackupIsEnable = true;
            UpdateTitle();
        }

        /// <summary>
        /// Returns free and total space of the drive holding the given path. Each number is
        /// followed by its unit. Because type is passed by ref, the total's call starts from
        /// whatever unit the free-space call left. For example, if the tool returns "120" and "476"
        /// with GB for both, the text is "120GB/476GB".
        /// </summary>
        private string GetComputerFreeSize(string path)
        {
            UnitType type = UnitType.GB;

            if (string.IsNullOrEmpty(path))
            {
                return $"--/--";
            }
            DriveInfo driveInfo = DiskTool.GetHardDiskInfo(Directory.GetDirectoryRoot(path));

         return string.Format("{0}{1}/{2}{3}", UnitTool.GetFileSizeString(driveInfo.AvailableFreeSpace, 0, ref type), type,
                UnitTool.GetFileSizeString(driveInfo.TotalSize, 0, ref type), type);
        }
        #endregion

        #region CommandEvent

        /// <summary>
        /// The event args are ignored; the selection comes from whichever entry has IsCheck set.
        /// Any DeviceType other than Android maps to the iOS source type. If the list is non-empty
        /// but nothing is checked, the parameter is left unchanged.
        /// </summary>
        private void OnDeviceChanged(SelectionChangedEventArgs obj)
        {
            if (DeviceList.Any())
            {
                var selectDevice = DeviceList.FirstOrDefault(predicate => predicate.IsCheck);
                if (selectDevice != null)
                {
                    _backupParameter.SourceNumber = selectDevice.SerialNumber;
                    _backupParameter.DeviceName = selectDevice.ViewName;
                    _backupParameter.DeviceType = selectDevice.DeviceType;
                    _backupParameter.SourceType = (selectDevice.DeviceType == DeviceTypeEnum.Android)
                        ? TransferDataType.Android
                        : TransferDataType.iOS;
                    _backupParameter.DeviceVersion = selectDevice.Version;
                    BtnBackupIsEnable = true;
                }
            }
            else
            {
                // With no devices, the source and name are cleared and SourceType goes back to
                // Android. DeviceType and DeviceVersion keep their previous values.
                if (_backupParameter != null)
                {
                    _backupParameter.SourceNumber = null;
                    _backupParameter.SourceType = TransferDataType.Android;
                    _backupParameter.DeviceName = null;
                    BtnBackupIsEnable = false;
                }
            }
        }

        private void OnChangeBackupEncryptCommand()
        {

        }

        public DelegateCommand ChangeBackupEncryptCommand { get; private set; }

        public DelegateCommand BackupCommand { get; }

        /// <summary>
        /// Uses the checked entry and does nothing when none is checked. Tracing runs before the
        /// path check, so the analytics event is recorded even when the missing path stops the
        /// backup.
        /// </summary>
        private void OnBackupCommand()
        {
            CbxBaseData deviceData = DeviceList.FirstOrDefault(predicate => predicate.IsCheck);
            if (deviceData == null)
            {
                return;
            }
            BackupTracing(deviceData);
            if (string.IsNullOrEmpty(BackupPath))
            {
                OpenConfirmationWindow(
                    GetResourceValue("SelectBackupPath_NotAvaliable"),
                    ConfirmationWindowButtonType.Ok);
                return;
            }

            if (_backupParameter == null)
            {
                _backupParameter = new BackupParameter();
            }
            // The stored DevicePtr is what OnLoaded later matches to put this device first when
            // the page is shown again.
            _backupParameter.DevicePtr = deviceData.DeviceID;
            _backupParameter.PCName = CurrentPCName;
            _backupParameter.DeviceName = deviceData.ViewName;
            _backupParameter.DeviceType = deviceData.DeviceType;
            _backupParameter.SourceType = (deviceData.DeviceType == DeviceTypeEnum.Android)
                ? TransferDataType.Android
                : TransferDataType.iOS;
            _backupParameter.BackupPath = BackupPath;
            // The folder may have been removed since it was chosen, so it is recreated before
            // moving on.
            if (!Directory.Exists(_backupParameter.BackupPath))
            {
                Directory.CreateDirectory(_backupParameter.BackupPath);
            }
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("BackupParameter", _backupParameter);
            // OnNext runs before navigation; the same parameter object then travels to the app
            // data list page.
            this.OnNext();
            ToNextPage("AppBackup_AppDataList", parameters, true);
        }

        /// <summary>
        /// Each call replaces GoogleTraceDic with a new dictionary holding the cd4 to cd9 entries.
        /// cd5 joins the family type and version with no separator. The event text names Android
        /// for Android devices and iOS for every other type.
        /// </summary>
        private void BackupTracing(CbxBaseData device)
        {
            var userAgent = new UserAgent();
            var userAgentValue = userAgent.GetWindowType();
            _backupParameter.GoogleTraceDic = new Dictionary<string, string>();
            _backupParameter.GoogleTraceDic.Add("cd6", device.DeviceType.ToString());
            _backupParameter.GoogleTraceDic.Add("cd4", device.ProductType);
            _backupParameter.GoogleTraceDic.Add("cd5", device.DeviceFamilyType.ToString() + device.Version.ToString());
            _backupParameter.GoogleTraceDic.Add("cd7", "AppTrans backup");
            _backupParameter.GoogleTraceDic.Add("cd8", "/");
            _backupParameter.GoogleTraceDic.Add("cd9", userAgentValue);

            if (device.DeviceType == DeviceTypeEnum.Android)
            {
                TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Backup, EventAction.AB_Click_back_up_button_to_start, string.Format("Platform: Android, System: {0}", device.Version), null, false);
            }
            else
            {
                TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Backup, EventAction.AB_Click_back_up_button_to_start, string.Format("Platform: iOS, System: {0}", device.Version), null, false);
            }
           
           
        }

        public DelegateCommand OpenConnectionWindowCommand { get; }

        /// <summary>
        /// 选择设备连接帮助
        /// </summary>
        private void OnOpenConnectionWindowCommand()
        {
            // Opens the connection guide dialog with no parameters and no callback.
            DialogService.ShowDialog(PopupWindowType.DeviceConnectGuide, null, null);
        }
        public DelegateCommand ChangePathCommand { get; }
        /// <summary>
        /// Loops so the folder dialog can reopen after a rejected drive. Each pass starts the
        /// dialog at the current path. Cancelling or choosing the same path ends without changes.
        /// </summary>
        private void OnChangePathCommand()
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Backup, EventAction.AB_Change_backup_path, "By:Click", null, false);
            while (true)
            {
                string selectPath = ChooseDialogTool.OpenSelectFolderDialog(BackupPath);

                if (string.IsNullOrEmpty(selectPath) || selectPath.Equals(BackupPath))
                {
                    return;
                }

                // The drive is checked only when there is no current path or the new folder is on
                // a different root. A same-drive choice skips both the readiness check and the
                // free-space refresh, since that drive's figures stay the same.
                if (string.IsNullOrEmpty(BackupPath) ||
                    !Directory.GetDirectoryRoot(selectPath)
                        .Equals(Directory.GetDirectoryRoot(BackupPath)))
                {
                    if (!DiskTool.GetHardDiskInfo(Directory.GetDirectoryRoot(selectPath)).IsReady)
                    {
                        // When the drive is not ready, the dialog reopens if the confirmation
                        // returns true, and the method gives up with the old path otherwise.
                        if (OpenConfirmationWindow(
                            "SelectBackupPath_NotAvaliable", ConfirmationWindowButtonType.Ok))
                        {
                            continue;
                        }
                        return;
                    }
                    CurrentPCInfo = GetComputerFreeSize(selectPath);
                }
                // An accepted folder updates the bound property and the shared parameter, and is
                // saved to config so OnNavigatedTo loads it next time.
                BackupPath = selectPath;
                _backupParameter.BackupPath = selectPath;
                ConfigTool.Instance
                    .SetValueOfSecondNode(CRootKey.ConfigRootNodeName, CSecondNodeKey.BackupPath, BackupPath);
                break;
            }
        }

        #endregion

        public override Step CurrentStep => Step.ConnectDevice;

        /// <summary>
        /// If the parameter carries a redirect to any page other than this one, it jumps straight
        /// to the app data list. Here the parameter object itself is passed rather than
        /// NavigationParameters.
        /// </summary>
        public override void OnLoaded(RoutedEventArgs obj)
        {
            if (_backupParameter.RedirectInfo != null
                && !string.IsNullOrEmpty(_backupParameter.RedirectInfo.PageRegionName)
                && _backupParameter.RedirectInfo.PageRegionName != "AppBackup_DeviceConnection")
            {
                ToNextPage("AppBackup_AppDataList", _backupParameter, true);
                return;
            }
            else
            {
                // The list is rebuilt from every currently attached device. The device matching
                // the earlier DevicePtr is offered to CreateDevice first, so on an empty list it
                // is the one marked checked. For example, with devices A, B, C and DevicePtr equal
                // to B, the order is B, then A, then C.
                DeviceList.Clear();
                var devices = GetDeviceInfoAll();
                if (devices.Any())
                {
                    var selectDevice = devices.FirstOrDefault(p => p.DeviceId.Equals(_backupParameter.DevicePtr));
                    if (selectDevice != null)
                    {
                        CreateDevice(selectDevice);
                        devices.Remove(selectDevice);
                    }

                    devices.ForEach(p =>
                    {
                        CreateDevice(p);
                    });
                }
            }

        }

        /// <summary>
        /// Bound to the device list's selection change. OnDeviceChanged reads IsCheck instead of
        /// these args.
        /// </summary>
        public DelegateCommand<SelectionChangedEventArgs> DeviceSelectionChanged { get; private set; }
    }
}

/*
 * ViewModel for the "connect a device" step of the transfer-to-computer flow. It keeps an
 * observable list of connected Apple and Android devices, filled by a scan when the view loads and
 * kept current by the base class's connect and disconnect notifications. It also shows the chosen
 * backup folder with its drive's free and total space. A TransferParameter received on navigation
 * is the shared state: device selection, path changes and the backup command fill it in place, and
 * the backup command forwards the same instance to the next page. OnNavigatedTo must therefore run
 * before OnLoaded, selection changes, path changes or backup, because those read
 * _transferParameter.
 */
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.Enums.DeviceData;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Module.Base;
using AppTrans.Module.Base.DeviceInfo;
using AppTrans.Module.Base.Enums;
using AppTrans.Module.Transfer.Model;
using AppTrans.Theme.Default.Controls;
using System;
using System.Windows;
using Prism.Commands;
using System.Windows.Media;
using System.Collections.ObjectModel;
using calriVio.Utilities.Config;
using Prism.Regions;
using System.IO;
using calriVio.Utilities.UnitConversion;
using System.Collections.Generic;
using calriVio.Utilities;
using FileFolderDialog = calriVio.Utilities.FileFolderDialog;
using System.Linq;
using System.Windows.Controls;
using calriVio.Interactive.Models.DeviceModel;
using calriVio.Utilities.Disk;
using calriVio.Utilities.ThreadInvoke;
using ThreadInvoke = calriVio.Utilities.ThreadInvoke;
using calriVio.Analysis.GoogleTracing;
using AppTrans.Interactive.EventMessage;

namespace AppTrans.Module.Transfer.ViewModels.ToPC
{
    public class DeviceConnectViewModel : StepModuleBase
    {
        /// <summary>
        /// Shared state taken from the navigation parameters; this view model changes it in place
        /// rather than copying it, so later pages see every field set here.
        /// </summary>
        private TransferParameter _transferParameter;

        private string _ConnectTitle;
        public string ConnectTitle
        {
            get { return _ConnectTitle; }
            set { SetProperty(ref _ConnectTitle, value); }
        }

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
            get { return _currentPCInfo; }
            set { SetProperty(ref _currentPCInfo, value); }
        }

        #region 圈设备列表
        /// <summary>
        /// Each entry is built by CreateDevice, which marks an entry as checked only when the list
        /// was empty at that moment. OnDeviceChanged and OnBackupCommand both act on the first
        /// checked entry.
        /// </summary>
        public ObservableCollection<CbxBaseData> DeviceList { get; } = new ObservableCollection<CbxBaseData>();


        /// <summary>
        /// Loaded from config and set to empty when the folder no longer exists; an empty value
        /// shows "--/--" for disk space and makes the backup command ask the user for a path.
        /// </summary>
        private string _backupPath;
        public string BackupPath
        {
            get { return _backupPath; }
            set { SetProperty(ref _backupPath, value); }
        }
        #endregion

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
        /// Set to true whenever a device is added or selected, and to false when the list becomes
        /// empty or the selection handler finds no devices.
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

        /// <summary>
        /// HomeTitle holds a resource key, not display text.
        /// </summary>
        public DeviceConnectViewModel()
        {
            HomeTitle = "T_Main_Title";
            BackupCommand = new DelegateCommand(OnBackupCommand);
            ChangePathCommand = new DelegateCommand(OnChangePathCommand);
            ChangeBackupEncryptCommand = new DelegateCommand(OnChangeBackupEncryptCommand);
            OpenConnectionWindowCommand = new DelegateCommand(OnOpenConnectionWindowCommand);
            DeviceSelectionChanged = new DelegateCommand<SelectionChangedEventArgs>(OnDeviceChanged);
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
        }

        /// <summary>
        /// The screen name is set before the base call runs. DeviceList is cleared only in
        /// OnLoaded, so the LeftLine brush chosen here reflects any entries left from an earlier
        /// visit.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            CommonInfo.GetInstance().ScreenName = "Transfer to Computer";
            base.OnNavigatedTo(navigationContext);
            _transferParameter = navigationContext.Parameters.GetValue<TransferParameter>(nameof(TransferParameter));
            CurrentPCName = Environment.UserName + "'s PC";
            BackupPath = ConfigTool.Instance.GetValueOfSecondNode<string>(CRootKey.COMMON_DATA, CSecondNodeKey.APPTRANS_BACKUP_PATH);
            LeftLine = GetBrushValue(DeviceList.Count > 0 ? "Brush_CommomButtonBackground_Hover" : "Brush_DottedLine");
            // Clearing a stale path here keeps GetComputerFreeSize from querying a missing
            // folder's drive.
            if (!Directory.Exists(BackupPath))
            {
                BackupPath = "";
            }
            CurrentPCInfo = GetComputerFreeSize(BackupPath);
        }

        /// <summary>
        /// The device is refreshed from devPtr before it is added; CreateDevice drops it if no
        /// serial number comes back.
        /// </summary>
        protected override void Apple_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode)
        {
            base.Apple_NormalConnectionNotification(devPtr, connectMode);
            var appleDevice = new AppleDeviceInfo();
            appleDevice.Refresh(devPtr);
            CreateDevice(appleDevice);
        }


        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Transfer_Home", null, false);
        }

        /// <summary>
        /// Entries are matched by DeviceID against devPtr. The removal is posted to the main thread
        /// because ObservableCollection changes drive bound UI.
        /// </summary>
        protected override void Apple_DisConnectionNotification(string devPtr)
        {
            base.Apple_DisConnectionNotification(devPtr);
            if (DeviceList.Any())
            {
                var findDevice = DeviceList.FirstOrDefault(p => devPtr.Equals(p.DeviceID));
                if (findDevice != null)
                {
                    ThreadInvoke.FunctionInvoke.InvokeByMainThread(() => DeviceList.Remove(findDevice));
                    if (!DeviceList.Any())
                    {
                        BtnBackupIsEnable = false;
                    }
                }

            }
        }

        /// <summary>
        /// Unlike the Apple handler, this one does not call the base implementation before building
        /// the device.
        /// </summary>
        protected override void Android_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode)
        {
            var androidDevice = new AndoridDeviceInfo();
            androidDevice.Refresh(devPtr);
            CreateDevice(androidDevice);
        }

        protected override void Android_DisConnectionNotification(string devPtr)
        {
            base.Android_DisConnectionNotification(devPtr);
            if (DeviceList.Any())
            {
                var findDevice = DeviceList.FirstOrDefault(p => devPtr.Equals(p.DeviceID));
                if (findDevice != null)
                {
                    ThreadInvoke.FunctionInvoke.InvokeByMainThread(() => DeviceList.Remove(findDevice));
                    if (!DeviceList.Any())
                    {
                        BtnBackupIsEnable = false;
                    }
                }

            }
        }

        /// <summary>
        /// Matches entries by serial number rather than DeviceID. A connect for a serial that is
        /// already listed returns early and skips the title and brush refresh. On disconnect with
        /// no match, Remove receives null and returns false without changing the list.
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
            else if (msg.ConnectKind == ConnectKind.NormalDisConnect)
            {
                var remove = DeviceList.FirstOrDefault(p => p.SerialNumber == msg.DeviceSerialNumber);
                DeviceList.Remove(remove);
                if (!DeviceList.Any())
                {
                    BtnBackupIsEnable = false;
                }

            }
            InitTitle();
            LeftLine = GetBrushValue(DeviceList.Count > 0 ? "Brush_CommomButtonBackground_Hover" : "Brush_DottedLine");
        }

        private void InitTitle()
        {

        }

        /// <summary>
        /// Any is evaluated before the main-thread add is queued. For example, with two devices
        /// added in a row, only the first sees an empty list and is checked.
        /// </summary>
        private void CreateDevice(Device device)
        {
            if (string.IsNullOrEmpty(device.SerialNumber))
            {
                return;
            }
            var deviceSource = device.CreateDevice();
            deviceSource.IsCheck = !DeviceList.Any();
            ThreadInvoke.FunctionInvoke.InvokeByMainThread(() => DeviceList.Add(deviceSource));
            BtnBackupIsEnable = true;
        }

        /// <summary>
        /// Returns "--/--" for an empty path; otherwise it reports the space on the path's drive
        /// root as "free/total". unit starts at GB and is passed by ref. Because C# evaluates
        /// format arguments left to right, each suffix is whatever unit the preceding size call
        /// left in the variable.
        /// </summary>
        private string GetComputerFreeSize(string path)
        {
            UnitType unit = UnitType.GB;
            if (string.IsNullOrEmpty(path))
            {
                return "--/--";
            }
            var root = Directory.GetDirectoryRoot(path);
            DriveInfo driveInfo = DiskTool.GetHardDiskInfo(root);
            return string.Format("{0}{1}/{2}{3}",
                    UnitTool.GetFileSizeString(driveInfo.AvailableFreeSpace, 0, ref unit), unit,
                    UnitTool.GetFileSizeString(driveInfo.TotalSize, 0, ref unit),
                    unit);
        }


        /// <summary>
        /// Copies the first checked device into the shared parameter. If devices exist but none is
        /// checked, neither the parameter nor the button state changes; an empty list clears the
        /// source fields instead.
        /// </summary>
        private void OnDeviceChanged(SelectionChangedEventArgs obj)
        {
            if (DeviceList.Any())
            {
                var device = DeviceList.FirstOrDefault(predicate => predicate.IsCheck == true);
                if (device != null)
                {
                    _transferParameter.SourceNumber = device.SerialNumber;
                    _transferParameter.DeviceName = device.ViewName;
                    _transferParameter.DeviceType = device.DeviceType;
                    // Any type other than iOS is treated as Android.
                    _transferParameter.SourceType = device.DeviceType == DeviceTypeEnum.iOS ?
                                                    TransferDataType.iOS : TransferDataType.Android;
                    _transferParameter.DeviceVersion = device.Version;
                    BtnBackupIsEnable = true;
                }
            }
            else
            {
                if (_transferParameter != null)
                {
                    _transferParameter.SourceNumber = null;
                    _transferParameter.SourceType = default(TransferDataType);
                    _transferParameter.DeviceName = null;
                    BtnBackupIsEnable = false;
                }

            }
            // The title depends only on whether any device is listed, not on whether one is
            // selected.
            if (DeviceList.Count() > 0)
            {
                ConnectTitle = GetResourceValue("T_ToPc_Connect_Title");
            }
            else
            {
                ConnectTitle = GetResourceValue("T_ToPc_NoConnect_Title");
            }
        }

        public DelegateCommand BackupCommand { get; }

        private void OnChangeBackupEncryptCommand()
        {
        }
        /// <summary>
        /// The analytics event is logged before any check, so it fires even when no device is
        /// checked or no path is set.
        /// </summary>
        private void OnBackupCommand()
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Transfer_to_PC, EventAction.ATTC_Click_transfer_button_to_start, "By:Click");
            var device = DeviceList.FirstOrDefault(predicate => predicate.IsCheck == true);
            if (device == null)
            {
                return;
            }

            //googleanalytics获取参数
            _transferParameter.GoogleTraceDic = new Dictionary<string, string>();
            _transferParameter.GoogleTraceDic.Add("cd4", device.DeviceType.ToString());
            _transferParameter.GoogleTraceDic.Add("cd5", device.ProductType?.ToString());
            _transferParameter.DeviceVersion = device.Version;
            // For example, type iOS with version "16.1" gives "iOS16.1"; a null version
            // concatenates as empty and gives "iOS".
            _transferParameter.GoogleTraceDic.Add("cd6", device.DeviceType.ToString() + _transferParameter.DeviceVersion?.ToString());
            _transferParameter.GoogleTraceDic.Add("cd7", "Windows");

            if (device.DeviceType == DeviceTypeEnum.iOS)
            {
                _transferParameter.SourceType = TransferDataType.iOS;
            }
            else
            {
                _transferParameter.SourceType = TransferDataType.Android;
            }
            _transferParameter.SourceDeviceID = device.DeviceID;
            // This overwrites the device name that OnDeviceChanged stored, so the next page
            // receives the PC name here.
            _transferParameter.DeviceName = this.CurrentPCName;
            _transferParameter.DeviceType = device.DeviceType;

            // The device fields above are already written when this check fails, so the parameter
            // stays updated even though navigation does not happen.
            if (string.IsNullOrEmpty(BackupPath))
            {
                OpenConfirmationWindow(GetResourceValue("SelectExportPath_NotAvaliable"), ConfirmationWindowButtonType.Ok);
                return;
            }
            _transferParameter.ToPCPath = BackupPath;
            // The folder may have been removed since it was chosen, so it is recreated before the
            // transfer starts.
            if (!Directory.Exists(_transferParameter.ToPCPath))
            {
                Directory.CreateDirectory(_transferParameter.ToPCPath);
            }
            // The same parameter instance is passed on, carrying the source device, path and trace
            // data.
            var para = new NavigationParameters { { nameof(TransferParameter), _transferParameter } };
            ToNextPage("TransferToPC_TransAppDataList", para, true);
        }

        public DelegateCommand OpenConnectionWindowCommand { get; }
        private void OnOpenConnectionWindowCommand()
        {
            DialogService.ShowDialog(PopupWindowType.DeviceConnectGuide, null, null);
        }

        public DelegateCommand ChangePathCommand { get; }
        public DelegateCommand<SelectionChangedEventArgs> DeviceSelectionChanged { get; private set; }
        /// <summary>
        /// 改变备份路径
        /// </summary>
        private void OnChangePathCommand()
        {
            string result = FileFolderDialog.ChooseDialogTool.OpenSelectFolderDialog(this.BackupPath);
            if (string.IsNullOrEmpty(result) || result.Equals(this.BackupPath))
            {
                return;
            }
            // Disk info is recomputed only when the drive changes. For example, moving from
            // C:\Backup to C:\Other keeps the display because both roots are "C:\", while moving
            // to D:\Data recomputes it. With no previous path there is no root to compare, so it
            // always recomputes.
            if (string.IsNullOrEmpty(this.BackupPath) || !Directory.GetDirectoryRoot(result).Equals(Directory.GetDirectoryRoot(this.BackupPath)))
            {
                CurrentPCInfo = GetComputerFreeSize(result);
            }
            BackupPath = result;
            // The parameter is updated as well, so a backup started right after this uses the new
            // folder.
            _transferParameter.ToPCPath = result;
            //记录下备份路径
            ConfigTool.Instance.SetValueOfSecondNode(CRootKey.COMMON_DATA, CSecondNodeKey.APPTRANS_BACKUP_PATH, BackupPath);
        }

        public DelegateCommand ChangeBackupEncryptCommand { get; private set; }


        public override Step CurrentStep { get { return Step.ConnectDevice; } }

        /// <summary>
        /// Rebuilds the list from scratch so entries from a previous visit do not linger. The
        /// device matching the last SourceDeviceID is added first, so CreateDevice's empty-list
        /// rule makes it the checked one. The rest follow in scan order, unchecked.
        /// </summary>
        public override void OnLoaded(RoutedEventArgs obj)
        {
            DeviceList.Clear();
            //读取已连接设备，发出相应处理
            var devices = GetDeviceInfoAll();
            //优先设置有备份记录的设备为被选中状态
            if (devices.Any())
            {
                
                var findCurrentSource = devices.FirstOrDefault(p => p.DeviceId.Equals(_transferParameter.SourceDeviceID));
                if (findCurrentSource != null)
                {
                    CreateDevice(findCurrentSource);
                    // The device is removed from the scan results so the loop below does not add
                    // it twice.
                    devices.Remove(findCurrentSource);
                }
                devices.ForEach(p => { CreateDevice(p); });
            }

            // Same title rule as OnDeviceChanged, applied once after the initial scan.
            if (DeviceList.Count() > 0)
            {
                ConnectTitle = GetResourceValue("T_ToPc_Connect_Title");
            }
            else
            {
                ConnectTitle = GetResourceValue("T_ToPc_NoConnect_Title");
            }
        }
    }
}

using AppTrans.Interactive.Enums.DeviceData;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Module.Base;
using AppTrans.Module.Base.DeviceInfo;
using AppTrans.Module.Base.Enums;
using AppTrans.Module.Install.Models;
using AppTrans.Theme.Default.Controls;
using calriVio.Analysis.GoogleTracing;
using calriVio.AndroidCore.Android.Protable;
using calriVio.Interactive.Models.DeviceModel;
using calriVio.Service.AppTransPackage;
using Microsoft.Win32;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using calriVio.Utilities.ThreadInvoke;

namespace AppTrans.Module.Install.ViewModels
{
    /// <summary>
    /// Connection step: lists connected devices, takes package files by drop or file dialog, checks
    /// them against the selected device and passes the result to the install step.
    /// </summary>
    class DeviceConnectionViewModel : StepModuleBase
    {
        private InstallParameter _installParameter;
        private string connectTitle;
        private string homeTitle;
        private string txtDeviceInfo;
        private Visibility boolNoDevice;
        private DeviceTypeEnum _imgDeviceType = DeviceTypeEnum.iPhone;
        private Visibility boolHasDevice = Visibility.Collapsed;
        private Brush dragColor = Brushes.Transparent;

        public ObservableCollection<CbxBaseData> DeviceList { get; } = new ObservableCollection<CbxBaseData>();

        public DelegateCommand OpenConnectionWindowCommand { get; }

        public DelegateCommand<SelectionChangedEventArgs> DeviceSelectionChanged { get; private set; }

        public DelegateCommand<DragEventArgs> FileDragEnterCommand { get; }

        public DelegateCommand<DragEventArgs> FileDragLeaveCommand { get; }

        public DelegateCommand<DragEventArgs> FileDropCommand { get; }

        public DelegateCommand AddFilesCommand { get; }

        public override Step CurrentStep => Step.Connect;

        public DeviceTypeEnum ImgDeviceType
        {
            get => _imgDeviceType;
            set => SetProperty(ref _imgDeviceType, value, "ImgDeviceType");
        }

        public string ConnectTitle
        {
            get => connectTitle;
            set => SetProperty(ref connectTitle, value, "ConnectTitle");
        }

        public override string HomeTitle
        {
            get => homeTitle;
            set => SetProperty(ref homeTitle, value, "HomeTitle");
        }

        public string TxtDeviceInfo
        {
            get => txtDeviceInfo;
            set => SetProperty(ref txtDeviceInfo, value, "TxtDeviceInfo");
        }

        public Visibility BoolHasDevice
        {
            get => boolHasDevice;
            set => SetProperty(ref boolHasDevice, value, "BoolHasDevice");
        }

        public Visibility BoolNoDevice
        {
            get => boolNoDevice;
            set => SetProperty(ref boolNoDevice, value, "BoolNoDevice");
        }

        public Brush DragColor
        {
            get => dragColor;
            set => SetProperty(ref dragColor, value, "DragColor");
        }

        public DeviceConnectionViewModel()
        {
            HomeTitle = "I_Main_Title";
            OpenConnectionWindowCommand = new DelegateCommand(OpenConnectionWindow);
            DeviceSelectionChanged = new DelegateCommand<SelectionChangedEventArgs>(OnDeviceChanged);
            FileDragLeaveCommand = new DelegateCommand<DragEventArgs>(OnFileDragLeave);
            FileDragEnterCommand = new DelegateCommand<DragEventArgs>(OnFileDragEnter);
            FileDropCommand = new DelegateCommand<DragEventArgs>(OnFileDrop);
            AddFilesCommand = new DelegateCommand(OnAddFiles);
        }

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Install_Home", null, false);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            CommonInfo.GetInstance().ScreenName = "App Install";
            // This value is replaced in OnLoaded, so anything passed in by navigation is not kept
            // once the view loads.
            _installParameter = navigationContext.Parameters.GetValue<InstallParameter>("InstallParameter");
        }

        public override void OnLoaded(RoutedEventArgs obj)
        {
            // Rebuilt on every load so paths and device details from an earlier visit do not carry
            // over.
            _installParameter = new InstallParameter();
            _installParameter.PacksPath = new List<string>();
            DeviceList.Clear();
            // Devices already connected are listed here; later ones come in through the connection
            // notifications.
            GetDeviceInfoAll().ForEach(device => CreateDevice(device));
            ChangeDeviceRelateVisibility(DeviceList.Any());
            // Called with null to copy the checked device, the first one listed, into the install
            // parameter.
            OnDeviceChanged(null);
        }

        private void OnDeviceChanged(SelectionChangedEventArgs obj)
        {
            if (DeviceList.Any())
            {
                // Only one entry is expected to be checked; CreateDevice checks only the first
                // added.
                CbxBaseData device = DeviceList.FirstOrDefault(predicate => predicate.IsCheck);
                if (device != null)
                {
                    _installParameter.SourceNumber = device.SerialNumber;
                    _installParameter.DeviceName = device.ViewName;
                    _installParameter.DeviceType = device.DeviceType;
                    _installParameter.devPtr = device.DeviceID;
                    // Any device type other than Android is treated as iOS for transfer.
                    _installParameter.SourceType = device.DeviceType == DeviceTypeEnum.Android ? TransferDataType.Android : TransferDataType.IOS;
                    _installParameter.DeviceVersion = device.Version;
                    TxtDeviceInfo = device.DeviceInfo;
                    ImgDeviceType = _installParameter.DeviceType;
                }
            }
            else
            {
                _installParameter.SourceNumber = null;
                // With no device, the source type falls back to Android and the name and serial
                // are cleared; DeviceType and devPtr keep their old values.
                _installParameter.SourceType = TransferDataType.Android;
                _installParameter.DeviceName = null;
            }
        }

        private void ChangeDeviceRelateVisibility(bool hasDevice)
        {
            BoolHasDevice = hasDevice ? Visibility.Visible : Visibility.Collapsed;
            BoolNoDevice = hasDevice ? Visibility.Collapsed : Visibility.Visible;
            ConnectTitle = hasDevice ? GetResourceValue("I_Select_Title") : GetResourceValue("I_Connect_Title");
        }

        private void CreateDevice(Device device)
        {
            // The first device reported fills devPtr even when it is then skipped for lacking a
            // serial number.
            if (_installParameter != null && string.IsNullOrEmpty(_installParameter.devPtr))
            {
                _installParameter.devPtr = device.DeviceId;
            }
            if (string.IsNullOrEmpty(device.SerialNumber))
            {
                return;
            }
            CbxBaseData cbxBase = device.CreateDevice();
            // The first device added becomes the selected one; later ones join unselected.
            cbxBase.IsCheck = !DeviceList.Any();
            FunctionInvoke.InvokeByMainThread(() => DeviceList.Add(cbxBase));
            ChangeDeviceRelateVisibility(DeviceList.Any());
        }

        private void OnTransferApp()
        {
            AnalysePack analysePack = new AnalysePack();
            // The chosen paths are sorted by package kind, then the list is cleared and refilled
            // with only the kinds this device accepts.
            Dictionary<PackFileEunm, List<string>> packages = analysePack.Analyse(_installParameter.PacksPath);
            _installParameter.PacksPath.Clear();
            string windowType = new UserAgent().GetWindowType();
            _installParameter.GoogleTraceDic = new Dictionary<string, string>();
            _installParameter.GoogleTraceDic.Add("cd4", "install");
            _installParameter.GoogleTraceDic.Add("cd5", "/");
            _installParameter.GoogleTraceDic.Add("cd6", windowType);
            // Nothing is installed when no device is checked, e.g. after the checked one was
            // unplugged.
            CbxBaseData selectedDevice = DeviceList.FirstOrDefault(j => j.IsCheck);
            if (selectedDevice == null)
            {
                return;
            }
            _installParameter.GoogleTraceDic.Add("cd9", selectedDevice.DeviceType.ToString());
            _installParameter.GoogleTraceDic.Add("cd7", selectedDevice.ProductType);
            // Type name plus version, e.g. "Android" and "10" give "Android10"; a null version
            // adds nothing.
            string deviceVersion = selectedDevice.DeviceType.ToString() + selectedDevice.Version?.ToString();
            _installParameter.GoogleTraceDic.Add("cd8", deviceVersion);

            if (_installParameter.DeviceType == DeviceTypeEnum.Android)
            {
                // An Android device is refused only when plain .apptrans packages are all that was
                // chosen; any backup, apk or xapk lets them through.
                if (!packages[PackFileEunm.AppTransBackup].Any()
                    && !packages[PackFileEunm.Apk].Any()
                    && !packages[PackFileEunm.Xapk].Any()
                    && packages[PackFileEunm.AppTrans].Any())
                {
                    OpenConfirmationWindow(GetResourceValue("I_Select_PopupTip"), ConfirmationWindowButtonType.OK, "", "");
                    return;
                }
                // The order here, backups, apptrans, apk, xapk, sets the order of the install
                // list.
                _installParameter.PacksPath.AddRange(packages[PackFileEunm.AppTransBackup]);
                _installParameter.PacksPath.AddRange(packages[PackFileEunm.AppTrans]);
                _installParameter.PacksPath.AddRange(packages[PackFileEunm.Apk]);
                _installParameter.PacksPath.AddRange(packages[PackFileEunm.Xapk]);
            }
            // An Apple device is listed as iOS (AppTrans.Module.Base's Device.CreateDevice).
            if (_installParameter.DeviceType == DeviceTypeEnum.iOS)
            {
                if (!packages[PackFileEunm.AppTrans].Any()
                    && !packages[PackFileEunm.Ipa].Any()
                    && !packages[PackFileEunm.AppTransBackup].Any())
                {
                    OpenConfirmationWindow(GetResourceValue("I_Select_PopupTip"), ConfirmationWindowButtonType.OK, "", "");
                    return;
                }
                _installParameter.PacksPath.AddRange(packages[PackFileEunm.AppTransBackup]);
                _installParameter.PacksPath.AddRange(packages[PackFileEunm.AppTrans]);
                _installParameter.PacksPath.AddRange(packages[PackFileEunm.Ipa]);
            }

            foreach (string packPath in _installParameter.PacksPath)
            {
                // A package with app data can't go in while Find My iPhone is on; one prompt per
                // such package, and the flow stops when the dialog returns true.
                if (analysePack.HasAppData(packPath) && IsOpenFindMyiPhone(_installParameter.devPtr))
                {
                    AddDialogWindowParameter(PopupWindowParameter._deviceIdentity, _installParameter.devPtr);
                    if (OpenDialogWindow(PopupWindowType.ClosseFindMyiPhone))
                    {
                        return;
                    }
                }
            }

            if (_installParameter.DeviceType == DeviceTypeEnum.Android)
            {
                FunctionInvoke.InvokeByMainThread(() =>
                {
                    // Shows the prompt once when the device does not show as an MTP portable
                    // device (0); closing it goes on, as the packages go to the phone app.
                    if (PortableDeviceManager.CheckMTPPortableDevice(_installParameter.devPtr) != 0)
                    {
                        DialogService.ShowDialog(PopupWindowType.OpenMTP, null, null);
                    }
                });
            }

            string apps = "";
            foreach (string packPath in _installParameter.PacksPath)
            {
                // File names are joined with no separator for the tracking label.
                apps += Path.GetFileName(packPath);
            }
            string insappType = "";
            foreach (KeyValuePair<PackFileEunm, List<string>> package in packages)
            {
                if (package.Value.Count > 0)
                {
                    // Lists each package kind that had files, with a trailing comma, e.g.
                    // "Apk,Xapk,".
                    insappType = insappType + package.Key.ToString() + ",";
                }
            }
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.AppTrans, EventAction.APP_INS_TRANSFER,
                "Platform:" + (selectedDevice.DeviceType == DeviceTypeEnum.Android ? "Android" : "IOS") + ", Apps:" + apps + ",File Type:" + insappType);

            NavigationParameters param = new NavigationParameters();
            param.Add("InstallParameter", _installParameter);
            OnNext();
            ToNextPage("AppInstall_TransferApp", param, true);
        }

        protected override void Apple_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode)
        {
            base.Apple_NormalConnectionNotification(devPtr, connectMode);
            AppleDeviceInfo device = new AppleDeviceInfo();
            device.Refresh(devPtr);
            CreateDevice(device);
        }

        protected override void Apple_DisConnectionNotification(string devPtr)
        {
            base.Apple_DisConnectionNotification(devPtr);
            RemoveDevice(devPtr);
        }

        protected override void Android_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode)
        {
            // Unlike the Apple handler, the base notification is not called here.
            AndoridDeviceInfo device = new AndoridDeviceInfo();
            device.Refresh(devPtr);
            CreateDevice(device);
        }

        protected override void Android_DisConnectionNotification(string devPtr)
        {
            base.Android_DisConnectionNotification(devPtr);
            RemoveDevice(devPtr);
        }

        private void RemoveDevice(string devPtr)
        {
            if (DeviceList.Any())
            {
                // Matched by device ID, the same value the connection notifications pass as
                // devPtr.
                CbxBaseData findDevice = DeviceList.FirstOrDefault(p => devPtr.Equals(p.DeviceID));
                if (findDevice != null)
                {
                    FunctionInvoke.InvokeByMainThread(() => DeviceList.Remove(findDevice));
                }
            }
            // Runs even when nothing was removed, so the visibility and title always match the
            // list.
            ChangeDeviceRelateVisibility(DeviceList.Any());
        }

        private void OnFileDragLeave(DragEventArgs e)
        {
            if (BoolHasDevice == Visibility.Visible)
            {
                DragColor = Brushes.Transparent;
            }
        }

        private void OnFileDrop(DragEventArgs e)
        {
            // Drops are ignored until a device is listed, as the drag highlight is.
            if (BoolHasDevice != Visibility.Visible)
            {
                return;
            }
            DragColor = Brushes.Transparent;
            Array files = (Array)e.Data.GetData(DataFormats.FileDrop);
            if (files == null)
            {
                return;
            }
            // The pipe-separated list works both as per-file extension checks and as directory
            // search patterns in GetPackagesFromFile.
            string filter = _installParameter.DeviceType == DeviceTypeEnum.Android ? "*.xapk|*.apk|*.apptrans" : "*.ipa|*.apptrans";
            FunctionInvoke.InvokeByMainThread(() =>
            {
                foreach (string file in files)
                {
                    GetPackagesFromFile(file, filter);
                }
                // Each drop goes straight to the package check and transfer, with no separate
                // confirm step.
                OnTransferApp();
            });
        }

        private void OnFileDragEnter(DragEventArgs obj)
        {
            if (BoolHasDevice == Visibility.Visible)
            {
                DragColor = Brushes.LightSkyBlue;
            }
        }

        private void OpenConnectionWindow()
        {
            DialogService.ShowDialog(PopupWindowType.DeviceConnectGuide, null, null);
        }

        private void OnAddFiles()
        {
            // Null when the page is reached without an install parameter and OnLoaded has not yet
            // run.
            if (_installParameter == null)
            {
                return;
            }
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = "";
            dialog.Multiselect = true;
            if (_installParameter.DeviceType == DeviceTypeEnum.Android)
            {
                // The lowercase .apptrans pattern still matches .appTrans files, since Windows
                // file matching ignores case.
                dialog.Filter = "package file(*.apk,*.xapk,*.appTrans)|*.xapk;*.apk;*.apptrans";
            }
            else
            {
                dialog.Filter = "package file(*.ipa,*.appTrans)|*.ipa;*.apptrans";
            }
            if (dialog.ShowDialog() == true)
            {
                foreach (string fileName in dialog.FileNames)
                {
                    _installParameter.PacksPath.Add(fileName);
                }
                OnTransferApp();
            }
        }

        /// <summary>
        /// A file path is kept if its extension matches one pattern; a directory gets its top-level
        /// files matching each pattern, without subfolders.
        /// </summary>
        private void GetPackagesFromFile(string path, string fileExtension)
        {
            if (!Directory.Exists(path))
            {
                foreach (string extension in fileExtension.Split('|'))
                {
                    // The extension is lowercased and compared to the text from the last dot, e.g.
                    // "*.apk" gives ".apk", so "A.APK" matches.
                    if (Path.GetExtension(path).ToLower() == extension.Substring(extension.LastIndexOf('.')))
                    {
                        _installParameter.PacksPath.Add(path);
                    }
                }
                return;
            }
            DirectoryInfo directory = new DirectoryInfo(path);
            // Directory.Exists was already true above, so this test always passes.
            if (directory.Exists || fileExtension.Trim() != string.Empty)
            {
                foreach (string pattern in fileExtension.Split('|'))
                {
                    foreach (FileInfo file in directory.GetFiles(pattern))
                    {
                        _installParameter.PacksPath.Add(file.FullName);
                    }
                }
            }
        }
    }
}

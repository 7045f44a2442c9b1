/*
 * Runs the connect-device step of the Google restore flow: keeps a list of connected Android
 * devices, updates hint text and paired visibility flags as devices arrive or leave, and on Next
 * writes the checked device's ID and name into the shared RestoreParameter before opening the
 * WhatsApp guide page. Devices enter through CreateDevice on navigation, on load and on Android
 * connect notifications, which skips Apple devices and those without a serial number. An entry
 * starts checked only when the list is empty at the time it is built. Disconnect notifications
 * remove the entry whose DeviceID equals the notified pointer string.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AppTrans.Theme.Default.Controls;
using Prism.Commands;
using calriVio.Utilities;
using calriVio.Utilities.FileOperation;
using AppTrans.Module.Base;
using AppTrans.Module.Base.DeviceInfo;
using AppTrans.Module.Base.Enums;
using AppTrans.Module.Restore.Parameter;
using Prism.Regions;
using calriVio.Utilities.ThreadInvoke;
using System.Collections.Generic;
using DragEventArgs = System.Windows.DragEventArgs;
using RoutedEventArgs = System.Windows.RoutedEventArgs;
using CbxBaseData = calriVio.Interactive.Models.DeviceModel.CbxBaseData;
using Condition = System.Predicate<AppTrans.Module.Base.DeviceInfo.Device>;

namespace AppTrans.Module.Restore.ViewModels.Google
{
    public class GoogleDeviceConnectViewModel : StepModuleBase
    {
        private RestoreParameter _restoreParameter;

        public GoogleDeviceConnectViewModel()
        {
            NextCommand = new DelegateCommand(Next);
            OpenConnectionWindowCommand = new DelegateCommand(OpenConnectionWindow);
            HomeTitle = "R_Main_Google_Title";
        }

        public DelegateCommand OpenConnectionWindowCommand { get; }

        /// <summary>
        /// The argument is not read, which lets load and connect handlers pass null. Shows the
        /// checked device's ProductType only for Android devices, otherwise keeps the previous
        /// text, and picks the tip from the list count.
        /// </summary>
        private void OnDeviceChanged(SelectionChangedEventArgs obj)
        {

            if (DeviceList.Any())
            {
                var device = DeviceList.FirstOrDefault(predicate => predicate.IsCheck);
                if (device != null && device.DeviceType == AppTrans.Interactive.Enums.DeviceData.DeviceTypeEnum.Android)
                {
                    TxtDeviceInfo = device.ProductType;
                }
            }

            if(DeviceList.Count == 0)
            {
                ConnectTip = GetResourceValue("Restore_Google_Connect_Android_BackupWA");
            }
            else
            {
                ConnectTip = GetResourceValue("Restore_DeviceConnected_Tip");
            }
        }

        public DelegateCommand<SelectionChangedEventArgs> DeviceSelectionChanged
        {
            get;
            private set;
        }

        public DelegateCommand NextCommand { get; }


        public override string HomeTitle
        {
            get
            {
                return homeTitle;
            }
            set 
            { 
                SetProperty(ref homeTitle, value); 
            }
        }

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home");
        }

        public string TxtDeviceInfo
        {
            get { return txtDeviceInfo; }
            set
            {
                SetProperty(ref txtDeviceInfo, value);
            }
        }

        public string ConnectTip
        {
            get { return _connectTip; }
            set { SetProperty(ref _connectTip, value); }
        }

        /// <summary>
        /// Always set together with BoolNoDevice by ChangeDeviceRelateVisibility, and the two are
        /// opposite.
        /// </summary>
        public Visibility BoolHasDevice
        {
            get { return boolHasDevice; }
            set { SetProperty(ref boolHasDevice, value); }
        }

        public Visibility BoolNoDevice
        {
            get { return boolNoDevice; }
            set { SetProperty(ref boolNoDevice, value); }
        }

        /// <summary>
        /// Highlight used while a file is dragged over the view; it changes only while
        /// BoolHasDevice is Visible.
        /// </summary>
        public Brush DragColor
        {
            get { return dragColor; }
            set { SetProperty(ref dragColor, value); }
        }

        public ObservableCollection<CbxBaseData> DeviceList { get; }=new ObservableCollection<CbxBaseData>();

        public override Step CurrentStep
        {
			get
			{
				return Step.ConnectDevice;
			}
		}

        /// <summary>
        /// Starts Collapsed while boolNoDevice starts as the enum default Visible, so the view
        /// opens in the no-device state.
        /// </summary>
        private Visibility boolHasDevice = Visibility.Collapsed;
        private Brush dragColor = Brushes.Transparent;
        private string _connectTip;
        private string homeTitle;
        private string txtDeviceInfo;
        private Visibility boolNoDevice;

        private void OnFileDragLeave(DragEventArgs e)
        {
            if (BoolHasDevice == Visibility.Visible)
            {
                DragColor = Brushes.Transparent;
            }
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
            // Shows the Android connection guide popup with no parameters.
            DialogService.ShowDialog(Interactive.Enums.PopupWindow.PopupWindowType.AndroidConnectGuide, null);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            DeviceList.Clear();
            var devices = GetDeviceInfoAll();
            if (devices.Any())
            {
                devices.ForEach(CreateDevice);
            }
            // The device list is filled before the RestoreParameter is read below, so any
            // CreateDevice calls here see the parameter held from an earlier visit, if any.
            base.OnNavigatedTo(navigationContext);
            _restoreParameter = navigationContext.Parameters.GetValue<RestoreParameter>("RestoreParameter");
            if(DeviceList.Count == 0)
            {
                ConnectTip = GetResourceValue("Restore_Google_Connect_Android_BackupWA");
            }
            else
            {
                ConnectTip = GetResourceValue("Restore_DeviceConnected_Tip");
            }
        }

        public override void OnLoaded(RoutedEventArgs obj)
        {
            if (Journal.CanGoForward)
            {
                // Going forward through the journal calls OnBack, and the rest of the load still
                // runs.
                OnBack();
            }
            
          
            // Decided from Android entries already listed, before the rescan below.
            ChangeDeviceRelateVisibility(DeviceList.Any(i => i.DeviceType == Interactive.Enums.DeviceData.DeviceTypeEnum.Android));

            var devModels = GetDeviceInfoAll();
          
            // If any iOS device is connected, no rescan happens here. Otherwise devices not yet
            // listed are added.
            if (!devModels.Exists(i => i.DeviceType == AppTrans.Module.Base.Enums.DeviceType.Apple))
            {
                devModels.ForEach(p =>
                {
                    // Compares the device's DeviceId with each listed DeviceID, so devices already
                    // listed are not added twice.
                    if (!DeviceList.Any(d => d.DeviceID == p.DeviceId))
                    {
                        CreateDevice(p);
                    }
                });

                // Refreshes the device text and tip after the rescan.
                OnDeviceChanged(null);
            }
        }

        private void Next()
        {
            // Next needs one checked device; nothing happens when none is checked.
            var checkedDevice = DeviceList.FirstOrDefault(J => J.IsCheck);
            if (checkedDevice == null)
            {
                return;
            }
            _restoreParameter.DeviceId = checkedDevice.DeviceID;
            _restoreParameter.DeviceName = checkedDevice.ViewName;
            NavigationParameters pairs = new NavigationParameters();
            pairs.Add("RestoreParameter", _restoreParameter);
            NavigationParameters = pairs;
            ToNextPage("Google_WhatsApp_Guider",NavigationParameters, true);
        }


        /// <summary>
        /// Keeps the flags opposite, e.g. false gives BoolHasDevice Collapsed and BoolNoDevice
        /// Visible.
        /// </summary>
        private void ChangeDeviceRelateVisibility(bool hasDevice)
        {
            BoolHasDevice = hasDevice ? Visibility.Visible : Visibility.Collapsed;
            BoolNoDevice = hasDevice ? Visibility.Collapsed : Visibility.Visible;
        }

        private void CreateDevice(Device device)
        {
            if (device.DeviceType == Base.Enums.DeviceType.Apple)
            {
                return;
            }

            // The first non-Apple device fills an empty DeviceId even if the serial check below
            // then drops it; Next overwrites DeviceId with the checked device.
            if (_restoreParameter != null && string.IsNullOrEmpty(_restoreParameter.DeviceId))
            {
                _restoreParameter.DeviceId = device.DeviceId;
            }

            if (string.IsNullOrEmpty(device.SerialNumber))
            {
                return;
            }

            CbxBaseData cbxBase = device.CreateDevice();
            // Evaluated before the add, so the first device listed becomes the default choice.
            cbxBase.IsCheck = !DeviceList.Any();

            FunctionInvoke.InvokeByMainThread(() =>
            {
                DeviceList.Add(cbxBase);
            });

            

            // Shows the device panel once any entry is present.
            ChangeDeviceRelateVisibility(DeviceList.Any());
        }

        protected override void Android_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode)
        {
            // Builds the device info from the notified pointer, then adds it and refreshes the
            // tip.
            var dev = new AndoridDeviceInfo();
            dev.Refresh(devPtr);
            
            CreateDevice(dev);
            OnDeviceChanged(null);
        }

        protected override void Android_DisConnectionNotification(string devPtr)
        {
            base.Android_DisConnectionNotification(devPtr);
            if (DeviceList.Any())
            {
                // Matching uses the pointer string, so an entry is removed only when its DeviceID
                // equals devPtr.
                var findDevice = DeviceList.FirstOrDefault((CbxBaseData p) => { return devPtr.Equals(p.DeviceID); });
                if (findDevice != null)
                {
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        DeviceList.Remove(findDevice);
                    });
                }
            }

            ChangeDeviceRelateVisibility(DeviceList.Any());
        }
    }
}

/*
 * Runs the connect-devices step of a phone-to-phone transfer: it keeps a list of connected phones,
 * lets the user swap which one is the source, and on Next builds the transfer settings and moves
 * to the next page. OnLoaded rebuilds DeviceList from the device store, and the connect and
 * disconnect notifications keep it current afterwards. CreateDevice marks the first device as
 * source (IsCheck) and a later one as target (IsTarCheck). OnSwitch never moves these marks; it
 * only flips _isSwitched, which Next and ChanggLineColor use to read the roles crosswise.
 * OnNavigatedTo must supply _transferParameter before OnDeviceChanged or Next run, and OnLoaded
 * must store the view before OnSwitch can find its storyboards.
 */
using calriVio.Analysis.GoogleTracing;
using calriVio.Interactive.Models.DeviceModel;
using calriVio.Utilities.ThreadInvoke;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.Enums.Transfer;

using NavigationView = AppTrans.Interactive.Enums.CommonView.RegionName;
using AppTrans.Module.Base;
using AppTrans.Theme.Default;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Module.Transfer.Views;
using AppTrans.Module.Transfer.Views.ToPhone;
using AppTrans.Module.Transfer.Model;
using Prism.Commands;
using System.Diagnostics;
using Prism.Services.Dialogs;
using AppTrans.Module.Base.DeviceInfo;
using AppTrans.Module.Base.Enums;
using Prism.Regions;
using Prism.Events;

namespace AppTrans.Module.Transfer.ViewModels.ToPhone
{
    public class DeviceConnectViewModel : AppTrans.Module.Base.StepModuleBase
    {
        #region 字段
        /// <summary>
        /// Flips on each switch that gets past OnSwitch's guards. When true, the item marked
        /// IsTarCheck becomes the source in Next and the two line brushes are shown exchanged.
        /// </summary>
        bool _isSwitched = false;
        /// <summary>
        /// Taken from the navigation parameters in OnNavigatedTo, then filled in by OnDeviceChanged
        /// and SetParameter. The same object is passed on to the next page in Next.
        /// </summary>
        private TransferParameter _transferParameter;
        /// <summary>
        /// Assigned in OnLoaded from the event's OriginalSource; OnSwitch looks up the switch
        /// storyboards in this view's resources.
        /// </summary>
        private DeviceConnectView _connectDeviceView;
        private bool _nextBtnIsEnabled;
        private string _sourceDevice;
        private Brush _leftLine;
        private Brush _rightLine;
        private string _targetDevice;
        private string _ConnectTitle;
        #endregion

        #region Command
        /// <summary>
        /// Bound list of connected devices. CreateDevice and the disconnect handlers change it only
        /// inside FunctionInvoke.InvokeByMainThread; OnLoaded clears it directly.
        /// </summary>
        public ObservableCollection<CbxBaseData> DeviceList { get; } = new ObservableCollection<CbxBaseData>();
        /// <summary>
        /// False while a swap animation runs and whenever the list is empty. OnSwitch reads this
        /// field directly rather than the property.
        /// </summary>
        private bool isSwitchEnabled = true;


        public DeviceConnectViewModel()
        {
            // Sets the HomeTitle auto-property that this class overrides further down.
            this.HomeTitle = "T_Main_Title";
            SwitchCommand = new DelegateCommand(OnSwitch);
            NextCommand = new DelegateCommand(Next);
            ConnectDeviceCommand = new DelegateCommand(OnOpenConnectionWindowCommand);
            DeviceSelectionChanged= new DelegateCommand<SelectionChangedEventArgs>(OnDeviceChanged);
        }

        public bool IsSwitchEnabled
        {
            get { return isSwitchEnabled; }
            set { SetProperty(ref isSwitchEnabled, value); }
        }
        public bool NextBtnIsEnabled { get => _nextBtnIsEnabled; set => SetProperty(ref _nextBtnIsEnabled, value); }
        public string SourceDevice { get => _sourceDevice; set => SetProperty(ref _sourceDevice, value); }
        public Brush LeftLine { get => _leftLine; set => SetProperty(ref _leftLine, value); }
        public Brush RightLine { get => _rightLine; set => SetProperty(ref _rightLine, value); }
        public string TargetDevice { get => _targetDevice; set => SetProperty(ref _targetDevice, value); }
        public string ConnectTitle { get => _ConnectTitle; set => SetProperty(ref _ConnectTitle, value); }

        #region 快速连接设备
        /// <summary>
        /// Builds Apple device info from the native pointer and hands it to CreateDevice.
        /// connectMode is not read here.
        /// </summary>
        protected override void Apple_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode)
        {
            AppleDeviceInfo currentDevice = new AppleDeviceInfo();
            currentDevice.Refresh(devPtr);
            this.CreateDevice(currentDevice);
        }

        /// <summary>
        /// The lookup, the removal and the device-count check all run on the main thread, so Next
        /// is disabled as soon as fewer than two devices remain.
        /// </summary>
        protected override void Apple_DisConnectionNotification(string devPtr)
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                if (DeviceList.Any())
                {
                    // Finds the entry whose DeviceID equals devPtr; if devPtr is not in the list,
                    // nothing changes.
                    var findDevice = DeviceList.FirstOrDefault(p => devPtr.Equals(p.DeviceID));
                    if (null != findDevice)
                    {
                        DeviceList.Remove(findDevice);

                        //移除设备后，判断当前列表是否少于两台设备，如果是就将next设置为fasle
                        if (DeviceList.Count < 2)
                        {
                            NextBtnIsEnabled = false;
                        }
                    }
                }
            });
        }


        /// <summary>
        /// Android counterpart of Apple_NormalConnectionNotification: builds the device info from
        /// the pointer and adds it through CreateDevice.
        /// </summary>
        protected override void Android_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode)
        {
            AndoridDeviceInfo currentDevice = new AndoridDeviceInfo();
            currentDevice.Refresh(devPtr);
            this.CreateDevice(currentDevice);
        }

        /// <summary>
        /// Same as Apple_DisConnectionNotification. The removed device takes its IsCheck or
        /// IsTarCheck mark with it, and no other item gets that mark.
        /// </summary>
        protected override void Android_DisConnectionNotification(string devPtr)
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                if (DeviceList.Any())
                {
                    var findDevice = DeviceList.FirstOrDefault(p => devPtr.Equals(p.DeviceID));
                    if (null != findDevice)
                    {
                        DeviceList.Remove(findDevice);

                        //移除设备后，判断当前列表是否少于两台设备，如果是就将next设置为fasle
                        if (DeviceList.Count < 2)
                        {
                            NextBtnIsEnabled = false;
                        }
                    }
                }
            });
        }
        #endregion
        /// <summary>
        /// 设备切换事件
        /// </summary>
        public DelegateCommand<SelectionChangedEventArgs> DeviceSelectionChanged { get; private set; }

        /// <summary>
        /// 设备连接
        /// </summary>
        public DelegateCommand ConnectDeviceCommand { get; }
        public DelegateCommand SwitchCommand { get; }
        public DelegateCommand NextCommand { get; }

        /// <summary>
        /// Runs the base home handling, then navigates to the transfer home region.
        /// </summary>
        public override void OnHome()
        {
            base.OnHome();
            ToNextPage(nameof(NavigationView.Main_Transfer_Home));
        }
        /// <summary>
        /// 连接设备窗口
        /// </summary>
        private void OnOpenConnectionWindowCommand()
        {
            // Shows the connection guide dialog with no parameters and no result callback.
            DialogService.ShowDialog(PopupWindowType.DeviceConnectGuide, null, null);
        }
        #endregion
        /// <summary>
        /// 点击下一步
        /// </summary>
        private void Next()
        {
            // Swapping does not reorder DeviceList. The item marked IsCheck stays in the left slot
            // and the item marked IsTarCheck in the right, so when _isSwitched is true the roles
            // are read crosswise. If either item is not marked, as after the marked device is
            // unplugged, Next does nothing.
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Transfer_to_Phone, EventAction.ATTP_Click_transfer_button_to_start, "By:Click", null);
            var sourceItem = DeviceList.FirstOrDefault(I => I.IsCheck);
            var targetItem = DeviceList.FirstOrDefault(I => I.IsTarCheck);
            if (sourceItem == null || targetItem == null)
            {
                return;
            }
            if (_isSwitched)
            {
                SetParameter(targetItem,true);
                SetParameter(sourceItem,false);
            }
            else
            {
                SetParameter(sourceItem, true);
                SetParameter(targetItem, false);
            }

            // Because SetParameter has just set each side to either iOS or Android, exactly one of
            // these four branches matches. For example, an Android source with an iOS target gives
            // AndroidToIOS.
            if(_transferParameter.SourceType == TransferDataType.Android && _transferParameter.TargetType == TransferDataType.Android)
            {
                _transferParameter.STDeiveType = SourceToTargerType.AndroidToAndroid;
            }
            if(_transferParameter.SourceType== TransferDataType.Android && _transferParameter.TargetType== TransferDataType.iOS)
            {
                _transferParameter.STDeiveType = SourceToTargerType.AndroidToIOS;
            }
            if (_transferParameter.SourceType == TransferDataType.iOS && _transferParameter.TargetType == TransferDataType.iOS)
            {
                _transferParameter.STDeiveType = SourceToTargerType.IOSToIOS;
            }
            if (_transferParameter.SourceType == TransferDataType.iOS && _transferParameter.TargetType == TransferDataType.Android)
            {
                _transferParameter.STDeiveType = SourceToTargerType.IOSToAndroid;
            }
            // A new dictionary is created on every Next. Dictionary.Add throws on a duplicate key,
            // so reusing the old one on a second click would fail.
            _transferParameter.GoogleTraceDic = new Dictionary<string, string>();
            _transferParameter.GoogleTraceDic.Add("cd4", _transferParameter.SourceProductType?.ToString());//源设备型号
            // Joins the platform name and the version text. An iOS source with version 15.2 gives
            // "iOS15.2", and a null version adds nothing.
            _transferParameter.GoogleTraceDic.Add("cd5", _transferParameter.SourceType.ToString() + _transferParameter.SourceDeviceVersion?.ToString());//源设备version
            _transferParameter.GoogleTraceDic.Add("cd6", _transferParameter.SourceDeviceType.ToString());//源设备类型
            _transferParameter.GoogleTraceDic.Add("cd7", _transferParameter.TargetProductType?.ToString());//目标设备产品型号
            _transferParameter.GoogleTraceDic.Add("cd8", _transferParameter.TargetType.ToString() + _transferParameter.TargetDeviceVersion?.ToString());//目标设备Version
            _transferParameter.GoogleTraceDic.Add("cd9", _transferParameter.TargetDeviceType.ToString());//目标设备类型

            Trace.TraceInformation($"Transfer To Phone From {_transferParameter.SourceType} To {_transferParameter.TargetType}");
            Trace.TraceInformation("=========");
            Trace.TraceInformation("==== SourceDevice=====");
            Trace.TraceInformation($"====Source DeviceType: {_transferParameter.SourceDeviceType}  =====");
            Trace.TraceInformation($"====Source Version:    {_transferParameter.SourceDeviceVersion}=====");
            Trace.TraceInformation("====TargetDevice=====");
            Trace.TraceInformation($"====Target DeviceType: {_transferParameter.TargetDeviceType}  =====");
            Trace.TraceInformation($"====Target Version:    {_transferParameter.TargetDeviceVersion}=====");

            // The parameter goes under nameof(TransferParameter), the same key this view model
            // reads in OnNavigatedTo.
            NavigationParameters param = new NavigationParameters(){
                { nameof(TransferParameter), _transferParameter }
            };
            ToNextPage(nameof(NavigationView.TransferToPhone_TransAppMode), param, true);
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="cbxBase"></param>
        /// <param name="isSource"></param>
        private void SetParameter(CbxBaseData cbxBase, bool isSource)
        {
            // Copies one device into either the source fields or the target fields. Any DeviceType
            // other than iOS maps to TransferDataType.Android.
            if (isSource)
            {
                _transferParameter.SourceDeviceID = cbxBase.DeviceID;
                _transferParameter.SourceNumber = cbxBase.SerialNumber;
                _transferParameter.SourceProductType = cbxBase.ProductType;
                _transferParameter.SourceDeviceVersion = cbxBase.Version;
                _transferParameter.SourceDeviceType = cbxBase.DeviceType;
                _transferParameter.SourceType = cbxBase.DeviceType == Interactive.Enums.DeviceData.DeviceTypeEnum.iOS ? TransferDataType.iOS : TransferDataType.Android;
                _transferParameter.SourceDeviceName = cbxBase.ViewName;
            }
            else
            {
                _transferParameter.TargetDeviceID = cbxBase.DeviceID;
                _transferParameter.TargetNumber = cbxBase.SerialNumber;
                _transferParameter.TargetProductType = cbxBase.ProductType;
                _transferParameter.TargetDeviceVersion = cbxBase.Version;
                _transferParameter.TargetDeviceType = cbxBase.DeviceType;
                _transferParameter.TargetType = cbxBase.DeviceType == Interactive.Enums.DeviceData.DeviceTypeEnum.iOS ? TransferDataType.iOS : TransferDataType.Android;
                _transferParameter.TargetDeviceName = cbxBase.ViewName;
            }

        }


        /// <summary>
        /// Enables Next only when at least two devices are listed. It then copies the IsCheck item
        /// into the single-device fields (DeviceName, DeviceType, DeviceVersion), which are
        /// separate from the Source and Target fields that SetParameter fills.
        /// </summary>
        private void OnDeviceChanged(SelectionChangedEventArgs obj)
        {
            if (DeviceList.Count() >= 2)
            {
                NextBtnIsEnabled = true;
            }
            else
            {
                NextBtnIsEnabled = false;
            }

            if (DeviceList.Any())
            {
                var selectDevice = DeviceList.FirstOrDefault(predicate => predicate.IsCheck);
                if (null != selectDevice)
                {
                    _transferParameter.SourceNumber = selectDevice.SerialNumber;    //设备id，这里是序列号
                    _transferParameter.DeviceName = selectDevice.ViewName;    //设备名称                 
                    _transferParameter.DeviceType = selectDevice.DeviceType;   //设备类型
                    _transferParameter.SourceType = selectDevice.DeviceType == Interactive.Enums.DeviceData.DeviceTypeEnum.iOS ? TransferDataType.iOS : TransferDataType.Android;
                    _transferParameter.DeviceVersion = selectDevice.Version;    //设备版本       
                }
            }
            else
            {

                // With an empty list, only SourceNumber, SourceType and DeviceName are reset;
                // DeviceType and DeviceVersion keep their previous values.
                _transferParameter.SourceNumber = null;    //设备id，这里是序列号
                _transferParameter.SourceType = TransferDataType.iOS;
                _transferParameter.DeviceName = null;    //设备名称           

            }

            // The title shows the connected text only when two or more devices are listed; Count()
            // > 1 here is the same test as >= 2 above.
            ChanggLineColor();
            if (DeviceList.Count() > 1)
            {
                ConnectTitle = GetResourceValue("T_ToDevice_Connect_Title");
            }
            else
            {
                ConnectTitle = GetResourceValue("T_ToDevice_NoConnect_Title");
            }
            // Switching is allowed as soon as one device is listed, even though Next needs two.
            IsSwitchEnabled = DeviceList.Count == 0 ? false : true;
        }

        public override Theme.Default.Controls.Step CurrentStep => Theme.Default.Controls.Step.ConnectDevice;

        public override string HomeTitle { get; set; }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            // This screen name is later included in the analytics label that OnSwitch sends.
            CommonInfo.GetInstance().ScreenName = "Transfer to Phone";
            // Every later use of _transferParameter depends on this assignment made on arrival.
            _transferParameter = navigationContext.Parameters.GetValue<TransferParameter>(nameof(TransferParameter));


        }
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
           base.OnNavigatedFrom(navigationContext);
        }
        /// <summary>
        /// Counts switch clicks until the animation completes. Storyboard_Completed sets it back to
        /// zero, so only the first click per animation goes through.
        /// </summary>
        int clickCount;
        /// <summary>
        /// Resets the labels and both brushes to their default values, then rebuilds the list from
        /// the device store.
        /// </summary>
        public override void OnLoaded(RoutedEventArgs obj)
        {
            SourceDevice = GetResourceValue("Connect_Source_Title");
            TargetDevice = GetResourceValue("Connect_Target_Title");
            LeftLine = GetBrushValue("ColorLine");
            RightLine = GetBrushValue("ColorLine");
           
            // Clearing first stops a reload from adding duplicates, and it means CreateDevice
            // marks the first reloaded device as source again.
            DeviceList.Clear();
            NextBtnIsEnabled = false;
            //每次加载时候，从设备仓库中获取当前列表
            var allDevices = this.GetDeviceInfoAll();
            if (allDevices.Any())
            {
                allDevices.ForEach(p => {
                    CreateDevice(p);
                });
                // There is no else branch here; NextBtnIsEnabled stays false, as set after the
                // list is cleared, when fewer than two devices load.
                if (DeviceList.Count() >= 2)
                {
                    NextBtnIsEnabled = true;
                }
            }
            // Stored here because OnSwitch needs the view to find its storyboard resources.
            _connectDeviceView = (DeviceConnectView)obj.OriginalSource;
            if (DeviceList.Count() > 1)
            {
                ConnectTitle = GetResourceValue("T_ToDevice_Connect_Title");
            }
            else
            {
                ConnectTitle = GetResourceValue("T_ToDevice_NoConnect_Title");
            }
            IsSwitchEnabled = DeviceList.Count == 0 ? false : true;
        }

        /// <summary>
        /// Devices with a null or empty serial number are skipped. Only the first device added is
        /// pre-marked as source, and a later one as target while no listed device holds that mark:
        /// IsCheck and IsTarCheck are set from DeviceList on the main thread, just before the Add.
        /// </summary>
        void CreateDevice(Device device)
        {
            if (string.IsNullOrEmpty(device.SerialNumber))
            {
                return;
            }
            var cbxd = device.CreateDevice();
            FunctionInvoke.InvokeByMainThread(() => {
                // Worked trace with three devices. The first gets IsCheck true and IsTarCheck
                // false. The second gets IsCheck false and IsTarCheck true because no item holds
                // the target mark yet. The third gets both false.
                cbxd.IsCheck = DeviceList.Any() ? false : true;
                cbxd.IsTarCheck = !cbxd.IsCheck && !DeviceList.Any(p => p.IsTarCheck);
                DeviceList.Add(cbxd);
            });
        }

        #region 设备切换
        /// <summary>
        /// sotyborad 
        /// </summary>
        Storyboard storyboard;
        /// <summary>
        /// Swaps the two slot labels at once but leaves the line brushes for Storyboard_Completed.
        /// It plays Storyboard_Switch1 from the normal state and Storyboard_Switch2 from the
        /// swapped state, then flips _isSwitched.
        /// </summary>
        void OnSwitch()
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Device_Connect, EventAction.DC_Switch, "Page: " + CommonInfo.GetInstance().ScreenName);
            if (DeviceList.Count == 0)
            {
                return;
            }
            // The counter goes up before the enabled check. A second click during the animation
            // makes it 2 and returns, and it stays blocked until completion resets it to 0.
            if (++clickCount > 1)
            {
                return;
            }
            if (false == isSwitchEnabled)
            {
                return;
            }
            string temp = SourceDevice;
            SourceDevice = TargetDevice;
            TargetDevice = temp;
            IsSwitchEnabled = false;
            if (_isSwitched == true)
            {
                storyboard = (Storyboard)_connectDeviceView.FindResource("Storyboard_Switch2");
            }
            else
            {
                storyboard = (Storyboard)_connectDeviceView.FindResource("Storyboard_Switch1");
            }
            // The handler is attached before every Begin and removed again on completion, so a
            // storyboard resource played many times never has more than one handler attached.
            storyboard.Completed += Storyboard_Completed;
            storyboard.Begin();
            _isSwitched = !_isSwitched;
        }

        /// <summary>
        /// Runs when the swap animation ends: it exchanges the brushes to match the swapped slots
        /// and re-opens switching by restoring IsSwitchEnabled and clickCount.
        /// </summary>
        private void Storyboard_Completed(object sender, EventArgs e)
        {
            Brush temp = LeftLine;
            LeftLine = RightLine;
            RightLine = temp;
            if (storyboard != null)
            {
                storyboard.Completed -= Storyboard_Completed;
            }
            IsSwitchEnabled = true;
            clickCount = 0;
        }


        /// <summary>
        /// Each side is highlighted when any item carries that side's mark. When _isSwitched is
        /// true the two brushes are then exchanged, matching the swapped pictures.
        /// </summary>
        void ChanggLineColor()
        {
            //取出选中设备在图标后为皮色
            if (DeviceList.Any(j => j.IsCheck))
            {
                // LineHeightColor is the highlight brush and ColorLine the default one, the same
                // brush OnLoaded starts with.
                LeftLine = GetBrushValue("LineHeightColor");
            }
            else
            {
                LeftLine = GetBrushValue("ColorLine");
            }
            //右侧
            if (DeviceList.Any(j => j.IsTarCheck))
            {
                RightLine = GetBrushValue("LineHeightColor");
            }
            else
            {
                RightLine = GetBrushValue("ColorLine");
            }
            if (_isSwitched)
            {
                Brush temp = LeftLine;
                LeftLine = RightLine;
                RightLine = temp;
            }
        }
        #endregion
    }
}

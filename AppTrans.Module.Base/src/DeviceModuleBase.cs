/*
 * Builds a page base class that listens to the Apple and Android device monitors and forwards
 * their connection events to overridable hooks. Subscriptions are attached when the page is
 * navigated to and detached before it moves on through ToNextPage. Each handler that reaches a
 * hook moves the call onto the main thread through FunctionInvoke. Some handlers first record an
 * analytics action on the thread that raised the event. GetDeviceInfoAll and IsOpenFindMyiPhone
 * query the same two monitors directly.
 */
using AppTrans.Module.Base.DeviceInfo;
using AppTrans.Module.Base.Enums;
using CommonServiceLocator;
using calriVio.Analysis.GoogleTracing;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.WebSocket;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Apple.Events;
using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.Dialog;
using calriVio.Utilities.WPF.ResourcesContorler;
using Prism.Events;
using System.Collections.Generic;
using System.Diagnostics;
using AppTrans.Interactive.EventMessage;
using AppTrans.Interactive.Enums.PopupWindow;
using Prism.Regions;

namespace AppTrans.Module.Base
{
    /// <summary>
    /// Derived pages override the Apple_ and Android_ hooks. Those hooks run on the main thread
    /// after this class has filtered and converted the raw monitor events.
    /// </summary>
    public class DeviceModuleBase : ModuleBase
    {
        /// <summary>
        /// Both monitors are resolved once in the constructor and shared by every subscribe,
        /// unsubscribe and query in this class.
        /// </summary>
        readonly IAppleDeviceMonitor _appleDeviceMonitor;
        readonly IAndroidDeviceMonitor _androidDeviceMonitor;

        /// <summary>
        /// The base constructor runs first and resolves the event aggregator and region manager.
        /// Only after that are the two monitors taken from the same service locator.
        /// </summary>
        protected DeviceModuleBase() : base()
        {
            _appleDeviceMonitor = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            _androidDeviceMonitor = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
        }

        #region 成员方法

        /// <summary>
        /// OnNavigatedTo calls this each time the page is shown.
        /// </summary>
        protected void StartMonitorDevice()
        {
            // Detaching first keeps each handler attached at most once when a page is navigated to
            // repeatedly. Without it, a second navigation would make every event fire its hook
            // twice.
            StopMonitorDevice();
            _appleDeviceMonitor.NormalConnectionNotification += AppleDeviceMonitor_NormalConnectionNotification;
            _appleDeviceMonitor.DisConnectionNotification += AppleDeviceMonitor_DisConnectionNotification;
            _appleDeviceMonitor.NeedTrust += AppleDeviceMonitor_NeedTrust;
            _appleDeviceMonitor.NeedPassword += AppleDeviceMonitor_NeedPassword;
            _appleDeviceMonitor.UninitializedDevice += _appleDeviceMonitor_UninitializedDevice;
            _appleDeviceMonitor.RestoreConnectionNotification += AppleDeviceMonitor_RestoreConnectionNotification;
            _androidDeviceMonitor.NormalConnectionNotification += _androidDeviceMonitor_NormalConnectionNotification;
            _androidDeviceMonitor.DisConnectionNotification += _androidDeviceMonitor_DisConnectionNotification;
            _androidDeviceMonitor.ConnectErrorNotification += _androidDeviceMonitor_ConnectErrorNotification;
            _androidDeviceMonitor.DeviceMessageEventNotification += _androidDeviceMonitor_DeviceMessageEventNotification;
        }

        /// <summary>
        /// This must remove exactly the handler set that StartMonitorDevice adds, or events would
        /// keep reaching a page that has been left.
        /// </summary>
        protected void StopMonitorDevice()
        {
            _appleDeviceMonitor.NormalConnectionNotification -= AppleDeviceMonitor_NormalConnectionNotification;
            _appleDeviceMonitor.DisConnectionNotification -= AppleDeviceMonitor_DisConnectionNotification;
            _appleDeviceMonitor.NeedTrust -= AppleDeviceMonitor_NeedTrust;
            _appleDeviceMonitor.NeedPassword -= AppleDeviceMonitor_NeedPassword;
            _appleDeviceMonitor.UninitializedDevice -= _appleDeviceMonitor_UninitializedDevice;
            _appleDeviceMonitor.RestoreConnectionNotification -= AppleDeviceMonitor_RestoreConnectionNotification;
            _androidDeviceMonitor.NormalConnectionNotification -= _androidDeviceMonitor_NormalConnectionNotification;
            _androidDeviceMonitor.DisConnectionNotification -= _androidDeviceMonitor_DisConnectionNotification;
            _androidDeviceMonitor.ConnectErrorNotification -= _androidDeviceMonitor_ConnectErrorNotification;
            _androidDeviceMonitor.DeviceMessageEventNotification -= _androidDeviceMonitor_DeviceMessageEventNotification;
        }

        private void _androidDeviceMonitor_DeviceMessageEventNotification(object sender, MessageModel e)
        {
            switch (e.MessageType)
            {
                case AdWifiConnStatusCode.ADQRCodeNotOK:
                    break;
                case AdWifiConnStatusCode.ADQRWaitToConfirm:
                    break;
                case AdWifiConnStatusCode.ADQRScanTimeout:
                    break;
                case AdWifiConnStatusCode.ADQRScanOK:
                    break;
            }
        }

        /// <summary>
        /// Connect errors can open dialogs, so handling is moved to the main thread before anything
        /// is shown.
        /// </summary>
        private void _androidDeviceMonitor_ConnectErrorNotification(object sender, ConnectErrorModel e)
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                HandleAndroidConnectError(e);
            });
        }

        /// <summary>
        /// The handler is detached while the error is handled and reattached at the end.
        /// Connect-error events raised meanwhile, for example while a dialog is open, reach no
        /// handler of this class.
        /// </summary>
        private void HandleAndroidConnectError(ConnectErrorModel e)
        {
            _androidDeviceMonitor.ConnectErrorNotification -= _androidDeviceMonitor_ConnectErrorNotification;
           
            // Two error types open a dialog, an invalid Wi-Fi QR code is only traced as
            // information, and every other type is traced as an error with its enum name.
            switch (e.ErrorType)
            {
                case ConnectErrorType.USBUnauthorized:
                    DialogService.ShowDialog(PopupWindowType.OpenUsbDebug);
                    break;
                case ConnectErrorType.NotTrustUsb:
                    DialogService.ShowDialog(PopupWindowType.OpenTrustAndroid);
                    break;
                case ConnectErrorType.WiFi_QRCodeInvalid:
                    Trace.TraceInformation("Invalid qrcode.");
                    break;
                default:
                    Trace.TraceError($"Android Connect error:{e.ErrorType.ToString()}");
                    break;
            }
            _androidDeviceMonitor.ConnectErrorNotification += _androidDeviceMonitor_ConnectErrorNotification;
        }

        #endregion

        #region IDeviceMonitor

        /// <summary>
        /// Apple devices come first in the result, then Android devices. Each device ID gets a new
        /// info object refreshed from that ID. When both monitors report no devices, the result is
        /// an empty list.
        /// </summary>
        protected List<Device> GetDeviceInfoAll()
        {
            List<Device> list = new List<Device>();
            List<string> appleDeviceAll = _appleDeviceMonitor.GetDeviceAll();
            List<string> andoridDeviceAll = _androidDeviceMonitor.GetDeviceAll();
            foreach (string item in appleDeviceAll)
            {
                var rots = new AppleDeviceInfo();
                rots.Refresh(item);
                list.Add(rots);
            }
            foreach (string item in andoridDeviceAll)
            {
                var roid = new AndoridDeviceInfo();
                roid.Refresh(item);

                list.Add(roid);
            }
            return list;
        }

        /// <summary>
        /// Passes the device number straight to the Apple monitor and returns its answer unchanged.
        /// </summary>
        protected bool IsOpenFindMyiPhone(string deviceNumber)
        {
            return _appleDeviceMonitor.IsOpenFindMyDevice(deviceNumber);
        }

        private void AppleDeviceMonitor_RestoreConnectionNotification(object sender, RestoreConnectionEventArgs e)
        {
            // Only DFU and Recovery modes reach the hook; every other restore mode is ignored.
            if (e.RestoreMode == RestoreMode.DFU || e.RestoreMode == RestoreMode.Recovery)
            {
                FunctionInvoke.InvokeByMainThread(() =>
                {
                    // The conversion goes by name. RestoreMode.DFU becomes the string "DFU" and
                    // then UI_RestoreMode.DFU, so the UI enum needs members with the same names.
                    Apple_RestoreConnectionNotification(e.DevPtr, e.RestoreMode.ToString().ToEnum<UI_RestoreMode>());
                });
            }
        }

        private void AppleDeviceMonitor_NeedPassword(object sender, NeedPasswordEventArgs e)
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                Apple_NeedPassword(e);
            });
        }

        private void _appleDeviceMonitor_UninitializedDevice(object sender, UninitializedDeviceEventArgs e)
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                Apple_NeedUninitialized(e);
            });
        }

        private void AppleDeviceMonitor_NeedTrust(object sender, NeedTrustEventArgs e)
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                Apple_NeedTrust(e);
            });
        }

        /// <summary>
        /// The disconnect is recorded in analytics on the raising thread, together with the current
        /// screen name, before the hook is queued on the main thread.
        /// </summary>
        private void AppleDeviceMonitor_DisConnectionNotification(object sender, DisConnectionEventArgs e)
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Device_Connect, EventAction.DC_Device_disconnect, $"Page: {CommonInfo.GetInstance().ScreenName}");
            FunctionInvoke.InvokeByMainThread(() =>
            {
                Apple_DisConnectionNotification(e.DevPtr);
            });
        }

        private void AppleDeviceMonitor_NormalConnectionNotification(object sender, NormalConnectionEventArgs e)
        {
            // Only connect modes 1 and 2 are handled. Any other mode is dropped without analytics,
            // refresh or hook call.
            if (e.ConnectMode == 1 || e.ConnectMode == 2)
            {
                TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Device_Connect,
                           EventAction.DC_iOS_device_connect, $"Page: {CommonInfo.GetInstance().ScreenName}, Result:Success");
                // A throwaway info object is refreshed from the device pointer before the hook
                // runs. Any effect therefore comes from Refresh itself, not from the object, which
                // is discarded.
                new AppleDeviceInfo().Refresh(e.DevPtr);
                FunctionInvoke.InvokeByMainThread(() =>
                {
                    // The integer mode is converted to UI_ConnectMode, so mode 1 becomes whichever
                    // UI_ConnectMode member has the value 1.
                    Apple_NormalConnectionNotification(e.DevPtr, e.ConnectMode.ToEnum<UI_ConnectMode>());
                });
            }
        }

        private void _androidDeviceMonitor_DisConnectionNotification(object sender, DisConnectionEventArgs e)
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Device_Connect, EventAction.DC_Device_disconnect, $"Page: {CommonInfo.GetInstance().ScreenName}");
            FunctionInvoke.InvokeByMainThread(() =>
            {
                Android_DisConnectionNotification(e.DevPtr);
            });
        }


        #endregion

        #region ModuleBase

        /// <summary>
        /// Prism's navigation callback first lets the base class capture the journal and
        /// parameters, then starts device monitoring for the page now shown.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            StartMonitorDevice();
        }
        #endregion


        /// <summary>
        /// ModuleBase.ToNextPage calls this before it requests navigation. Monitoring therefore
        /// stops before the next page can start its own.
        /// </summary>
        protected override void ToNextPageCallback()
        {
            StopMonitorDevice();
        }


        private void _androidDeviceMonitor_NormalConnectionNotification(object sender, NormalConnectionEventArgs e)
        {
            // Unlike the Apple handler, the Android connect is recorded in analytics before the
            // mode check. Events with modes other than 1 and 2 are still logged as successful
            // connects.
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Device_Connect,
                                               EventAction.DC_Android_device_connect, $"Page: {CommonInfo.GetInstance().ScreenName}, Result:Success");
            if (e.ConnectMode == 1 || e.ConnectMode == 2)
            {
                new AndoridDeviceInfo().Refresh(e.DevPtr);
                // Like the Apple handlers, this hook is marshalled to the main thread.
                FunctionInvoke.InvokeByMainThread(() =>
                {
                    Android_NormalConnectionNotification(e.DevPtr, e.ConnectMode.ToEnum<UI_ConnectMode>());
                });
            }
        }

        /// <summary>
        /// Each hook below is empty by default and is called on the main thread; derived pages
        /// override only the events they need.
        /// </summary>
        protected virtual void Android_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode)
        {
        }

        protected virtual void Android_DisConnectionNotification(string devPtr)
        {
        }

        protected virtual void Apple_RestoreConnectionNotification(string devPtr, UI_RestoreMode restore)
        {
            return;
        }

        protected virtual void Apple_NeedPassword(NeedPasswordEventArgs devPtr)
        {
            return;
        }

        protected virtual void Apple_NeedTrust(NeedTrustEventArgs devPtr)
        {
            return;
        }

        protected virtual void Apple_NeedUninitialized(UninitializedDeviceEventArgs devPtr)
        {
            return;
        }

        protected virtual void Apple_DisConnectionNotification(string devPtr)
        {
            return;
        }

        protected virtual void Apple_NormalConnectionNotification(string devPtr, UI_ConnectMode connectMode)
        {
        }

    }
}

/*
 * The Apple device monitor that the device manager starts: it loads the Apple device components,
 * subscribes to the device layer's notices, connects each iPhone that comes (IPhone), keeps it in
 * CIPodManager under its UDID and hands the notices on as device events. While a phone asks to
 * trust this computer, for its passcode or to be set up, TrustDevice is asked on a worker thread:
 * the prompt is picked by the need (Need_TrustDevice, Need_Input_Password, Pair_Claimed) and then
 * waits while the device does (TrustComputer, WaitPassword, Connecting); a false answer stops the
 * connection attempt. It lives beside the device manager, which alone starts it, because it needs
 * the iPhone data part that calriVio.DeviceInfrastructure does not use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using AppleComponentSupport;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iTunesAPI;
using calriVio.DeviceInfrastructure.Events;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadInvoke;

namespace calriVio.DeviceInfrastructure.Apple
{
    public class AppleDevice
    {
        /// <summary>The device layer's answer while the phone waits to be set up.</summary>
        private const int NotSetUpResult = -402653091;

        public event EventHandler Connecting;
        public event EventHandler<ErrorEventArgs> ConnectionFailed;
        public event EventHandler<DeviceEventArgs> Disconnect;
        public event EventHandler<DeviceEventArgs> ConnectionSuccessed;
        public event Func<DeviceEventArgs, bool> TrustDevice;

        /// <summary>The connected phones by device handle, for their disconnect notices.</summary>
        private readonly Dictionary<IntPtr, IPhone> _phones = new Dictionary<IntPtr, IPhone>();
        /// <summary>The prompt open for a phone, with the need it was opened for.</summary>
        private readonly Dictionary<IntPtr, KeyValuePair<DeviceEventArgs, ConnectResultType>> _prompts = new Dictionary<IntPtr, KeyValuePair<DeviceEventArgs, ConnectResultType>>();
        /// <summary>Kept while subscribed, so the callback the device layer holds stays alive.</summary>
        private DeviceNotificationCallback _notificationCallback;

        /// <summary>
        /// False with errorCode -2 when the Apple device components are missing, with the device
        /// layer's error when the subscription fails. The phones already plugged in are connected
        /// as their notices come.
        /// </summary>
        public bool StartMonitorDevice(IntPtr winHandle, out int errorCode)
        {
            AppleComponentSupportManager components = AppleComponentSupportManager.Instance();
            int loaded = -1;
            components.LoadiTunesMobiedll(result => loaded = result);
            if (loaded != 0
                || !AppleMobileDeviceAPI.LoadiTunesMobileDevice(components.iTunesMobileDevicePath, System.IO.Path.Combine(components.CoreFoundationFolder, "CoreFoundation.dll"), components.CoreFoundationFolder, SoftwareInfo.CalrivioDevicePath)
                || !AppleMobileDeviceAPI.LoadAirTrafficHost(components.AirTrafficHostPath, components.CoreFoundationFolder))
            {
                errorCode = -2;
                return false;
            }
            _notificationCallback = OnDeviceNotification;
            AMDeviceNotification notification = new AMDeviceNotification();
            errorCode = AppleMobileDeviceAPI.AMDeviceNotificationSubscribe(_notificationCallback, 0, 1, 0, ref notification);
            Trace.TraceInformation("AMDeviceNotificationSubscribe ret:" + errorCode);
            if (errorCode == 0 && components.iTunesLevel == iTunesLevel.HighLevel)
            {
                // The newer components send their notices through the run loop of this thread.
                AppleMobileDeviceAPI.CFRunLoopRun();
            }
            return errorCode == 0;
        }

        /// <summary>Stops handing notices on and lets the connected phones go.</summary>
        public void ReleaseMonitor()
        {
            _notificationCallback = null;
            List<IntPtr> handles;
            lock (_phones)
            {
                handles = _phones.Keys.ToList();
            }
            handles.ForEach(RemovePhone);
        }

        private void OnDeviceNotification(ref AMDeviceNotificationCallbackInfo info)
        {
            if (_notificationCallback == null)
            {
                return;
            }
            try
            {
                if (info.msg == NotificationMessage.Connected)
                {
                    ConnectPhone(info.dev_ptr);
                }
                else if (info.msg == NotificationMessage.Disconnected)
                {
                    RemovePhone(info.dev_ptr);
                }
            }
            catch (Exception ex)
            {
                // Nothing goes back into the device layer's notice.
                Trace.TraceError("iOS device notice failed: " + ex.Message);
            }
        }

        private void ConnectPhone(IntPtr handle)
        {
            IPhone phone = new IPhone(handle, FileSystemAccess.Afc, false);
            Connecting?.Invoke(phone, EventArgs.Empty);
            phone.NeedTrustEvent += (p, passed) => Prompt(p, passed, ConnectResultType.Need_TrustDevice, ConnectResultType.TrustComputer);
            phone.NeedPasswordEvent += (p, passed) =>
            {
                if (p.ConnectResult == NotSetUpResult)
                {
                    Prompt(p, passed, ConnectResultType.Pair_Claimed, ConnectResultType.Connecting);
                }
                else
                {
                    Prompt(p, passed, ConnectResultType.Need_Input_Password, ConnectResultType.WaitPassword);
                }
            };
            phone.InitDeviceConnect();
            EndPrompt(handle);
            if (!phone.IsConnected)
            {
                Trace.TraceWarning("Connect iOS device failed: " + phone.ConnectResult);
                ConnectionFailed?.Invoke(phone, new ErrorEventArgs());
                return;
            }
            string udid = phone.GetDeviceUUID();
            lock (_phones)
            {
                _phones[handle] = phone;
            }
            CIPodManager.getInstance().AddCIPod(udid, phone);
            ConnectionSuccessed?.Invoke(phone, new DeviceEventArgs() { DeviceID = udid, DeviceName = DeviceName(phone) });
        }

        private void RemovePhone(IntPtr handle)
        {
            IPhone phone;
            lock (_phones)
            {
                if (!_phones.TryGetValue(handle, out phone))
                {
                    return;
                }
                _phones.Remove(handle);
            }
            string udid = phone.GetDeviceUUID();
            phone.OnDisconnect();
            CIPodManager.getInstance().RemoveCIPod(udid);
            Disconnect?.Invoke(phone, new DeviceEventArgs() { DeviceID = udid, DeviceName = DeviceName(phone) });
        }

        /// <summary>
        /// The first notice (passed false) asks TrustDevice on a worker thread with the need, which
        /// picks the prompt; once the question is out, the prompt's arguments show the waiting state
        /// until the device passes.
        /// </summary>
        private void Prompt(IPhone phone, bool passed, ConnectResultType need, ConnectResultType waiting)
        {
            if (passed)
            {
                EndPrompt(phone.DeviceHandle);
                return;
            }
            DeviceEventArgs args = new DeviceEventArgs() { DeviceID = phone.GetDeviceUUID(), DeviceName = DeviceName(phone), ConnectResultType = need };
            lock (_prompts)
            {
                _prompts[phone.DeviceHandle] = new KeyValuePair<DeviceEventArgs, ConnectResultType>(args, need);
            }
            ManualResetEvent asking = new ManualResetEvent(false);
            FunctionInvoke.InvokeByThread(() =>
            {
                asking.Set();
                if (TrustDevice?.Invoke(args) != true)
                {
                    phone.ConnectCancel = true;
                }
            },
            "AskiOSDevicePrompt",
            error =>
            {
                Trace.TraceError("iOS device prompt failed: " + error);
                phone.ConnectCancel = true;
                asking.Set();
            });
            asking.WaitOne();
            lock (_prompts)
            {
                if (_prompts.ContainsKey(phone.DeviceHandle))
                {
                    args.ConnectResultType = waiting;
                }
            }
        }

        /// <summary>The device no longer waits: the open prompt's state leaves its waiting state.</summary>
        private void EndPrompt(IntPtr handle)
        {
            lock (_prompts)
            {
                if (_prompts.TryGetValue(handle, out KeyValuePair<DeviceEventArgs, ConnectResultType> prompt))
                {
                    prompt.Key.ConnectResultType = prompt.Value;
                    _prompts.Remove(handle);
                }
            }
        }

        private static string DeviceName(IPhone phone)
        {
            return phone._dic.TryGetValue("DeviceName", out string name) ? name : "";
        }
    }
}

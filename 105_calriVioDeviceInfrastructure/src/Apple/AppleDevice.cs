/*
 * The iOS device monitor that the device manager starts. Over Apple's mobile device library (here
 * its stand-in, calriVio.Core.iTunesAPI) it connects each device that is plugged in; while a
 * device waits for this computer to be trusted, for its passcode or for its set-up, it asks
 * through TrustDevice and keeps the question's state until the device goes on. A connected device
 * is handed to CIPodManager under its UDID, where the program looks devices up.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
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
        public event EventHandler Connecting;
        public event EventHandler<ErrorEventArgs> ConnectionFailed;
        public event EventHandler<DeviceEventArgs> Disconnect;
        public event EventHandler<DeviceEventArgs> ConnectionSuccessed;

        /// <summary>
        /// Asked while a device waits on the user; false makes the device give up connecting.
        /// </summary>
        public event Func<DeviceEventArgs, bool> TrustDevice;

        /// <summary>
        /// Kept referenced while the native library may still call it.
        /// </summary>
        private DeviceNotificationCallback _notification;

        private readonly Dictionary<IntPtr, IPhone> _phones = new Dictionary<IntPtr, IPhone>();

        /// <summary>
        /// The open question of each device that waits on the user.
        /// </summary>
        private readonly Dictionary<IntPtr, DeviceEventArgs> _questions = new Dictionary<IntPtr, DeviceEventArgs>();

        /// <summary>
        /// Loads the mobile device library and listens for devices. False with errorCode -2 when the
        /// Apple device components are missing or do not load.
        /// </summary>
        public bool StartMonitorDevice(IntPtr winHandle, out int errorCode)
        {
            AppleComponentSupportManager components = AppleComponentSupportManager.Instance();
            int loaded = -1;
            components.LoadiTunesMobiedll(result => loaded = result);
            bool highLevel = components.iTunesLevel == iTunesLevel.HighLevel;
            if (loaded != 0
                || !AppleMobileDeviceAPI.LoadiTunesMobileDevice(components.iTunesMobileDevicePath, System.IO.Path.Combine(components.CoreFoundationFolder, "CoreFoundation.dll"), components.CoreFoundationFolder, SoftwareInfo.CalrivioDevicePath)
                || (!highLevel && !AppleMobileDeviceAPI.LoadAirTrafficHost(components.AirTrafficHostPath, components.CoreFoundationFolder)))
            {
                Trace.TraceError("Load mobile device library failed: " + loaded);
                errorCode = -2;
                return false;
            }

            _notification = OnDeviceNotification;
            // The library calls back on the thread that subscribed; at the high level that thread
            // then runs the notification loop, which returns only when the loop stops.
            Task.Factory.StartNew(() =>
            {
                var subscription = new AMDeviceNotification();
                int ret = AppleMobileDeviceAPI.AMDeviceNotificationSubscribe(_notification, 0, 1, 0, ref subscription);
                Trace.TraceInformation("AMDeviceNotificationSubscribe ret:" + ret);
                if (ret == 0 && highLevel)
                {
                    AppleMobileDeviceAPI.CFRunLoopRun();
                }
            });
            errorCode = 0;
            return true;
        }

        /// <summary>
        /// Stops listening: later notifications are ignored, the connected devices are let go and
        /// the library is unloaded.
        /// </summary>
        public void ReleaseMonitor()
        {
            _notification = null;
            lock (_phones)
            {
                foreach (var phone in _phones)
                {
                    phone.Value.OnDisconnect();
                    CIPodManager.getInstance().RemoveCIPod(phone.Value.GetDeviceUUID());
                }
                _phones.Clear();
            }
            AppleMobileDeviceAPI.UnLoadiTunesMobileDeviec();
            AppleMobileDeviceAPI.UnLoadAirTrafficHost();
        }

        private void OnDeviceNotification(ref AMDeviceNotificationCallbackInfo info)
        {
            if (_notification == null)
            {
                return;
            }
            try
            {
                if (info.msg == NotificationMessage.Connected)
                {
                    Connect(info.dev_ptr);
                }
                else if (info.msg == NotificationMessage.Disconnected)
                {
                    Disconnected(info.dev_ptr);
                }
            }
            catch (Exception ex)
            {
                // Nothing may go back into the native library.
                Trace.TraceError("Device notification failed: " + ex);
            }
        }

        private void Connect(IntPtr handle)
        {
            var phone = new IPhone(handle, FileSystemAccess.Afc, false);
            Connecting?.Invoke(phone, EventArgs.Empty);
            phone.NeedTrustEvent += (iPhone, passed) => Ask(iPhone, passed, ConnectResultType.Need_TrustDevice);
            phone.NeedPasswordEvent += (iPhone, passed) => Ask(iPhone, passed, iPhone.ConnectResult == NotSetUpResult ? ConnectResultType.Pair_Claimed : ConnectResultType.Need_Input_Password);
            phone.InitDeviceConnect();
            lock (_questions)
            {
                _questions.Remove(handle);
            }
            if (!phone.IsConnected)
            {
                Trace.TraceInformation("Connect iPhone failed, ConnectResult:" + phone.ConnectResult);
                return;
            }
            string udid = phone.GetDeviceUUID();
            lock (_phones)
            {
                _phones[handle] = phone;
            }
            CIPodManager.getInstance().AddCIPod(udid, phone);
            ConnectionSuccessed?.Invoke(this, new DeviceEventArgs() { DeviceID = udid, DeviceName = DeviceName(phone) });
        }

        private void Disconnected(IntPtr handle)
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
            phone.OnDisconnect();
            string udid = phone.GetDeviceUUID();
            CIPodManager.getInstance().RemoveCIPod(udid);
            Disconnect?.Invoke(this, new DeviceEventArgs() { DeviceID = udid, DeviceName = DeviceName(phone) });
        }

        /// <summary>
        /// The device starts or stops waiting on the user. The question goes out once, on its own
        /// thread, in the state the device waits in; when the device goes on the state becomes
        /// Passed, which closes the prompt.
        /// </summary>
        private void Ask(IPhone phone, bool passed, ConnectResultType waitingFor)
        {
            DeviceEventArgs question;
            lock (_questions)
            {
                _questions.TryGetValue(phone.DeviceHandle, out question);
                if (passed)
                {
                    _questions.Remove(phone.DeviceHandle);
                }
                else if (question == null)
                {
                    question = new DeviceEventArgs() { DeviceID = phone.GetDeviceUUID(), DeviceName = DeviceName(phone), ConnectResultType = waitingFor };
                    _questions[phone.DeviceHandle] = question;
                    FunctionInvoke.InvokeByThread(() =>
                    {
                        if (TrustDevice?.Invoke(question) != true)
                        {
                            phone.ConnectCancel = true;
                        }
                    }, "AskDevice" + phone.DeviceId);
                    return;
                }
            }
            if (question != null)
            {
                question.ConnectResultType = passed ? ConnectResultType.Passed : waitingFor;
            }
        }

        private const int NotSetUpResult = -402653091;

        private static string DeviceName(IPhone phone)
        {
            return phone._dic.TryGetValue("DeviceName", out string name) ? name : null;
        }
    }
}

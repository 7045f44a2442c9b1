/*
 * Watches Apple mobile devices being attached and detached, keeps a list of those whose connection
 * succeeded, and answers queries about them by device handle. Init routes library logging into the
 * trace and asks for the mobile device library to be loaded. Inside the load callback it loads two
 * native libraries and subscribes DeviceNotificationCallback on a background task. A connect
 * notification builds an IPhone, wires its trust and passcode prompts to handlers that raise this
 * class's events, and stores it only once connected; a disconnect removes it. Callers name devices
 * by the decimal string of the handle, which the lookups parse with Convert.ToInt64 under
 * _connectionsLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ServiceProcess;
using System.Threading.Tasks;
using AppleComponentSupport;
using calriVio.Core.iTunesAPI;
using calriVio.Core.iTunesSupport;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iTunesSupport.Exceptions;
using System.Diagnostics;
using calriVio.Service.MobileDeviceMonitor.Services.Apple.Events;
using calriVio.Utilities.ThreadInvoke;
using System.Text.RegularExpressions;
using System.Threading;

namespace calriVio.Service.MobileDeviceMonitor.Services.Apple
{
    public class AppleDeviceMonitorService : IAppleDeviceMonitor
    {
        /// <summary>
        /// Holds only devices whose connection succeeded; the notification callback adds and
        /// removes entries, and the query methods below read them under _connectionsLock.
        /// </summary>
        private List<IPhone> Connections { get; } = new List<IPhone>();
        /// <summary>
        /// Guards Connections, and every access below takes it. Calls into a found IPhone are made
        /// after the lock is released, so slow device work never holds it.
        /// </summary>
        private readonly object _connectionsLock = new object();
        /// <summary>
        /// Kept in a field so the callback passed to AMDeviceNotificationSubscribe stays referenced
        /// for as long as the subscription may invoke it. It is reset to null when subscribing
        /// fails.
        /// </summary>
        private DeviceNotificationCallback _deviceNotificationDelegate;
        /// <summary>
        /// Pending prompt arguments keyed by device handle, at most one per device. The prompt
        /// handlers create an entry on the first prompt that has not yet passed, update it on
        /// repeats, and remove it once passed. A prompt of a different kind for the same handle
        /// replaces the entry.
        /// </summary>
        private Dictionary<IntPtr, EventArgs> _deviceBuffer = new Dictionary<IntPtr, EventArgs>();
        /// <summary>
        /// Always returns true, because loading and subscribing happen in the callback given to
        /// LoadiTunesMobiedll. Their outcome is reported only through CheckiTunesComponentEvent and
        /// the trace, never through this return value.
        /// </summary>
        public bool Init()
        {
            AppleComponentSupportManager.Instance().Log += (message) =>
            {
                Trace.TraceInformation(message);
            };
            AppleComponentSupportManager.Instance().LoadiTunesMobiedll((result) =>
            {
                // Subscribers see the raw load result before it is checked. Zero means loaded; any
                // other value stops here without loading the native libraries.
                CheckiTunesComponentEvent?.Invoke(this, new CheckiTunesComponentEventArgs() { Code = result });
                if (result != 0)
                {
                    Trace.TraceWarning($"MonitorIOSConnection fialed, load mobile dll result:{result}");
                    return;
                }
                Trace.TraceInformation("Listen For Ios Events");
                bool LoadiTunes = false;
                bool LoadAirTrafficHost = false;
                AppleComponentSupportManager appleMg = AppleComponentSupportManager.Instance();

                try
                {
                    // Both library files must exist. If either is missing, both flags stay false,
                    // each path and its existence are traced, and the failure branch below
                    // returns.
                    if (File.Exists(appleMg.iTunesMobileDevicePath) && File.Exists(appleMg.AirTrafficHostPath))
                    {
                        var iTunesCoreFoundationDllPath = Path.Combine(appleMg.CoreFoundationFolder, "CoreFoundation.dll");
                        LoadiTunes = AppleMobileDeviceAPI.LoadiTunesMobileDevice(appleMg.iTunesMobileDevicePath, iTunesCoreFoundationDllPath, appleMg.CoreFoundationFolder, calriVio.Utilities.PTApplication.SoftwareInfo.CalrivioDevicePath);
                        // At HighLevel the AirTrafficHost library is not loaded separately and
                        // counts as loaded; otherwise the result of LoadAirTrafficHost decides.
                        if (appleMg.iTunesLevel == iTunesLevel.HighLevel)
                        {
                            Trace.TraceInformation("AirTrafficHostLoadStatus high.");
                            LoadAirTrafficHost = true;
                        }
                        else
                        {
                            Trace.TraceInformation("AirTrafficHostLoadStatus low.");
                            LoadAirTrafficHost = AppleMobileDeviceAPI.LoadAirTrafficHost(appleMg.AirTrafficHostPath, appleMg.CoreFoundationFolder);
                        }
                    }
                    else
                    {
                        Trace.TraceInformation("iTunesMobileDeviceDllPath:" + appleMg.iTunesMobileDevicePath + "--Exists:" + File.Exists(appleMg.iTunesMobileDevicePath));
                        Trace.TraceInformation("AirTrafficHostDllPath:" + appleMg.AirTrafficHostPath + "--Exists:" + File.Exists(appleMg.AirTrafficHostPath));
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the load calls counts as a failure of both, so the
                    // failure branch below is taken.
                    Trace.TraceInformation("iTunesMobileDeviceDllPath:" + appleMg.iTunesMobileDevicePath);
                    LoadiTunes = false;
                    LoadAirTrafficHost = false;
                    Trace.TraceInformation("Load mobie device library exception:" + ex.Message);
                }

                // Both loads must succeed. Whichever one did load is unloaded before returning;
                // for example, LoadiTunes true and LoadAirTrafficHost false unloads only the
                // iTunes mobile device library.
                if (!LoadiTunes || !LoadAirTrafficHost)
                {
                    Trace.TraceInformation("AirTrafficHostDllPath Path:" + appleMg.AirTrafficHostPath);
                    Trace.TraceInformation("iTunesMobileDeviceDllPath Path:" + appleMg.iTunesMobileDevicePath);
                    Trace.TraceInformation("iTunes Exe Version:" + appleMg.ITunesVersionStr);
                    Trace.TraceInformation("iTunes mobile dll init error.");
                    if (LoadiTunes) { AppleMobileDeviceAPI.UnLoadiTunesMobileDeviec(); }
                    if (LoadAirTrafficHost) { AppleMobileDeviceAPI.UnLoadAirTrafficHost(); }
                    Trace.TraceError("OpenServiceFaild!"); return;
                }
                _deviceNotificationDelegate = new DeviceNotificationCallback(DeviceNotificationCallback);
                AMDeviceNotification notification = new AMDeviceNotification();
                // Subscribing runs on a separate task so this callback can return. At HighLevel
                // the task then stays in CFRunLoopRun, which runs the thread's run loop until it
                // is stopped.
                Task.Factory.StartNew(() =>
                {
                    int ret = 0;
                    try
                    {
                        ret = AppleMobileDeviceAPI.AMDeviceNotificationSubscribe(_deviceNotificationDelegate, 0, 1, 0, ref notification);
                        if (ret != 0)
                        {
                            // A nonzero subscribe result becomes -10 when CheckAppleDeviceService
                            // reports the device service as not running, so the logged code tells
                            // the two failures apart. Both libraries are unloaded either way.
                            if (!CheckAppleDeviceService())
                            {
                                ret = -10;
                            }
                            AppleMobileDeviceAPI.UnLoadiTunesMobileDeviec();
                            AppleMobileDeviceAPI.UnLoadAirTrafficHost();
                        }
                        else if (appleMg.iTunesLevel == iTunesLevel.HighLevel)
                        {
                            AppleMobileDeviceAPI.CFRunLoopRun();
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError(ex.Message);
                        // An exception is reported as code 1. Any nonzero code clears the stored
                        // delegate and logs the failure.
                        ret = 1;
                    }
                    Trace.TraceInformation("AMDeviceNotificationSubscribe ret:" + ret);
                    if (ret != 0)
                    {
                        this._deviceNotificationDelegate = null;
                        Trace.TraceError("OpenServiceFaild! ErrorCode:{0}", ret);
                    }
                });
            });
            return true;
        }

        /// <summary>
        /// Returns each stored handle as a decimal string, the form the other lookups accept; for
        /// example, a handle of 0x1A2B is returned as "6699". An empty list means no device is
        /// currently stored.
        /// </summary>
        public List<string> GetDeviceAll()
        {
            lock (_connectionsLock)
            {
                return Connections.Select(i => i.DeviceHandle.ToString()).ToList();
            }
        }

        /// <summary>
        /// Finds the device under the lock but calls GetDeviceInfo after releasing it, and an
        /// unknown handle yields an empty dictionary. A non-null devPtr must be a decimal integer,
        /// since Convert.ToInt64 throws on other text.
        /// </summary>
        public Dictionary<string, object> GetDeviceInfo(string devPtr)
        {
            IPhone iphone = null;
            lock (_connectionsLock)
            {
                if (Connections.Any())
                {
                    iphone = Connections.FirstOrDefault(i => i.DeviceHandle == (IntPtr)Convert.ToInt64(devPtr));
                }
            }
            if (iphone != null)
            {
                return iphone.GetDeviceInfo();
            }
            return new Dictionary<string, object>();
        }

        /// <summary>
        /// Returns null for blank input, for an empty list, for text that fails IsNumeric, and for
        /// a handle not in the list.
        /// </summary>
        public IPhone GetPhone(string devPtr)
        {
            if (string.IsNullOrWhiteSpace(devPtr))
            {
                return null;
            }
            lock (_connectionsLock)
            {
                if (!Connections.Any())
                {
                    return null;
                }
                if (IsNumeric(devPtr) && Connections.Any())
                {
                    return Connections.FirstOrDefault(i => i.DeviceHandle == (IntPtr)Convert.ToInt64(devPtr));
                }
            }
            return null;
        }

        /// <summary>
        /// Matches an optional sign followed by digits containing at most one decimal point,
        /// anchored at both ends.
        /// </summary>
        public static bool IsNumeric(string value)
        {
            return Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
        }

        public event EventHandler StartInstall;
        public event EventHandler<InstallEventArgs> InstallComplete;
        public event EventHandler<NeedPasswordEventArgs> NeedPassword;
        public event EventHandler<NeedTrustEventArgs> NeedTrust;
        public event EventHandler<UninitializedDeviceEventArgs> UninitializedDevice;
        /// <summary>
        /// Connection events carry the handle as a decimal string, the same form GetDeviceAll
        /// returns.
        /// </summary>
        public event EventHandler<NormalConnectionEventArgs> NormalConnectionNotification;
        public event EventHandler<RestoreConnectionEventArgs> RestoreConnectionNotification;
        public event EventHandler<DisConnectionEventArgs> DisConnectionNotification;
        public event EventHandler<CheckiTunesComponentEventArgs> CheckiTunesComponentEvent;

        /// <summary>
        /// Runs for each device notification. Only Connected and Disconnected messages are acted
        /// on; any other message type is only traced.
        /// </summary>
        private void DeviceNotificationCallback(ref AMDeviceNotificationCallbackInfo callback)
        {
            Trace.TraceInformation("Device NotificationCall Type:" + callback.msg);
            if (callback.msg == NotificationMessage.Connected)
            {
                IntPtr device = callback.dev_ptr;
                // The interface type is read before the connection work and passed on as
                // ConnectMode in NormalConnectionEventArgs.
                int connectMode = AppleMobileDeviceAPI.AMDeviceGetInterfaceType(device);
                // Exceptions from connecting are traced and swallowed so none escape the
                // notification callback. In that case the device is not stored.
                try
                {
                    bool IsLockdown = false;
                    IPhone iPhone = null;
                    this.InitiPhoneData(device, ref iPhone, ref IsLockdown);
                    // A device is stored and announced only when InitiPhoneData produced an IPhone
                    // that reports IsConnected. Failed connections are neither stored nor reported
                    // as connected.
                    if (iPhone != null && iPhone.IsConnected)
                    {
                        lock (_connectionsLock)
                        {
                            Connections.Add(iPhone);
                        }
                        this.OnNormalConnectionNotification(new NormalConnectionEventArgs(callback.dev_ptr.ToString(), connectMode));
                    }
                }
                catch (MobileDriverVersionTooLowException ex)
                {
                    Trace.TraceInformation("StackTrace:" + ex.StackTrace + "---Message:" + ex.Message);
                }
                catch (BaseIPhoneConnectorException exp)
                {
                    Trace.TraceInformation("StackTrace:" + exp.StackTrace + "---Message:" + exp.Message);
                }
                catch (Exception e)
                {
                    Trace.TraceInformation("StackTrace:" + e.StackTrace + "---Message:" + e.Message);
                }
            }
            else if (callback.msg == NotificationMessage.Disconnected)
            {
                // The device is removed under the lock and OnDisconnect runs after the lock is
                // released. DisConnectionNotification is raised even when the handle was not in
                // the list, for example for a device whose connection failed.
                IntPtr devPtr = callback.dev_ptr;
                IPhone iphone = null;
                lock (_connectionsLock)
                {
                    if (Connections != null && Connections.Count > 0)
                    {
                        iphone = Connections.FirstOrDefault(a => a.DeviceHandle == devPtr);
                        if (iphone != null)
                        {
                            Connections.Remove(iphone);
                        }
                    }
                }
                iphone?.OnDisconnect();
                this.OnDisConnectionNotification(new DisConnectionEventArgs(callback.dev_ptr.ToString()));
            }
        }

        /// <summary>
        /// Creates the IPhone when none is passed in and subscribes its prompt handlers before
        /// InitDeviceConnect, so prompts raised while connecting reach them. It then sets
        /// IsLockdown from ConnectResult: true for the two listed codes or a passcode exception,
        /// false otherwise. Exceptions other than the two caught here propagate to
        /// DeviceNotificationCallback.
        /// </summary>
        private void InitiPhoneData(IntPtr device, ref IPhone iPhone, ref bool IsLockdown)
        {
            try
            {
                if (iPhone == null)
                {
                    iPhone = new IPhone(device, FileSystemAccess.Afc, false);
                }
                iPhone.NeedTrustEvent += this.IPhone_NeedTrustEvent;
                iPhone.NeedPasswordEvent += this.IPhone_NeedPasswordEvent;
                iPhone.InitDeviceConnect();
                if (iPhone != null)
                {
                    if (iPhone.ConnectResult == -402653139 || iPhone.ConnectResult == -402653091)
                    {
                        IsLockdown = true;
                    }
                    else if (iPhone.ConnectResult == 10000)
                    {
                        IsLockdown = false;
                    }
                    else
                    {
                        IsLockdown = false;
                        Trace.TraceInformation("Connect iPhone Failed.iPhone.ConnectResult:" + iPhone.ConnectResult);
                    }
                }
            }
            catch (IPhoneNeedInputPasscodeException ex)
            {
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                IsLockdown = true;
            }
            catch (DownloadNewtestiTunesException e)
            {
                IsLockdown = false;
                Trace.TraceInformation("StackTrace:" + e.StackTrace + "---Message:" + e.Message);
            }
        }

        /// <summary>
        /// Routes a passcode prompt: it raises UninitializedDevice when ConnectResult equals the
        /// second of InitiPhoneData's lockdown codes, and NeedPassword otherwise. Both branches use
        /// _deviceBuffer so each pending prompt is raised once. The first call with isPassed false
        /// stores new args and raises the event; repeated calls only update IsPassed on that
        /// instance, which subscribers still hold. A call with isPassed true waits and then removes
        /// the entry, and such a call with no entry does nothing.
        /// </summary>
        private void IPhone_NeedPasswordEvent(IPhone iPhone, bool isPassed)
        {
            if (iPhone.ConnectResult == -402653091)
            {
                FunctionInvoke.InvokeByThread(() =>
                {
                    UninitializedDeviceEventArgs args;
                    IntPtr _DevPtr = iPhone.DeviceHandle;
                    if (_deviceBuffer.ContainsKey(_DevPtr) && _deviceBuffer[_DevPtr] is UninitializedDeviceEventArgs)
                    {
                        args = _deviceBuffer[_DevPtr] as UninitializedDeviceEventArgs;
                        args.IsPassed = isPassed;
                        if (isPassed)
                        {
                            // Traced example: calls with isPassed false, false, true raise the
                            // event once, set IsPassed false again, then set it true. The last
                            // call waits 4000 ms here (1000 ms in the other branches) and drops
                            // the entry.
                            Thread.Sleep(4000);
                            _deviceBuffer.Remove(_DevPtr);
                        }
                    }
                    else
                    {
                        if (isPassed) { return; }
                        args = new UninitializedDeviceEventArgs(iPhone.DeviceId, iPhone._dic["DeviceName"]);
                        _deviceBuffer[_DevPtr] = args;
                        OnUninitializedDevice(args);
                    }
                    // IsContinue is read on every call, including repeats. A subscriber that sets
                    // it false after the prompt was first raised still cancels the connection on
                    // the next call.
                    if (!args.IsContinue)
                    {
                        iPhone.ConnectCancel = true;
                    }
                });
            }
            else
            {
                FunctionInvoke.InvokeByThread(() =>
                {
                    NeedPasswordEventArgs args;
                    IntPtr _DevPtr = iPhone.DeviceHandle;
                    if (_deviceBuffer.ContainsKey(_DevPtr) && _deviceBuffer[_DevPtr] is NeedPasswordEventArgs)
                    {
                        args = _deviceBuffer[_DevPtr] as NeedPasswordEventArgs;
                        args.IsPassed = isPassed;
                        if (isPassed)
                        {
                            Thread.Sleep(1000);
                            _deviceBuffer.Remove(_DevPtr);
                        }
                    }
                    else
                    {
                        if (isPassed) { return; }
                        args = new NeedPasswordEventArgs(iPhone.DeviceId, iPhone._dic["DeviceName"]);
                        _deviceBuffer[_DevPtr] = args;
                        OnNeedPassword(args);
                    }
                    if (!args.IsContinue)
                    {
                        iPhone.ConnectCancel = true;
                    }
                });
            }
        }

        /// <summary>
        /// Applies the passcode handler's buffered pattern to the trust prompt. It raises one
        /// NeedTrust event per pending prompt, updates IsPassed on repeats, waits 1000 ms before
        /// dropping the entry once passed, and sets ConnectCancel whenever IsContinue is false.
        /// </summary>
        private void IPhone_NeedTrustEvent(IPhone iPhone, bool isPassed)
        {
            FunctionInvoke.InvokeByThread(() =>
            {
                NeedTrustEventArgs needTrustEventArgs;
                IntPtr _DevPtr = iPhone.DeviceHandle;
                if (_deviceBuffer.ContainsKey(_DevPtr) && _deviceBuffer[_DevPtr] is NeedTrustEventArgs)
                {
                    needTrustEventArgs = _deviceBuffer[_DevPtr] as NeedTrustEventArgs;
                    needTrustEventArgs.IsPassed = isPassed;
                    if (isPassed)
                    {
                        Thread.Sleep(1000);
                        _deviceBuffer.Remove(_DevPtr);
                    }
                }
                else
                {
                    if (isPassed) { return; }
                    needTrustEventArgs = new NeedTrustEventArgs(iPhone.DeviceId, iPhone._dic["DeviceName"]);
                    _deviceBuffer[_DevPtr] = needTrustEventArgs;
                    OnNeedTrust(needTrustEventArgs);
                }
                if (!needTrustEventArgs.IsContinue)
                {
                    iPhone.ConnectCancel = true;
                }
            });
        }

        /// <summary>
        /// Reports whether the named Windows service is in any state other than Stopped, so pending
        /// and paused states count as running. Querying a service that is not installed throws,
        /// which is caught and reported as false.
        /// </summary>
        private static bool CheckAppleDeviceService()
        {
            bool running = false;
            ServiceController sc = new ServiceController("Apple Mobile Device Service");
            try
            {
                if (!sc.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    running = true;
                }
            }
            catch (Exception ex)
            {
                running = false;
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            return running;
        }

        protected virtual void OnInstallComplete(InstallEventArgs e)
        {
            this.InstallComplete?.Invoke(this, e);
        }

        protected virtual void OnNormalConnectionNotification(NormalConnectionEventArgs e)
        {
            this.NormalConnectionNotification?.Invoke(this, e);
        }

        protected virtual void OnRestoreConnectionNotification(RestoreConnectionEventArgs e)
        {
            this.RestoreConnectionNotification?.Invoke(this, e);
        }

        protected virtual void OnDisConnectionNotification(DisConnectionEventArgs e)
        {
            this.DisConnectionNotification?.Invoke(this, e);
        }

        protected virtual void OnNeedPassword(NeedPasswordEventArgs e)
        {
            Trace.TraceWarning("Need Input Passcode.");
            this.NeedPassword?.Invoke(this, e);
        }

        protected virtual void OnNeedTrust(NeedTrustEventArgs e)
        {
            Trace.TraceWarning("Need Trust Computer.");
            this.NeedTrust?.Invoke(this, e);
        }

        protected virtual void OnUninitializedDevice(UninitializedDeviceEventArgs e)
        {
            Trace.TraceWarning("Need Uninitialized Device.");
            this.UninitializedDevice?.Invoke(this, e);
        }

        /// <summary>
        /// An unknown handle leaves phone null and the nullable result null, so the comparison with
        /// true returns false. The device call is made after the lock is released.
        /// </summary>
        public bool IsOpenFindMyDevice(string deviceNumber)
        {
            IPhone phone;
            lock (_connectionsLock)
            {
                phone = Connections.FirstOrDefault(i => i.DeviceHandle == (IntPtr)Convert.ToInt64(deviceNumber));
            }
            var b = phone?.IsOpenFindMyDevice();
            return b == true;
        }

        /// <summary>
        /// Returns false when the list is empty or the handle is not found. Otherwise it returns
        /// the device's own status, queried outside the lock.
        /// </summary>
        public bool GetDeviceBackupEncryStatus(string DevicePtr)
        {
            IPhone iphone = null;
            lock (_connectionsLock)
            {
                if (Connections.Any())
                {
                    iphone = Connections.FirstOrDefault(i => i.DeviceHandle == (IntPtr)Convert.ToInt64(DevicePtr));
                }
            }
            return iphone != null && iphone.GetDeviceBackupEncryStatus();
        }
    }
}

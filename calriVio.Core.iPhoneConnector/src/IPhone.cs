/*
 * One connected iPhone (iPad, iPod touch), over the Apple device layer (calriVio.Core.iTunesAPI):
 * the device handle that the device notification hands in, the connection and lockdown session on
 * it (trust and passcode prompts as events), its lockdown values, and its file system (AFC) opened
 * when it connects. Its files, apps and SpringBoard are in the other IPhone.*.cs files.
 */
using AppTrans.Interactive.Enums.DeviceData;
using calriVio.Core.iTunesAPI;
using calriVio.Utilities.Plist;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace calriVio.Core.iPhoneConnector
{
    public partial class IPhone
    {
        /// <summary>ConnectResult once the device is connected and its values are read.</summary>
        public const int ConnectedResult = 10000;

        /// <summary>The lockdown errors of a device locked with a passcode, and of one not set up yet.</summary>
        private const int PasscodeLockedResult = -402653139;
        private const int NotSetUpResult = -402653091;

        private const string DiskUsageDomain = "com.apple.disk_usage";
        private const string WirelessDomain = "com.apple.mobile.wireless_lockdown";

        private readonly FileSystemAccess _access;
        private bool _deviceConnected;
        private IPhone _jailbreakIPhone;
        private List<string> _photoVideoFormats = new List<string> { ".mov", ".mp4", ".m4v" };

        /// <summary>Raised with false when the device waits for "Trust this computer", with true once trusted.</summary>
        public event Action<IPhone, bool> NeedTrustEvent;

        /// <summary>
        /// Raised with false when the device waits for its passcode (or, with ConnectResult
        /// -402653091, to be set up), with true once it lets the session start.
        /// </summary>
        public event Action<IPhone, bool> NeedPasswordEvent;

        /// <summary>
        /// access chooses the file system: Afc and Standard the media folder, All the whole file
        /// system (a jailbroken device's), RootIfAvailable the whole one where there is one. With
        /// connectNow the device is connected at once, else by InitDeviceConnect.
        /// </summary>
        public IPhone(IntPtr deviceHandle, FileSystemAccess access, bool connectNow)
        {
            DeviceHandle = deviceHandle;
            _access = access;
            if (connectNow)
            {
                InitDeviceConnect();
            }
        }

        public IntPtr DeviceHandle { get; }

        /// <summary>The device's handle as text, the id the device monitor names it by.</summary>
        public string DeviceId => DeviceHandle.ToString();

        public bool IsConnected { get; private set; }

        /// <summary>ConnectedResult (10000) once connected, else the device layer's error.</summary>
        public int ConnectResult { get; private set; }

        /// <summary>Set to stop waiting for trust or the passcode.</summary>
        public bool ConnectCancel { get; set; }

        /// <summary>Set to skip the sync copy under way.</summary>
        public bool isSkip;

        /// <summary>The device's lockdown values as text (DeviceName, ProductVersion, UniqueDeviceID ...).</summary>
        public readonly Dictionary<string, string> _dic = new Dictionary<string, string>();

        /// <summary>The device's lockdown values as they are.</summary>
        public Dictionary<string, object> IPhoneProperty { get; } = new Dictionary<string, object>();

        public string SerialNumber => Value("SerialNumber");

        public Version Device_VERSION
        {
            get
            {
                string version = Value("ProductVersion") ?? "0.0";
                return Version.TryParse(version.Contains(".") ? version : version + ".0", out Version result) ? result : new Version(0, 0);
            }
        }

        public DeviceTypeEnum DeviceType
        {
            get
            {
                string productType = Value("ProductType") ?? "";
                if (productType.StartsWith("iPhone"))
                    return DeviceTypeEnum.iPhone;
                if (productType.StartsWith("iPad"))
                    return DeviceTypeEnum.iPad;
                if (productType.StartsWith("iPod"))
                    return DeviceTypeEnum.iPod;
                return DeviceTypeEnum.unknown;
            }
        }

        public ConnetTypeEnum ConnectType
        {
            get
            {
                switch (AppleMobileDeviceAPI.AMDeviceGetInterfaceType(DeviceHandle))
                {
                    case 1: return ConnetTypeEnum.USBConnect;
                    case 2: return ConnetTypeEnum.WifiConnect;
                    default: return ConnetTypeEnum.Unknown;
                }
            }
        }

        /// <summary>Whether a passcode is set on the device (read when it connects and by IsCheckInputPass).</summary>
        public bool IsPasswordProtection { get; private set; }

        /// <summary>Whether the device can sync over Wi-Fi: it has the wireless lockdown setting.</summary>
        public bool SupportWifi => CopyValue(WirelessDomain, "EnableWifiConnections") != null;

        /// <summary>Whether syncing over Wi-Fi is switched on.</summary>
        public bool WifiState => CopyValue(WirelessDomain, "EnableWifiConnections") as bool? == true;

        /// <summary>Whether videos copied to the device go to its Photos app (see SetVideoFormatImportToPhotos).</summary>
        public bool IsImportVideoToPhoto { get; private set; }

        /// <summary>The same device with its whole file system, when it is jailbroken; null otherwise.</summary>
        public IPhone JailbreakIPhone
        {
            get
            {
                if (_jailbreakIPhone == null && _access != FileSystemAccess.All && IsConnected)
                {
                    var rooted = new IPhone(DeviceHandle, FileSystemAccess.All, true);
                    _jailbreakIPhone = rooted.AFCHandle != IntPtr.Zero ? rooted : null;
                }
                return _jailbreakIPhone;
            }
        }

        /// <summary>The device's UDID (UniqueDeviceID), which names its backups.</summary>
        public string GetDeviceUUID()
        {
            return Value("UniqueDeviceID");
        }

        /// <summary>The lockdown values with the disk's capacity and free space (TotalDiskCapacity, TotalDataAvailable).</summary>
        public Dictionary<string, object> GetDeviceInfo()
        {
            var info = new Dictionary<string, object>(IPhoneProperty);
            info["TotalDiskCapacity"] = CopyValue(DiskUsageDomain, "TotalDiskCapacity");
            info["TotalDataAvailable"] = CopyValue(DiskUsageDomain, "TotalDataAvailable");
            return info;
        }

        /// <summary>
        /// Connects to the device: pairs with it (NeedTrustEvent while the device asks to trust
        /// this computer), starts a lockdown session (NeedPasswordEvent while it is locked), reads
        /// its values and opens its file system. ConnectResult tells how it went.
        /// </summary>
        public void InitDeviceConnect()
        {
            int ret = AMDeviceConnectOrCheck();
            if (ret == 0)
            {
                // What the device tells before a session (its name ...), which the prompts show.
                ReadValues();
                if (AppleMobileDeviceAPI.AMDeviceIsPaired(DeviceHandle) != 1)
                {
                    ret = WaitFor(() => AppleMobileDeviceAPI.AMDevicePair(DeviceHandle), r => r != 0, NeedTrustEvent);
                }
            }
            if (ret == 0)
            {
                ret = AppleMobileDeviceAPI.AMDeviceValidatePairing(DeviceHandle);
            }
            if (ret == 0)
            {
                ret = WaitFor(AMDeviceStartSession, r => r == PasscodeLockedResult || r == NotSetUpResult, NeedPasswordEvent);
            }
            ConnectResult = ret;
            if (ret != 0)
            {
                return;
            }
            ReadValues();
            DeviceStopSession();
            AFCHandle = OpenFileSystem();
            ConnectResult = ConnectedResult;
            IsConnected = true;
        }

        /// <summary>The device went away: nothing more is waited for or sent.</summary>
        public void OnDisconnect()
        {
            ConnectCancel = true;
            IsConnected = false;
            CloseAppConnection();
            if (AFCHandle != IntPtr.Zero)
            {
                AppleMobileDeviceAPI.AFCConnectionClose(AFCHandle);
                AFCHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Connects to the device unless this object already did; 0 when connected, else the device
        /// layer's error.
        /// </summary>
        public int AMDeviceConnectOrCheck()
        {
            if (_deviceConnected)
            {
                return 0;
            }
            int ret = AppleMobileDeviceAPI.AMDeviceConnect(DeviceHandle);
            _deviceConnected = ret == 0;
            return ret;
        }

        /// <summary>0 when the session started, else the device layer's error.</summary>
        public int AMDeviceStartSession()
        {
            return AppleMobileDeviceAPI.AMDeviceStartSession(DeviceHandle);
        }

        public int DeviceStopSession()
        {
            return AppleMobileDeviceAPI.AMDeviceStopSession(DeviceHandle);
        }

        /// <summary>Ends this object's connection; the next AMDeviceConnectOrCheck connects again.</summary>
        public int DeviceDisconnect()
        {
            _deviceConnected = false;
            return AppleMobileDeviceAPI.AMDeviceDisconnect(DeviceHandle);
        }

        /// <summary>Reads again whether a passcode is set; true when it is, so it must be entered on the device.</summary>
        public bool IsCheckInputPass()
        {
            IsPasswordProtection = CopyValue(null, "PasswordProtected") as bool? == true;
            return IsPasswordProtection;
        }

        /// <summary>Whether Find My iPhone is on.</summary>
        public bool IsOpenFindMyDevice()
        {
            return CopyValue("com.apple.fmip", "IsAssociated") as bool? == true;
        }

        /// <summary>Whether the device's backups are encrypted.</summary>
        public bool GetDeviceBackupEncryStatus()
        {
            return CopyValue("com.apple.mobile.backup", "WillEncrypt") as bool? == true;
        }

        /// <summary>The free space on the device, in bytes.</summary>
        public long RefreshDiskAvailableData()
        {
            return Convert.ToInt64(CopyValue(DiskUsageDomain, "TotalDataAvailable") ?? 0L);
        }

        /// <summary>Reads again the space the apps use, into _dic["MobileApplicationUsage"].</summary>
        public void RefreshAppUsage()
        {
            object usage = CopyValue(DiskUsageDomain, "MobileApplicationUsage");
            if (usage != null)
            {
                _dic["MobileApplicationUsage"] = usage.ToString();
            }
        }

        /// <summary>Switches syncing over Wi-Fi on or off; true when the device took it.</summary>
        public bool EnableWifi(bool state)
        {
            byte[] xml = System.Text.Encoding.UTF8.GetBytes(PListReadWrite.writeXml(state));
            IntPtr data = AppleMobileDeviceAPI.CFDataCreate(IntPtr.Zero, xml, (uint)xml.Length);
            IntPtr value = AppleMobileDeviceAPI.CFPropertyListCreateFromXMLData(IntPtr.Zero, data, 0, null);
            AppleMobileDeviceAPI.CFRelease(data);
            int ret = WithSession(() => AppleMobileDeviceAPI.AMDeviceSetValue(DeviceHandle, WirelessDomain, "EnableWifiConnections", value));
            AppleMobileDeviceAPI.CFRelease(value);
            return ret == 0;
        }

        /// <summary>
        /// Chooses whether videos copied to the device go to its Photos app, and which ones (file
        /// extensions with their dot; .mov, .mp4 and .m4v when none are given).
        /// </summary>
        public void SetVideoFormatImportToPhotos(bool isToPhoto, List<string> supportFormat = null)
        {
            IsImportVideoToPhoto = isToPhoto;
            _photoVideoFormats = supportFormat ?? new List<string> { ".mov", ".mp4", ".m4v" };
        }

        public List<string> GetPhotoSupportVideoFormat()
        {
            return _photoVideoFormats;
        }

        /// <summary>The address of CoreFoundation's kCFBooleanTrue (which holds the true value).</summary>
        public IntPtr GetkCFBooleanTrue()
        {
            return CoreFoundationSymbol("kCFBooleanTrue");
        }

        public IntPtr GetkCFTypeDictionaryKeyCallBacks()
        {
            return CoreFoundationSymbol("kCFTypeDictionaryKeyCallBacks");
        }

        public IntPtr GetkCFTypeDictionaryValueCallBacks()
        {
            return CoreFoundationSymbol("kCFTypeDictionaryValueCallBacks");
        }

        /// <summary>A binary property list as XML; null when it can't be read.</summary>
        public byte[] FormatPlistToXMLData(byte[] plistData)
        {
            if (plistData == null || plistData.Length == 0)
            {
                return null;
            }
            IntPtr data = AppleMobileDeviceAPI.CFDataCreate(IntPtr.Zero, plistData, (uint)plistData.Length);
            IntPtr plist = AppleMobileDeviceAPI.CFPropertyListCreateWithData(IntPtr.Zero, data, 0, IntPtr.Zero, null);
            IntPtr xml = AppleMobileDeviceAPI.CFPropertyListCreateXMLData(IntPtr.Zero, plist);
            byte[] result = null;
            if (xml != IntPtr.Zero)
            {
                result = new byte[AppleMobileDeviceAPI.CFDataGetLength(xml)];
                Marshal.Copy(AppleMobileDeviceAPI.CFDataGetBytePtr(xml), result, 0, result.Length);
            }
            AppleMobileDeviceAPI.CFRelease(data);
            AppleMobileDeviceAPI.CFRelease(plist);
            AppleMobileDeviceAPI.CFRelease(xml);
            return result;
        }

        #region lockdown values

        private string Value(string key)
        {
            return _dic.TryGetValue(key, out string value) ? value : null;
        }

        /// <summary>The device's own values and its storage figures (com.apple.disk_usage: TotalDiskCapacity ...).</summary>
        private void ReadValues()
        {
            foreach (string domain in new[] { null, DiskUsageDomain })
            {
                if (CopyValueInSession(domain, null) is Dictionary<string, object> values)
                {
                    foreach (var pair in values)
                    {
                        IPhoneProperty[pair.Key] = pair.Value;
                        if (!(pair.Value is Dictionary<string, object>) && !(pair.Value is List<object>) && !(pair.Value is byte[]))
                        {
                            _dic[pair.Key] = Convert.ToString(pair.Value, System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
            IsPasswordProtection = IPhoneProperty.TryGetValue("PasswordProtected", out object locked) && locked as bool? == true;
        }

        /// <summary>A lockdown value (key in domain; the whole domain with key null), read in a session of its own.</summary>
        private object CopyValue(string domain, string key)
        {
            object value = null;
            WithSession(() =>
            {
                value = CopyValueInSession(domain, key);
                return 0;
            });
            return value;
        }

        private object CopyValueInSession(string domain, string key)
        {
            IntPtr value = AppleMobileDeviceAPI.AMDeviceCopyValue(DeviceHandle, domain, key);
            if (value == IntPtr.Zero)
            {
                return null;
            }
            IntPtr xml = AppleMobileDeviceAPI.CFPropertyListCreateXMLData(IntPtr.Zero, value);
            AppleMobileDeviceAPI.CFRelease(value);
            if (xml == IntPtr.Zero)
            {
                return null;
            }
            var bytes = new byte[AppleMobileDeviceAPI.CFDataGetLength(xml)];
            Marshal.Copy(AppleMobileDeviceAPI.CFDataGetBytePtr(xml), bytes, 0, bytes.Length);
            AppleMobileDeviceAPI.CFRelease(xml);
            return PListReadWrite.readPlist(bytes);
        }

        private int WithSession(Func<int> call)
        {
            int ret = AMDeviceConnectOrCheck();
            if (ret == 0)
            {
                ret = AMDeviceStartSession();
            }
            if (ret != 0)
            {
                return ret;
            }
            ret = call();
            DeviceStopSession();
            return ret;
        }

        /// <summary>
        /// Runs call until waiting says its result needs no more waiting, a second apart, raising
        /// prompt with false at the first wait and with true when it passed; stops when
        /// ConnectCancel is set.
        /// </summary>
        private int WaitFor(Func<int> call, Func<int, bool> waiting, Action<IPhone, bool> prompt)
        {
            int ret = call();
            bool prompted = false;
            while (waiting(ret) && !ConnectCancel)
            {
                ConnectResult = ret;
                if (!prompted)
                {
                    prompted = true;
                    prompt?.Invoke(this, false);
                }
                Thread.Sleep(1000);
                ret = call();
            }
            if (prompted && !waiting(ret))
            {
                prompt?.Invoke(this, true);
            }
            return ret;
        }

        private static IntPtr CoreFoundationSymbol(string name)
        {
            int module = DLLWrapper.LoadLibrary("CoreFoundation.dll");
            return module == 0 ? IntPtr.Zero : DLLWrapper.GetFunctionAddress(module, name);
        }

        #endregion
    }
}

/*
 * Stands in for Apple's device DLL layer (the own wrapper over iTunesMobileDevice.dll and
 * AirTrafficHost.dll, Apple's Windows libraries for iPhones over USB): a device is not rebuilt
 * here. The "DLLs" load, and one device is presented when the AppleDeviceFolder application
 * setting names a folder (DeviceFolder; none by default): the device-connected notification fires
 * for it, its lockdown values come from Device.plist in that folder, its file system (AFC) is the
 * folder's Media subfolder and an app's container (house arrest) is Apps/<bundle id> there. The
 * app installer (installation proxy) lists those folders as the user apps (Browse) and refuses any
 * other command: it installs and uninstalls nothing. The device's other services (backup agent,
 * sync host, springboard ...) are not rebuilt: starting one answers kAMDInvalidServiceError, the
 * DLL's error for a service that can't start. With no folder set, nothing is connected and no
 * notification comes. Only the members the parts call.
 */
using Claunia.PropertyList;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace calriVio.Core.iTunesAPI
{
    public static partial class AppleMobileDeviceAPI
    {
        /// <summary>
        /// The folder that describes the one connected device: the "AppleDeviceFolder" application
        /// setting; null or empty, no device.
        /// </summary>
        public static string DeviceFolder { get; set; } = ConfigurationManager.AppSettings["AppleDeviceFolder"];

        private const string AfcService = "com.apple.afc";
        private const string HouseArrestService = "com.apple.mobile.house_arrest";
        private const string InstallProxyService = "com.apple.mobile.installation_proxy";

        /// <summary>The error every call on a handle the layer does not know returns.</summary>
        private const int NoDevice = -1;

        private static readonly object _lock = new object();
        private static long _nextHandle = 0x10000;
        private static readonly Dictionary<IntPtr, FolderDevice> _devices = new Dictionary<IntPtr, FolderDevice>();
        private static readonly Dictionary<long, FolderService> _services = new Dictionary<long, FolderService>();
        private static readonly Dictionary<IntPtr, string> _afcRoots = new Dictionary<IntPtr, string>();
        private static readonly Dictionary<long, FileStream> _fileRefs = new Dictionary<long, FileStream>();
        private static readonly Dictionary<IntPtr, Queue<string>> _directories = new Dictionary<IntPtr, Queue<string>>();

        #region loading the DLLs and device notifications

        /// <summary>Loads Apple's mobile device DLLs: here the stand-in is the library.</summary>
        public static bool LoadiTunesMobileDevice(string mobileDevicePath, string coreFoundationPath, string coreFoundationFolder, string devicePath)
        {
            return true;
        }

        public static bool LoadAirTrafficHost(string airTrafficHostPath, string coreFoundationFolder)
        {
            return true;
        }

        public static void UnLoadiTunesMobileDeviec()
        {
        }

        public static void UnLoadAirTrafficHost()
        {
        }

        /// <summary>
        /// Calls callback with Connected for the device that DeviceFolder describes, on the calling
        /// thread; with no folder set no device is there and the callback is not called.
        /// </summary>
        public static int AMDeviceNotificationSubscribe(DeviceNotificationCallback callback, uint unused1, uint unused2, uint unused3, ref AMDeviceNotification notification)
        {
            string folder = DeviceFolder;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return 0;
            }
            var device = new FolderDevice(folder, ReadDeviceValues(Path.Combine(folder, "Device.plist")));
            lock (_lock)
            {
                device.Handle = NewHandle();
                _devices[device.Handle] = device;
            }
            var info = new AMDeviceNotificationCallbackInfo { dev_ptr = device.Handle, msg = NotificationMessage.Connected };
            callback(ref info);
            return 0;
        }

        public static void CFRunLoopRun()
        {
        }

        /// <summary>1: connected over USB.</summary>
        public static int AMDeviceGetInterfaceType(IntPtr device)
        {
            return FindDevice(device) != null ? 1 : NoDevice;
        }

        #endregion

        #region device, pairing and lockdown values

        public static int AMDeviceConnect(IntPtr device)
        {
            return FindDevice(device) != null ? 0 : NoDevice;
        }

        public static int AMDeviceDisconnect(IntPtr device)
        {
            return FindDevice(device) != null ? 0 : NoDevice;
        }

        /// <summary>1 when this computer is paired with (trusted by) the device: the folder device trusts it.</summary>
        public static int AMDeviceIsPaired(IntPtr device)
        {
            return FindDevice(device) != null ? 1 : 0;
        }

        public static int AMDevicePair(IntPtr device)
        {
            return FindDevice(device) != null ? 0 : NoDevice;
        }

        public static int AMDeviceValidatePairing(IntPtr device)
        {
            return FindDevice(device) != null ? 0 : NoDevice;
        }

        public static int AMDeviceStartSession(IntPtr device)
        {
            return FindDevice(device) != null ? 0 : NoDevice;
        }

        public static int AMDeviceStopSession(IntPtr device)
        {
            return FindDevice(device) != null ? 0 : NoDevice;
        }

        /// <summary>
        /// A lockdown value as a CoreFoundation object (release it with CFRelease): key in domain,
        /// or with key null the whole domain; domain null is the device's own values. Zero when
        /// there is no such value.
        /// </summary>
        public static IntPtr AMDeviceCopyValue(IntPtr device, string domain, string key)
        {
            NSDictionary values = FindDevice(device)?.Values;
            if (values != null && domain != null)
            {
                values = values.ObjectForKey(domain) as NSDictionary;
            }
            NSObject value = values == null ? null : key == null ? values : values.ObjectForKey(key);
            return value == null ? IntPtr.Zero : Create(value);
        }

        /// <summary>Sets a lockdown value (a CoreFoundation object) on the device.</summary>
        public static int AMDeviceSetValue(IntPtr device, string domain, string key, IntPtr value)
        {
            FolderDevice folderDevice = FindDevice(device);
            if (folderDevice == null || !(Get(value) is NSObject plist))
            {
                return NoDevice;
            }
            lock (_lock)
            {
                NSDictionary values = folderDevice.Values;
                if (domain != null)
                {
                    if (!(values.ObjectForKey(domain) is NSDictionary domainValues))
                    {
                        domainValues = new NSDictionary();
                        values[domain] = domainValues;
                    }
                    values = domainValues;
                }
                values[key] = plist;
            }
            return 0;
        }

        #endregion

        #region services

        /// <summary>
        /// Starts a service on the device. The file system (com.apple.afc), app containers
        /// (com.apple.mobile.house_arrest) and the app installer (com.apple.mobile.installation_proxy)
        /// start; any other service answers kAMDInvalidServiceError.
        /// </summary>
        public static int AMDeviceStartService(IntPtr device, string serviceName, ref IntPtr service, IntPtr unknown)
        {
            long connection = 0;
            int ret = StartService(device, serviceName, ref connection);
            service = new IntPtr(connection);
            return ret;
        }

        /// <summary>Starts a service over a secure connection; the connection comes back at once.</summary>
        public static int AMDeviceSecureStartService(IntPtr device, string serviceName, IntPtr options, ref long connection)
        {
            connection = 0;
            return StartService(device, serviceName, ref connection);
        }

        /// <summary>Returns the connection to a started service; 0, no connection, for any other handle.</summary>
        public static long AMDServiceConnectionCreate(IntPtr service, IntPtr socket, IntPtr context)
        {
            return FindService(service.ToInt64()) != null ? service.ToInt64() : 0;
        }

        /// <summary>
        /// Sends length bytes of data; returns the bytes sent. The house arrest service and the app
        /// installer read length-prefixed property lists from what they are sent and answer each.
        /// </summary>
        public static int AMDServiceConnectionSend(long connection, byte[] data, int length)
        {
            FolderService service = FindService(connection);
            if (service == null)
            {
                return NoDevice;
            }
            lock (_lock)
            {
                service.Received.AddRange(new ArraySegment<byte>(data, 0, length));
                while (service.Received.Count >= 4)
                {
                    int messageLength = (service.Received[0] << 24) | (service.Received[1] << 16) | (service.Received[2] << 8) | service.Received[3];
                    if (service.Received.Count < 4 + messageLength)
                    {
                        break;
                    }
                    byte[] message = service.Received.GetRange(4, messageLength).ToArray();
                    service.Received.RemoveRange(0, 4 + messageLength);
                    Reply(service, Answer(service, message));
                }
            }
            return length;
        }

        /// <summary>Returns the bytes received into data: what the service has answered so far, 0 when nothing is waiting.</summary>
        public static int AMDServiceConnectionReceive(long connection, byte[] data, int length)
        {
            FolderService service = FindService(connection);
            if (service == null)
            {
                return NoDevice;
            }
            lock (_lock)
            {
                int count = Math.Min(length, service.Answers.Count);
                service.Answers.CopyTo(0, data, 0, count);
                service.Answers.RemoveRange(0, count);
                return count;
            }
        }

        public static int AMDServiceConnectionInvalidate(long connection)
        {
            lock (_lock)
            {
                return _services.Remove(connection) ? 0 : NoDevice;
            }
        }

        /// <summary>The connection's SSL context; the folder device's connections need none (0).</summary>
        public static long AMDServiceConnectionGetSecureIOContext(long connection)
        {
            return FindService(connection) != null ? 0 : NoDevice;
        }

        #endregion

        #region AFC (the device's file system)

        /// <summary>
        /// Opens the file system of a started service: the device's Media folder for com.apple.afc,
        /// the vended app container for house arrest.
        /// </summary>
        public static int AFCConnectionOpen(IntPtr service, int ioTimeout, ref IntPtr afcConnection)
        {
            afcConnection = IntPtr.Zero;
            FolderService folderService = FindService(service.ToInt64());
            string root = folderService?.Name == AfcService ? Path.Combine(folderService.Device.Folder, "Media") : folderService?.Root;
            if (root == null)
            {
                return AfcError.NotConnected;
            }
            Directory.CreateDirectory(root);
            lock (_lock)
            {
                afcConnection = NewHandle();
                _afcRoots[afcConnection] = root;
            }
            return 0;
        }

        public static int AFCConnectionSetSecureContext(IntPtr afcConnection, long secureContext)
        {
            return AfcRoot(afcConnection) != null ? 0 : AfcError.NotConnected;
        }

        public static int AFCConnectionClose(IntPtr afcConnection)
        {
            lock (_lock)
            {
                return _afcRoots.Remove(afcConnection) ? 0 : AfcError.NotConnected;
            }
        }

        /// <summary>
        /// Opens a file; mode as AFC gives it: 1 read, 2 read/write, 3 write (new), 4 read/write
        /// (new), 5 append, 6 read/append. Missing files are created except for reading.
        /// </summary>
        public static long AFCFileRefOpen(IntPtr afcConnection, string path, int mode, out long fileRef)
        {
            fileRef = 0;
            string localPath = LocalPath(afcConnection, path);
            if (localPath == null)
            {
                return AfcError.NotConnected;
            }
            if (Directory.Exists(localPath))
            {
                return AfcError.ObjectIsDirectory;
            }
            FileMode fileMode;
            FileAccess access;
            switch (mode)
            {
                case 1: fileMode = FileMode.Open; access = FileAccess.Read; break;
                case 2: fileMode = FileMode.OpenOrCreate; access = FileAccess.ReadWrite; break;
                case 3: fileMode = FileMode.Create; access = FileAccess.Write; break;
                case 4: fileMode = FileMode.Create; access = FileAccess.ReadWrite; break;
                case 5: fileMode = FileMode.Append; access = FileAccess.Write; break;
                case 6: fileMode = FileMode.OpenOrCreate; access = FileAccess.ReadWrite; break;
                default: return AfcError.InvalidArgument;
            }
            if (mode == 1 && !File.Exists(localPath))
            {
                return AfcError.ObjectNotFound;
            }
            try
            {
                var stream = new FileStream(localPath, fileMode, access, FileShare.ReadWrite);
                if (mode == 6)
                {
                    stream.Seek(0, SeekOrigin.End);
                }
                lock (_lock)
                {
                    fileRef = NewHandle().ToInt64();
                    _fileRefs[fileRef] = stream;
                }
                return 0;
            }
            catch (DirectoryNotFoundException)
            {
                return AfcError.ObjectNotFound;
            }
            catch (IOException)
            {
                return AfcError.IOError;
            }
        }

        public static long AFCFileRefClose(IntPtr afcConnection, long fileRef, double timeout)
        {
            FileStream stream;
            lock (_lock)
            {
                if (!_fileRefs.TryGetValue(fileRef, out stream))
                {
                    return AfcError.InvalidArgument;
                }
                _fileRefs.Remove(fileRef);
            }
            stream.Dispose();
            return 0;
        }

        /// <summary>length goes in as the bytes wanted and comes back as the bytes read.</summary>
        public static long AFCFileRefRead(IntPtr afcConnection, long fileRef, byte[] buffer, ref long length, double timeout)
        {
            FileStream stream = FindFile(fileRef);
            if (stream == null)
            {
                length = 0;
                return AfcError.InvalidArgument;
            }
            length = stream.Read(buffer, 0, (int)Math.Min(length, buffer.Length));
            return 0;
        }

        public static long AFCFileRefWrite(IntPtr afcConnection, long fileRef, byte[] buffer, uint length, double timeout)
        {
            FileStream stream = FindFile(fileRef);
            if (stream == null)
            {
                return AfcError.InvalidArgument;
            }
            stream.Write(buffer, 0, (int)length);
            return 0;
        }

        public static long AFCFileRefSeek(IntPtr afcConnection, long fileRef, long offset, int whence)
        {
            FileStream stream = FindFile(fileRef);
            if (stream == null)
            {
                return AfcError.InvalidArgument;
            }
            stream.Seek(offset, (SeekOrigin)whence);
            return 0;
        }

        /// <summary>
        /// Opens the key/value list of a path's file information into dictionary: st_ifmt (S_IFREG
        /// or S_IFDIR), st_size, st_nlink, st_blocks, st_mtime and st_birthtime (nanoseconds since
        /// 1970).
        /// </summary>
        public static long AFCFileInfoOpen(IntPtr afcConnection, string path, ref IntPtr dictionary, double timeout)
        {
            dictionary = IntPtr.Zero;
            string localPath = LocalPath(afcConnection, path);
            if (localPath == null)
            {
                return AfcError.NotConnected;
            }
            FileSystemInfo item = Directory.Exists(localPath) ? new DirectoryInfo(localPath) : (FileSystemInfo)new FileInfo(localPath);
            if (!item.Exists)
            {
                return AfcError.ObjectNotFound;
            }
            bool isDirectory = item is DirectoryInfo;
            long size = isDirectory ? 0 : ((FileInfo)item).Length;
            var info = new Dictionary<string, string>
            {
                { "st_ifmt", isDirectory ? "S_IFDIR" : "S_IFREG" },
                { "st_size", size.ToString() },
                { "st_nlink", isDirectory ? (2 + ((DirectoryInfo)item).GetDirectories().Length).ToString() : "1" },
                { "st_blocks", ((size + 511) / 512).ToString() },
                { "st_mtime", Nanoseconds(item.LastWriteTimeUtc) },
                { "st_birthtime", Nanoseconds(item.CreationTimeUtc) },
            };
            dictionary = Create(info);
            return 0;
        }

        /// <summary>Reads a key/value list that AFCFileInfoOpen opened; null when there is none.</summary>
        public static Dictionary<string, string> ReadDictionary(IntPtr dictionary)
        {
            return Get(dictionary) as Dictionary<string, string>;
        }

        /// <summary>Opens the listing of a directory, read with AFCDirectoryRead.</summary>
        public static int AFCDirectoryOpen(IntPtr afcConnection, string path, ref IntPtr directory)
        {
            directory = IntPtr.Zero;
            string localPath = LocalPath(afcConnection, path);
            if (localPath == null)
            {
                return AfcError.NotConnected;
            }
            if (!Directory.Exists(localPath))
            {
                return File.Exists(localPath) ? AfcError.ReadError : AfcError.ObjectNotFound;
            }
            var names = new Queue<string>(new[] { ".", ".." });
            foreach (string entry in Directory.GetFileSystemEntries(localPath))
            {
                names.Enqueue(Path.GetFileName(entry));
            }
            lock (_lock)
            {
                directory = NewHandle();
                _directories[directory] = names;
            }
            return 0;
        }

        /// <summary>The next name in the listing ("." and ".." first); null after the last.</summary>
        public static int AFCDirectoryRead(IntPtr afcConnection, IntPtr directory, ref string name)
        {
            lock (_lock)
            {
                if (!_directories.TryGetValue(directory, out Queue<string> names))
                {
                    name = null;
                    return AfcError.InvalidArgument;
                }
                name = names.Count > 0 ? names.Dequeue() : null;
                return 0;
            }
        }

        public static int AFCDirectoryClose(IntPtr afcConnection, IntPtr directory)
        {
            lock (_lock)
            {
                return _directories.Remove(directory) ? 0 : AfcError.InvalidArgument;
            }
        }

        /// <summary>Makes a directory, with any missing parents.</summary>
        public static int AFCDirectoryCreate(IntPtr afcConnection, string path)
        {
            string localPath = LocalPath(afcConnection, path);
            if (localPath == null)
            {
                return AfcError.NotConnected;
            }
            if (File.Exists(localPath))
            {
                return AfcError.ObjectExists;
            }
            Directory.CreateDirectory(localPath);
            return 0;
        }

        /// <summary>Removes a file or an empty directory.</summary>
        public static long AFCRemovePath(IntPtr afcConnection, string path)
        {
            string localPath = LocalPath(afcConnection, path);
            if (localPath == null)
            {
                return AfcError.NotConnected;
            }
            try
            {
                if (Directory.Exists(localPath))
                {
                    if (Directory.GetFileSystemEntries(localPath).Length > 0)
                    {
                        return AfcError.DirectoryNotEmpty;
                    }
                    Directory.Delete(localPath);
                    return 0;
                }
                if (!File.Exists(localPath))
                {
                    return AfcError.ObjectNotFound;
                }
                File.Delete(localPath);
                return 0;
            }
            catch (IOException)
            {
                return AfcError.IOError;
            }
        }

        #endregion

        #region the folder device

        private static IntPtr NewHandle()
        {
            return new IntPtr(++_nextHandle);
        }

        private static NSDictionary ReadDeviceValues(string path)
        {
            try
            {
                return File.Exists(path) ? PropertyListParser.Parse(new FileInfo(path)) as NSDictionary ?? new NSDictionary() : new NSDictionary();
            }
            catch (Exception)
            {
                return new NSDictionary();
            }
        }

        private static FolderDevice FindDevice(IntPtr device)
        {
            lock (_lock)
            {
                return _devices.TryGetValue(device, out FolderDevice found) ? found : null;
            }
        }

        private static FolderService FindService(long connection)
        {
            lock (_lock)
            {
                return _services.TryGetValue(connection, out FolderService found) ? found : null;
            }
        }

        private static FileStream FindFile(long fileRef)
        {
            lock (_lock)
            {
                return _fileRefs.TryGetValue(fileRef, out FileStream found) ? found : null;
            }
        }

        private static string AfcRoot(IntPtr afcConnection)
        {
            lock (_lock)
            {
                return _afcRoots.TryGetValue(afcConnection, out string root) ? root : null;
            }
        }

        /// <summary>The PC path of a device path ("/DCIM/a.jpg") under the connection's root.</summary>
        private static string LocalPath(IntPtr afcConnection, string path)
        {
            string root = AfcRoot(afcConnection);
            if (root == null || path == null)
            {
                return null;
            }
            string relative = path.Replace('\\', '/').Trim('/').Replace('/', Path.DirectorySeparatorChar);
            return relative.Length == 0 ? root : Path.Combine(root, relative);
        }

        private static string Nanoseconds(DateTime utc)
        {
            return ((utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks * 100).ToString();
        }

        private static int StartService(IntPtr device, string serviceName, ref long connection)
        {
            FolderDevice folderDevice = FindDevice(device);
            if (folderDevice == null)
            {
                return NoDevice;
            }
            if (serviceName != AfcService && serviceName != HouseArrestService && serviceName != InstallProxyService)
            {
                return (int)kAMDError.kAMDInvalidServiceError;
            }
            lock (_lock)
            {
                connection = NewHandle().ToInt64();
                _services[connection] = new FolderService(folderDevice, serviceName);
            }
            return 0;
        }

        /// <summary>
        /// House arrest's answer to one request: VendContainer or VendDocuments for an app whose
        /// folder Apps/&lt;Identifier&gt; exists opens that folder to AFC ("Status": "Complete");
        /// otherwise an "Error". The app installer answers Browse with the user apps' list, then
        /// "Status": "Complete"; any other command (Install, Uninstall ...) with an "Error".
        /// </summary>
        private static NSDictionary Answer(FolderService service, byte[] message)
        {
            var answer = new NSDictionary();
            NSDictionary request;
            try
            {
                request = PropertyListParser.Parse(message) as NSDictionary;
            }
            catch (Exception)
            {
                request = null;
            }
            string command = request?.ObjectForKey("Command")?.ToString();
            string identifier = request?.ObjectForKey("Identifier")?.ToString();
            if (service.Name == InstallProxyService && command == "Browse")
            {
                Reply(service, UserApps(service.Device, request));
                answer["Status"] = new NSString("Complete");
            }
            else if (service.Name != HouseArrestService || (command != "VendContainer" && command != "VendDocuments"))
            {
                answer["Error"] = new NSString("UnknownCommand");
            }
            else if (string.IsNullOrEmpty(identifier) || !Directory.Exists(Path.Combine(service.Device.Folder, "Apps", identifier)))
            {
                answer["Error"] = new NSString("ApplicationLookupFailed");
            }
            else
            {
                service.Root = Path.Combine(service.Device.Folder, "Apps", identifier);
                answer["Status"] = new NSString("Complete");
            }
            return answer;
        }

        /// <summary>
        /// The app installer's list of apps ("CurrentList"): each folder Apps/&lt;bundle id&gt; is
        /// one user app, named and versioned by the Info.plist of the "x.app" bundle folder in it
        /// (CFBundleDisplayName, CFBundleVersion, CFBundleShortVersionString), else by its bundle
        /// id and "1.0"; its container (Container) is that folder and its data's size
        /// (DynamicDiskUsage) the folder's. No system apps.
        /// </summary>
        private static NSDictionary UserApps(FolderDevice device, NSDictionary request)
        {
            var apps = new NSArray();
            string folder = Path.Combine(device.Folder, "Apps");
            bool system = ((request.ObjectForKey("ClientOptions") as NSDictionary)?.ObjectForKey("ApplicationType"))?.ToString() == "System";
            foreach (string container in system || !Directory.Exists(folder) ? new string[0] : Directory.GetDirectories(folder))
            {
                string id = Path.GetFileName(container);
                NSDictionary info = ReadDeviceValues(Directory.GetDirectories(container, "*.app").Select(app => Path.Combine(app, "Info.plist")).FirstOrDefault() ?? "");
                NSObject version = info.ObjectForKey("CFBundleVersion") ?? new NSString("1.0");
                apps.Add(new NSDictionary
                {
                    { "CFBundleIdentifier", id },
                    { "ApplicationType", "User" },
                    { "CFBundleDisplayName", info.ObjectForKey("CFBundleDisplayName") ?? new NSString(id) },
                    { "CFBundleVersion", version },
                    { "CFBundleShortVersionString", info.ObjectForKey("CFBundleShortVersionString") ?? version },
                    { "Container", container },
                    { "DynamicDiskUsage", new DirectoryInfo(container).GetFiles("*", SearchOption.AllDirectories).Sum(file => file.Length) },
                });
            }
            return new NSDictionary { { "CurrentList", apps }, { "Status", "BrowsingApplications" } };
        }

        private static void Reply(FolderService service, NSDictionary answer)
        {
            byte[] data = System.Text.Encoding.UTF8.GetBytes(answer.ToXmlPropertyList());
            service.Answers.AddRange(new[] { (byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length });
            service.Answers.AddRange(data);
        }

        /// <summary>The one device a folder describes: its handle, folder and lockdown values.</summary>
        private class FolderDevice
        {
            public FolderDevice(string folder, NSDictionary values)
            {
                Folder = folder;
                Values = values;
            }

            public IntPtr Handle { get; set; }

            public string Folder { get; }

            public NSDictionary Values { get; }
        }

        /// <summary>A started service: what it was sent and not yet read, what it answered and not yet received.</summary>
        private class FolderService
        {
            public FolderService(FolderDevice device, string name)
            {
                Device = device;
                Name = name;
            }

            public FolderDevice Device { get; }

            public string Name { get; }

            /// <summary>The app container that house arrest vended to AFC; null before.</summary>
            public string Root { get; set; }

            public List<byte> Received { get; } = new List<byte>();

            public List<byte> Answers { get; } = new List<byte>();
        }

        /// <summary>AFC's error values.</summary>
        private static class AfcError
        {
            public const int ReadError = 4;
            public const int InvalidArgument = 7;
            public const int ObjectNotFound = 8;
            public const int ObjectIsDirectory = 9;
            public const int NotConnected = 11;
            public const int ObjectExists = 16;
            public const int IOError = 20;
            public const int DirectoryNotEmpty = 33;
        }

        #endregion
    }

    public delegate void DeviceNotificationCallback(ref AMDeviceNotificationCallbackInfo callback);

    public enum NotificationMessage
    {
        Connected = 1,
        Disconnected = 2
    }

    /// <summary>What a device notification tells: which device, and whether it came or went.</summary>
    public struct AMDeviceNotificationCallbackInfo
    {
        public IntPtr dev_ptr;
        public NotificationMessage msg;
    }

    /// <summary>The subscription that AMDeviceNotificationSubscribe fills in.</summary>
    public struct AMDeviceNotification
    {
    }
}

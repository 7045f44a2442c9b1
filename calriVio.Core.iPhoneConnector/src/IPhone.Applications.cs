/*
 * The device's apps: the app installer service (com.apple.mobile.installation_proxy: browse,
 * install, uninstall, archive) and an app's container through house arrest
 * (com.apple.mobile.house_arrest, which vends the container to AFC).
 */
using calriVio.Core.iTunesAPI;
using calriVio.Utilities.Plist;
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.Core.iPhoneConnector
{
    public partial class IPhone
    {
        public delegate void AppProxyProgreeHandler(byte[] data);

        /// <summary>Each message the app installer sends while it works (a property list with its Status and PercentComplete).</summary>
        public event AppProxyProgreeHandler AppProxyProgreeEvent;

        private const string InstallProxyService = "com.apple.mobile.installation_proxy";
        private const string HouseArrestService = "com.apple.mobile.house_arrest";

        private readonly Dictionary<long, ServiceClient> _installProxies = new Dictionary<long, ServiceClient>();
        private ServiceClient _appClient;

        #region the app installer

        /// <summary>Starts the app installer; its connection (socket_fd) and service, for the calls below and AppStopInstallProxy.</summary>
        public bool AppStartInstallProxy(out long socket_fd, out long service)
        {
            var client = new ServiceClient(this);
            bool started = client.Start(InstallProxyService) == 0;
            socket_fd = client.Connection;
            service = client.Service.ToInt64();
            if (started)
            {
                lock (_installProxies)
                {
                    _installProxies[service] = client;
                }
            }
            return started;
        }

        public void AppStopInstallProxy(long service)
        {
            lock (_installProxies)
            {
                if (_installProxies.TryGetValue(service, out ServiceClient client))
                {
                    client.Close();
                    _installProxies.Remove(service);
                }
            }
        }

        /// <summary>Installs the package at packagePath on the device (uploaded there before); 0 when installed, else a kAMDError.</summary>
        public int ApplicationInstall(string packagePath, long socket_fd)
        {
            return RunInstallCommand(socket_fd, new Dictionary<string, object>
            {
                { "Command", "Install" },
                { "PackagePath", packagePath },
                { "ClientOptions", new Dictionary<string, object> { { "PackageType", "Developer" } } },
            });
        }

        public bool ApplicationUninstall(string appKey, long socket_fd)
        {
            return RunInstallCommand(socket_fd, new Dictionary<string, object> { { "Command", "Uninstall" }, { "ApplicationIdentifier", appKey } }) == 0;
        }

        /// <summary>Archives an app on the device (into /ApplicationArchives), keeping it installed.</summary>
        public bool CompressApplication(ArchiveTypeEnum archiveType, string appKey, long socket_fd)
        {
            return RunInstallCommand(socket_fd, new Dictionary<string, object>
            {
                { "Command", "Archive" },
                { "ApplicationIdentifier", appKey },
                { "ClientOptions", new Dictionary<string, object> { { "ArchiveType", archiveType.ToString() }, { "SkipUninstall", true } } },
            }) == 0;
        }

        public bool RemoveApplicationArchive(string appKey, long socket_fd)
        {
            return RunInstallCommand(socket_fd, new Dictionary<string, object> { { "Command", "RemoveArchive" }, { "ApplicationIdentifier", appKey } }) == 0;
        }

        /// <summary>The user apps, by bundle id, with their details; null when the app installer can't start.</summary>
        public Dictionary<string, object> AgentReadAppsInfo()
        {
            var proxy = new AppInstallProxyService(this);
            if (!proxy.AppInstallProxyStatus)
            {
                return null;
            }
            Dictionary<string, object> apps = proxy.GetAppDetailInfo();
            proxy.StopAppInstallProxyService();
            return apps;
        }

        /// <summary>The system's or the user's apps as a binary property list (bundle id: details); null when they can't be read.</summary>
        public byte[] GetApplicationContent(bool isSystemApp)
        {
            return Browse(isSystemApp ? "System" : "User", null);
        }

        /// <summary>The user apps' document sizes as a binary property list (bundle id: DynamicDiskUsage ...).</summary>
        public byte[] GetApplicationDocumentSize()
        {
            return Browse("User", new List<object> { "CFBundleIdentifier", "DynamicDiskUsage", "StaticDiskUsage" });
        }

        private byte[] Browse(string applicationType, List<object> attributes)
        {
            var client = new ServiceClient(this);
            if (client.Start(InstallProxyService) != 0)
            {
                return null;
            }
            var options = new Dictionary<string, object> { { "ApplicationType", applicationType } };
            if (attributes != null)
            {
                options.Add("ReturnAttributes", attributes);
            }
            var apps = new Dictionary<string, object>();
            bool complete = false;
            if (client.Send(new Dictionary<string, object> { { "Command", "Browse" }, { "ClientOptions", options } }))
            {
                Dictionary<string, object> message;
                while (!complete && (message = client.Receive() as Dictionary<string, object>) != null)
                {
                    if (message.TryGetValue("CurrentList", out object list) && list is List<object> items)
                    {
                        foreach (Dictionary<string, object> app in items.OfType<Dictionary<string, object>>())
                        {
                            if (app.TryGetValue("CFBundleIdentifier", out object id) && id != null)
                            {
                                apps[id.ToString()] = app;
                            }
                        }
                    }
                    complete = message.TryGetValue("Status", out object status) && "Complete".Equals(status);
                }
            }
            client.Close();
            return complete ? PListReadWrite.writeBinary(apps) : null;
        }

        /// <summary>Sends an app installer command and reads its messages until it completes; 0, else a kAMDError.</summary>
        private int RunInstallCommand(long socket_fd, Dictionary<string, object> command)
        {
            var client = new ServiceClient(this);
            client.Attach(socket_fd);
            if (!client.Send(command))
            {
                return (int)kAMDError.kAMDUndefinedError;
            }
            while (true)
            {
                byte[] data = client.ReceiveMessage();
                Dictionary<string, object> message = null;
                try
                {
                    message = data == null ? null : PListReadWrite.readPlist(data) as Dictionary<string, object>;
                }
                catch (Exception)
                {
                }
                if (message == null)
                {
                    return (int)kAMDError.kAMDUndefinedError;
                }
                AppProxyProgreeEvent?.Invoke(data);
                if (message.TryGetValue("Error", out object error))
                {
                    return "MismatchedApplicationIdentifierEntitlement".Equals(error)
                        ? (int)kAMDError.kAMDMismatchApplicationIdentifierEntitlementError : (int)kAMDError.kAMDUndefinedError;
                }
                if (message.TryGetValue("Status", out object status) && "Complete".Equals(status))
                {
                    return 0;
                }
            }
        }

        #endregion

        #region an app's container (house arrest)

        /// <summary>Opens an app's container: the file calls work in it until CloseAppConnection.</summary>
        public bool AppConnection(string appKey)
        {
            CloseAppConnection();
            IntPtr afc = OpenContainer(appKey, out _appClient);
            if (afc == IntPtr.Zero)
            {
                return false;
            }
            AppAFCHandle = afc;
            IsAppAFCHandle = true;
            return true;
        }

        public void CloseAppConnection()
        {
            if (_appClient != null)
            {
                AppleMobileDeviceAPI.AFCConnectionClose(AppAFCHandle);
                _appClient.Close();
                _appClient = null;
                AppAFCHandle = IntPtr.Zero;
                IsAppAFCHandle = false;
            }
        }

        /// <summary>Whether a folder is in an app's container; null when the container can't be opened.</summary>
        public bool? CheckAppDirExsit(string appKey, string path)
        {
            return InContainer(appKey, afc => (bool?)(Info(afc, path)?.Type == FileType.Directory), null);
        }

        public bool CreateAppDir(string appKey, string path)
        {
            return InContainer(appKey, afc => AppleMobileDeviceAPI.AFCDirectoryCreate(afc, path) == 0, false);
        }

        /// <summary>What a folder of an app's container holds; null when the container can't be opened.</summary>
        public List<IPhoneFileInfo> GetAppDirectory(string appKey, string path)
        {
            return InContainer(appKey, afc => Entries(afc, path), null);
        }

        /// <summary>
        /// The app's bundle folder (AppName, "x.app"), its artwork (iTunesArtwork) and its store
        /// details (iTunesMetadata.plist) in its container; null when the container can't be opened.
        /// </summary>
        public AppRootPath GetApplicationRootInfo(string appKey)
        {
            return InContainer(appKey, afc =>
            {
                var root = new AppRootPath();
                foreach (IPhoneFileInfo item in Entries(afc, "/"))
                {
                    if (item.Name.EndsWith(".app", StringComparison.OrdinalIgnoreCase))
                        root.AppName = item.Name;
                    else if (item.Name == "iTunesArtwork")
                        root.AppArtwork = item.Path;
                    else if (item.Name == "iTunesMetadata.plist")
                        root.AppPlist = item.Path;
                }
                return root;
            }, null);
        }

        /// <summary>Copies a file of an app's container to the PC.</summary>
        public bool ExportAppFileToPc(string appKey, string devicePath, string localPath)
        {
            if (!AppConnection(appKey))
            {
                return false;
            }
            bool result = CopyFileFromDevice(devicePath, localPath);
            CloseAppConnection();
            return result;
        }

        /// <summary>Runs work in the app's container, opened for it and closed after; failed when it can't be opened.</summary>
        private T InContainer<T>(string appKey, Func<IntPtr, T> work, T failed)
        {
            IntPtr afc = OpenContainer(appKey, out ServiceClient client);
            if (afc == IntPtr.Zero)
            {
                return failed;
            }
            try
            {
                return work(afc);
            }
            finally
            {
                AppleMobileDeviceAPI.AFCConnectionClose(afc);
                client.Close();
            }
        }

        /// <summary>Asks house arrest for the app's container and opens it to AFC; zero when it can't.</summary>
        private IntPtr OpenContainer(string appKey, out ServiceClient client)
        {
            client = new ServiceClient(this);
            IntPtr afc = IntPtr.Zero;
            if (client.Start(HouseArrestService) == 0
                && client.Request(new Dictionary<string, object> { { "Command", "VendContainer" }, { "Identifier", appKey } }) is Dictionary<string, object> answer
                && answer.TryGetValue("Status", out object status) && "Complete".Equals(status)
                && AppleMobileDeviceAPI.AFCConnectionOpen(client.Service, 0, ref afc) == 0)
            {
                return afc;
            }
            client.Close();
            client = null;
            return IntPtr.Zero;
        }

        #endregion
    }
}

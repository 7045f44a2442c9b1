/*
 * Names of the apps installed on a device, by bundle id, as the device's app list gives them
 * (CFBundleDisplayName, else CFBundleName). The list is read once and again on request. Icons
 * come from the device's home screen service.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData;

namespace calriVio.Core.iPhoneDataParsers.Application
{
    public class AppInfoTools
    {
        public const string IBooksAppKey = "com.apple.iBooks";

        private readonly IPod _ipod;
        private Dictionary<string, string> _appNames;

        public AppInfoTools(IPod ipod)
        {
            _ipod = ipod;
        }

        /// <summary>Reads the app names, the first time or when isRefresh is set.</summary>
        public void GetDeskTopAppNames(bool isRefresh)
        {
            if (_appNames != null && !isRefresh)
                return;
            Dictionary<string, string> names = new Dictionary<string, string>();
            try
            {
                Dictionary<string, object> apps = _ipod.iPhoneObject?.AgentReadAppsInfo();
                if (apps != null)
                {
                    foreach (KeyValuePair<string, object> app in apps)
                    {
                        Dictionary<string, object> info = app.Value as Dictionary<string, object>;
                        object name = null;
                        if (info != null && !info.TryGetValue("CFBundleDisplayName", out name))
                            info.TryGetValue("CFBundleName", out name);
                        names[app.Key] = name?.ToString() ?? "";
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Read device app names failed: " + ex.Message);
            }
            _appNames = names;
        }

        /// <summary>The app's name, or its bundle id when the device gave none.</summary>
        public string GetAppDisplayName(string appKey)
        {
            if (_appNames != null && appKey != null && _appNames.TryGetValue(appKey, out string name) && !string.IsNullOrEmpty(name))
                return name;
            return appKey;
        }

        public bool CheckInstalliBooksApp()
        {
            return _appNames != null && _appNames.ContainsKey(IBooksAppKey);
        }

        /// <summary>The app's icon (PNG) from the device's home screen service; null when it gives none.</summary>
        public byte[] GetAppIconData(string appKey)
        {
            IPhone phone = _ipod.iPhoneObject;
            if (phone == null || !phone.InitAppIconSpringBoard())
                return null;
            try
            {
                return phone.GetAppIconDatas(appKey);
            }
            finally
            {
                phone.CloseAppIconconnect();
            }
        }
    }
}

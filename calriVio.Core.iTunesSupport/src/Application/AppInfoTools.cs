/*
 * Caches what the device's SpringBoard reports about installed apps. This covers display names by
 * app key, the installed key list, deleted keys, the home-screen icon layout, icon bytes by key,
 * and optionally the wallpaper. Each device read or write is wrapped in OpenAppSpringBoard and
 * CloseAppSpringBoard, and OpenAppSpringBoard fails when the device is missing or disconnected.
 * Lookups such as the name and icon queries load on first use. The refresh variants clear the
 * caches before reloading, and CheckAppInstall reloads from the device on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using calriVio.Core.iPhoneConnector;
using calriVio.Utilities;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.FileOperation;

namespace calriVio.Core.iTunesSupport.Application
{
    public class AppInfoTools
    {
        /// <summary>
        /// App key to display name, replaced whole each time GetAppKeyAndDisplayName runs.
        /// </summary>
        private Dictionary<string, string> appNameDicts = new Dictionary<string, string>();
        /// <summary>
        /// Installed app keys, filled through a ref argument by GetAppKeyAndDisplayName and read by
        /// CheckAppInstall and GetDeviceAppIconData.
        /// </summary>
        private List<string> AppKeyList = new List<string>();
        /// <summary>
        /// Deleted app keys, also filled through a ref argument by GetAppKeyAndDisplayName and
        /// returned as is by GetDeleteAppIconList.
        /// </summary>
        private Dictionary<string, string> DeletedAppKeyList = new Dictionary<string, string>();

        private IPhone _iphone = null;
        /// <summary>
        /// When true, GetDeskLayoutAppDic also saves the home-screen wallpaper to the temp path.
        /// </summary>
        private bool _isLoadScreenBackground = false;
        private Dictionary<string, byte[]> _appIconDicts = new Dictionary<string, byte[]>();
        /// <summary>
        /// Icon layout as returned by the device; callers change a copy and send it back through
        /// SetAppIconState.
        /// </summary>
        private List<object> _appIconState = new List<object>();

        public AppInfoTools(IPhone iphone)
        {
            this._isLoadScreenBackground = false;
            _iphone = iphone;
            appNameDicts = new Dictionary<string, string>();
        }

        public void SetIsLoadScreenBackground(bool isLoad)
        {
            _isLoadScreenBackground = isLoad;
        }

        public Dictionary<string, string> GetDeleteAppIconList()
        {
            return DeletedAppKeyList;
        }
        public Dictionary<string, byte[]> AppIconDicts
        {
            get { return _appIconDicts; }
            set { _appIconDicts = value; }
        }

        /// <summary>
        /// Loads names from the device only when none are cached, then reports whether the iBooks
        /// key is among them; if the device cannot be opened the result is false.
        /// </summary>
        public bool CheckInstalliBooksApp()
        {
            bool result = false;
            if (appNameDicts == null)
                appNameDicts = new Dictionary<string, string>();
            if (appNameDicts.Count == 0)
                GetDeskTopAppNames(false);
            if (appNameDicts != null && appNameDicts.ContainsKey("com.apple.iBooks"))
                result = true;
            else
                result = false;
            return result;
        }

        /// <summary>
        /// Reads only the cache and never calls the device; it returns an empty string when names
        /// are not loaded or the key is unknown.
        /// </summary>
        public string GetAppDisplayName(string AppKey)
        {
            string displayName = "";
            if (this.appNameDicts != null && this.appNameDicts.Count > 0 && this.appNameDicts.ContainsKey(AppKey))
                displayName = this.appNameDicts[AppKey];
            return displayName;
        }

        /// <summary>
        /// isRefresh 是否刷新
        /// </summary>
        /// <param name="isRefresh"></param>
        public void GetDeskTopAppInfo(bool isRefresh)
        {
            if (isRefresh == false)
            {
                if (AppIconDicts == null || AppIconDicts.Count == 0)
                    GetDeskLayoutAppDic();
                
            }
            else
            {
                if (AppIconDicts != null && AppIconDicts.Count > 0)
                    AppIconDicts.Clear();
                if (appNameDicts != null && appNameDicts.Count > 0)
                    appNameDicts.Clear();
                if (_appIconState != null && _appIconState.Count > 0)
                    _appIconState.Clear();
                DeletedAppKeyList.Clear();
                GetDeskLayoutAppDic();
            }
        }

        /// <summary>
        /// Reloads names, layout and deleted keys but keeps cached icon bytes.
        /// </summary>
        public void GetDeskTopAppInfo()
        {
            if (appNameDicts != null && appNameDicts.Count > 0)
                appNameDicts.Clear();
            if (_appIconState != null && _appIconState.Count > 0)
                _appIconState.Clear();
            DeletedAppKeyList.Clear();
            GetDeskLayoutAppDic();
        }

        /// <summary>
        /// With false, names load only when none are cached and the device opens. With true, names
        /// and deleted keys are cleared first and then reloaded when the device opens.
        /// </summary>
        public void GetDeskTopAppNames(bool isRefresh)
        {
            if (isRefresh == false)
            {
                if ((appNameDicts == null || appNameDicts.Count == 0) && OpenAppSpringBoard())
                {
                    appNameDicts = _iphone.GetAppKeyAndDisplayName(ref AppKeyList, ref DeletedAppKeyList);
                    CloseAppSpringBoard();
                }
            }
            else
            {
                if (appNameDicts != null && appNameDicts.Count > 0)
                    appNameDicts.Clear();
                if (DeletedAppKeyList != null && DeletedAppKeyList.Count > 0)
                    DeletedAppKeyList.Clear();
                if (OpenAppSpringBoard())
                {
                    appNameDicts = _iphone.GetAppKeyAndDisplayName(ref AppKeyList, ref DeletedAppKeyList);
                    CloseAppSpringBoard();
                }
            }
        }

        /// <summary>
        /// Get Application Icon Data with AppKey
        /// </summary>
        /// <param name="AppKey"></param>
        /// <returns></returns>
        public byte[] GetAppIconData(string AppKey)
        {
            byte[] _byte = null;
            try
            {                
                if (AppIconDicts != null && AppIconDicts.Count > 0)
                {
                    if (AppIconDicts.ContainsKey(AppKey))
                        _byte = AppIconDicts[AppKey];
                }
                if (_byte == null)
                {
                    if (_iphone.InitAppIconSpringBoard())
                    {
                        try
                        {
                            _byte = _iphone.GetAppIconDatas(AppKey);
                        }
                        finally
                        {
                            _iphone.CloseAppIconconnect();
                        }
                    }
                    if (AppIconDicts == null)
                        AppIconDicts = new Dictionary<string, byte[]>();
                    if (AppIconDicts.ContainsKey(AppKey))
                        AppIconDicts[AppKey] = _byte;
                    else
                        AppIconDicts.Add(AppKey, _byte);
                }
            }
            catch (Exception excep)
            {
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", excep.StackTrace, excep.Message));
                _byte = null;
            }
            return _byte;
        }

        /// <summary>
        /// Fails for a missing or disconnected device before any SpringBoard connection is
        /// attempted.
        /// </summary>
        public bool OpenAppSpringBoard()
        {
            if (_iphone == null)
                return false;
            if (!_iphone.IsConnected)
                return false;
            if (this._iphone.InitAppIconSpringBoard())
                return true;
            return false;
        }

        /// <summary>
        /// Closes only while the device is still connected.
        /// </summary>
        public void CloseAppSpringBoard()
        {
            if (_iphone != null && _iphone.IsConnected)
                this._iphone.CloseAppIconconnect();
        }

        public List<object> GetAppIconState()
        {
            return _appIconState;
        }

        /// <summary>
        /// Cache-only lookup with no device call; a request for com.apple.videos falls back to the
        /// com.apple.tv icon when that is cached.
        /// </summary>
        public byte[] GetLocalAppIconData(string AppKey)
        {
            byte[] _byte = null;
            if (AppIconDicts != null && AppIconDicts.Count > 0)
            {
                if (AppIconDicts.ContainsKey(AppKey))
                    _byte = AppIconDicts[AppKey];
                else if (AppKey == "com.apple.videos" && AppIconDicts.ContainsKey("com.apple.tv"))
                    _byte = AppIconDicts["com.apple.tv"];
            }
            return _byte;
        }

        /// <summary>
        /// Runs up to three separate open/close rounds: names, only when none are cached, then the
        /// icon layout, then the wallpaper when enabled. A round whose open fails is skipped and
        /// the others still run.
        /// </summary>
        private void GetDeskLayoutAppDic()
        {
            if (OpenAppSpringBoard())
            {
                if (appNameDicts == null || appNameDicts.Count == 0)
                    appNameDicts = _iphone.GetAppKeyAndDisplayName(ref AppKeyList, ref DeletedAppKeyList);
                CloseAppSpringBoard();
            }
            if (OpenAppSpringBoard())
            {
                _appIconState = _iphone.GetAppIconState();
                CloseAppSpringBoard();
            }

            if (_isLoadScreenBackground && OpenAppSpringBoard())
            {
                string wallpaperPath = ApplicationTool.GetWallPaperTempPath();
                // The old wallpaper file is deleted first so a failed fetch cannot leave a stale
                // image at the temp path.
                FileTool.DeleteFile(wallpaperPath, null);
                _iphone.getHomeScreenWallpaper(wallpaperPath);
                CloseAppSpringBoard();
            }
        }

        //Get real App data from device. 
        public void GetDeviceAppIconData()
        {
            if (AppKeyList != null && AppKeyList.Count > 0)
            {
                foreach (string appKey in AppKeyList)
                {
                    if (!AppIconDicts.ContainsKey(appKey) || AppIconDicts[appKey] == null)
                    {
                        byte[] _iconData = null;
                        if (OpenAppSpringBoard())
                        {
                            try
                            {
                                _iconData = _iphone.GetAppIconDatas(appKey);
                            }
                            finally
                            {
                                CloseAppSpringBoard();
                            }
                            if (_iconData != null)
                            {
                                if (!AppIconDicts.ContainsKey(appKey))
                                    AppIconDicts.Add(appKey, _iconData);
                                else if (AppIconDicts[appKey] == null)
                                    AppIconDicts[appKey] = _iconData;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the device opens and accepts the new layout; the connection is
        /// closed in finally, and any exception yields false.
        /// </summary>
        public bool SetAppIconState(List<object> AppIconNewState)
        {
            bool result = false;
            try
            {
                if (OpenAppSpringBoard())
                {
                    try
                    {
                        result = _iphone.SetAppIconState(AppIconNewState);
                    }
                    finally
                    {
                        CloseAppSpringBoard();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reloads from the device on every call; if the device cannot be opened the list stays
        /// empty after clearing, so the result is false.
        /// </summary>
        public bool CheckAppInstall(string AppKey) 
        {
            RefreshAppList();
            if (AppKeyList != null && AppKeyList.Count > 0 && AppKeyList.Contains(AppKey))
                return true;
            return false;
        }

        /// <summary>
        /// Both lists are cleared before reloading so keys from an earlier load do not linger; the
        /// names are replaced only when the device opens.
        /// </summary>
        public void RefreshAppList() 
        {
            if (AppKeyList == null)
                AppKeyList = new List<string>();

            if (DeletedAppKeyList == null)
                DeletedAppKeyList = new Dictionary<string, string>();

            AppKeyList.Clear();
            DeletedAppKeyList.Clear();

            if (OpenAppSpringBoard())
            {
                appNameDicts = _iphone.GetAppKeyAndDisplayName(ref AppKeyList, ref DeletedAppKeyList);
                CloseAppSpringBoard();
            }
        }

    }
}

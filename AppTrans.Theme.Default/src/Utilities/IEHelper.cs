/*
 * Writes Internet Explorer feature values for this executable to the current user's registry, so
 * that an embedded browser in this process uses a rendering mode matched to the installed IE
 * version. SetHigIE reads the version with GetBrowserVersion, maps it to an emulation value and
 * writes it through SetWebBrowserFeatures. Any exception along that path is only traced as a
 * warning.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;

namespace AppTrans.Theme.Default.Utilities
{
    public static class IEHelper
    {
        /// <summary>
        ///设置高版本IE
        /// </summary>
        public static void SetHigIE()
        {
            try
            {
                SetWebBrowserFeatures(GetBrowserVersion());
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceWarning("SetHigIE IE SET Failure : " + e.ToString());
            }
        }

        /// <summary>
        /// 通过修改注册表来设置当前程序内嵌浏览器使用的IE版本
        /// </summary>
        public static void SetWebBrowserFeatures(int ieVersion)
        {
            try
            {
                // Nothing is written while running in a designer.
                if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                {
                    return;
                }
                // Values are keyed by the executable's file name only, so any executable with the
                // same name shares them.
                string appName = System.IO.Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
                uint emulationMode = GeoEmulationModee(ieVersion);

                string BrowserEmulationKeyPath =
                    "HKEY_CURRENT_USER\\Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\";
                Object userSet = Microsoft.Win32.Registry.GetValue(BrowserEmulationKeyPath + "FEATURE_BROWSER_EMULATION", appName,
                    Microsoft.Win32.RegistryValueKind.DWord);
                // If the stored value already matches, compared as decimal text, neither value is
                // rewritten.
                if (userSet != null && (emulationMode.ToString().Equals(userSet.ToString())))
                    return;

                // http://msdn.microsoft.com/en-us/library/ee330730.aspx#browser_emulation
                Microsoft.Win32.Registry.SetValue(BrowserEmulationKeyPath + "FEATURE_BROWSER_EMULATION", appName, emulationMode,
                    Microsoft.Win32.RegistryValueKind.DWord);

                //如果桌面出现IE的输入框 要开启此属性 用户体验提示
                Microsoft.Win32.Registry.SetValue(BrowserEmulationKeyPath + "FEATURE_ENABLE_CLIPCHILDREN_OPTIMIZATION",
                    appName, 1,
                   Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceWarning("IE SET Failure : " + e.Message);
            }
        }
        /// <summary>
        /// 获取当前IE浏览器版本
        /// </summary>
        /// <returns></returns>
        public static int GetBrowserVersion()
        {
            int _ie = 0;
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Internet Explorer", RegistryKeyPermissionCheck.ReadSubTree, RegistryRights.QueryValues))
            {
                // svcVersion is read first and Version only as a fallback; having neither throws.
                object version = regKey.GetValue("svcVersion");
                if (null == version)
                {
                    version = regKey.GetValue("Version");
                    if (null == version)
                        throw new ApplicationException("Microsoft Internet Explorer is required!");
                }
                // Only the part before the first dot counts, so "9.11.1" gives 9. Text that does
                // not parse leaves 0, which then fails the check below.
                int.TryParse(version.ToString().Split('.')[0], out _ie);
            }

            if (_ie < 7)
                throw new ApplicationException("Unsupported browser version!");

            return _ie;
        }

        /// <summary>
        /// Maps 7 to 11 to their matching modes; any other value, including higher versions, keeps
        /// IE11Edge.
        /// </summary>
        private static UInt32 GeoEmulationModee(int browserVersion)
        {
            uint mode = (uint)BroserModel.IE11Edge;
            switch (browserVersion)
            {
                case 7:
                    mode = (uint)BroserModel.IE7Embedded;
                    break;
                case 8:
                    mode = (uint)BroserModel.IE8;
                    break;
                case 9:
                    mode = (uint)BroserModel.IE9Standards;
                    break;
                case 10:
                    mode = (uint)BroserModel.IE10Standards;
                    break;
                case 11:
                    mode = (uint)BroserModel.IE11Edge;
                    break;
            }
            return mode;
        }
    }
}

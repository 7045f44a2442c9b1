/*
 * Chooses which system services to start and which firewall rules to add, and encodes each as a
 * `verb?field|field` argument. It then launches a helper executable from the application directory
 * with elevation to carry them out. Type 1 requests the first service, and also the second service
 * and its rules when the first was requested. Type 2 requests the second service and its rules,
 * and type 3 requests one UDP rule. Nothing is launched when no argument was built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using NetFwTypeLib;
namespace calriVio.AndroidCore.Android
{
    public static class WinServerManaser
    {

        public static void StartWinServer(int type)
        {
            Trace.TraceInformation("open service type: " + type.ToString());
            List<string> argsList = new List<string>();
            if (type == 1)
            {
                SetAppleMobilePars(argsList);
                // The list starts empty and SetAppleMobilePars adds at most one entry, so Count ==
                // 1 means that service was requested.
                if (argsList.Count == 1)
                {
                    SetAirPlayPars(argsList);
                }
            }
            else if (type == 2)
            {
                SetAirPlayPars(argsList);
            }
            else if(type == 3)
            {
                SetRadarPars(argsList);
            }
            if (argsList.Count > 0)
            {
                // A failed start, such as a declined elevation prompt, is swallowed, and the
                // caller is not told.
                try
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServicesLauncher.exe"));
                    // The runas verb only takes effect through the shell, so UseShellExecute has
                    // to stay true.
                    startInfo.UseShellExecute = true;
                    startInfo.Verb = "runas";//在 ShellExcute 模式下使用管理员权限执行应用
                    string[] args = argsList.ToArray();
                    // Entries are separated by spaces, so fields that may hold spaces, such as the
                    // service name or the path, are quoted when they are built.
                    startInfo.Arguments = string.Join(" ", args);
                    Process process = new Process() { StartInfo = startInfo };
                    process.Start();
                }
                catch (Exception)
                {
                }
            }
        }
        private static void SetAppleMobilePars(List<string> list)
        {
            if (!IsRunServer(ServiceNameMananger.AppleMobileDeviceService))
            {
                list.Add(string.Format(@"{0}?{1}|{2}", "winserver", "\"Apple Mobile Device Service\"", "0"));
            }
            else
            {
                Trace.TraceError("AppleMobileDeviceService is not run");
            }
        }

        private static void SetRadarPars(List<string> list)
        {
            string netfwrulePath = GetCurrunAppPath();
            int port = RadarPort.Port;

            // Nothing is requested when a UDP rule with this name and application path already
            // exists, so repeated calls don't ask for it again.
            if (IsExistNetFwRule("Find_Android", netfwrulePath, (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP))
            {
                return;
            }
            // The fields are the verb, the rule name twice, the quoted application path, the port
            // and the numeric protocol value.
            list.Add(string.Format(@"{0}?{1}|{2}|{3}|{4}|{5}", "netfwset", "Find_Android", "Find_Android",
                "\"" + netfwrulePath + "\"", port, (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP));
        }
        private static void SetAirPlayPars(List<string> list)
        {
            if (!IsRunServer(ServiceNameMananger.BonjourServer))
            {
                list.Add(string.Format(@"{0}?{1}|{2}", "winserver", "\"Bonjour Service\"", "0"));
            }
            else
            {
                Trace.TraceError("BonjourServer is not run");
            }
            string netfwrulePath = GetCurrunAppPath();
            // The TCP and UDP rules share one name but are checked separately, so either one can
            // be requested alone; their port field is left empty.
            if (!IsExistNetFwRule("AirPlay_AnyTrans", netfwrulePath, (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP))
            {
                list.Add(string.Format(@"{0}?{1}|{2}|{3}|{4}|{5}", "netfwset", "AirPlay_AnyTrans", "AirPlay_AnyTrans",
                    "\"" + netfwrulePath + "\"", "", (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP));
            }
            if (!IsExistNetFwRule("AirPlay_AnyTrans", netfwrulePath, (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP))
            {
                list.Add(string.Format(@"{0}?{1}|{2}|{3}|{4}|{5}", "netfwset", "AirPlay_AnyTrans", "AirPlay_AnyTrans",
                    "\"" + netfwrulePath + "\"", "", (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP));
            }
        }
        private static string GetCurrunAppPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AnyTrans for iOS.exe");
        }
        /// <summary>
        /// Returns true when the status query gives 0 or the not-found code, and false for any
        /// other value.
        /// </summary>
        private static bool IsRunServer(string serverName)
        {
            bool isRun = false;
            int status = ServiceControllerManager.IsStartedServer(serverName);
            if (status == 0 || status == (int)UNINSTALL_RESULT.CA_SERVICE_NOT_FIND)
            {
                isRun = true;
            }
            return isRun;
        }
        public static bool IsExistNetFwRule(string ruleName, string appPath, int protocol)
        {
            return NetFwTypeLibManager.IsExistNetFwRule(ruleName, appPath, protocol);
        }

        

    }
}

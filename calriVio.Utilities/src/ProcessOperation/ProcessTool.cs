using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace calriVio.Utilities.ProcessOperation
{
    /// <summary>
    /// Starts, ends and brings to the front other programs by path or process name. Names may be
    /// given with or without ".exe".
    /// </summary>
    public static class ProcessTool
    {
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private const int SW_RESTORE = 9;

        /// <summary>
        /// Starts the program without waiting for it. With isUseAdmin it is started elevated
        /// unless this process already runs as administrator. A failure to start is traced and
        /// handed to error.
        /// </summary>
        public static void RunProgress(string exePath, string arguments, bool isUseAdmin, Action<Exception> error = null)
        {
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = exePath;
                process.StartInfo.Arguments = arguments;
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.WorkingDirectory = Path.GetDirectoryName(exePath);
                if (isUseAdmin && !new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
                {
                    process.StartInfo.Verb = "runas";
                }
                process.Start();
            }
            catch (Exception ex)
            {
                Trace.TraceError("run <" + exePath + "> exception: " + ex.Message);
                error?.Invoke(ex);
            }
        }

        /// <summary>
        /// Kills every process with the name; returns false when none was found or a kill failed.
        /// </summary>
        public static bool KillProcess(string processName)
        {
            bool result = false;
            try
            {
                Process[] processes = Process.GetProcessesByName(GetName(processName));
                foreach (Process process in processes)
                {
                    process.Kill();
                }
                result = processes.Length > 0;
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("end process <" + processName + "> failed: " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Restores and brings to the front the main window of the first process with the name
        /// (compared without case) that has one.
        /// </summary>
        public static void ActivateProcess(string processName)
        {
            string name = GetName(processName);
            foreach (Process process in Process.GetProcesses())
            {
                if (string.Equals(process.ProcessName, name, StringComparison.OrdinalIgnoreCase) && process.MainWindowHandle != IntPtr.Zero)
                {
                    ShowWindowAsync(process.MainWindowHandle, SW_RESTORE);
                    SetForegroundWindow(process.MainWindowHandle);
                    return;
                }
            }
        }

        private static string GetName(string processName)
        {
            return processName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                ? processName.Substring(0, processName.Length - 4)
                : processName;
        }
    }
}

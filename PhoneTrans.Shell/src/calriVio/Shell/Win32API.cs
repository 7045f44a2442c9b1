/*
 * Restores another running process's main window and brings it to the front, using two user32
 * calls on that process's main window handle.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace calriVio.Shell
{
    class Win32API
    {
        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        const int SW_SHOWNOMAL = 1;

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        internal static void HandleRunningInstanceForeground(Process instance)
        {
            // Show command 1 restores a minimized window before the foreground call, and
            // ShowWindowAsync returns without waiting for it.
            ShowWindowAsync(instance.MainWindowHandle, SW_SHOWNOMAL);
            SetForegroundWindow(instance.MainWindowHandle);
        }
    }
}

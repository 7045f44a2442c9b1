using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace calriVio.Utilities.Win32
{
    public static class Win32API
    {
        public const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// True when a network connection is up.
        /// </summary>
        public static bool VerifyInternetConnected()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// The text another process sent to a window with WM_COPYDATA, or null for any other
        /// message.
        /// </summary>
        public static string GetMessage(int message, IntPtr lParam)
        {
            if (message != WM_COPYDATA || lParam == IntPtr.Zero)
            {
                return null;
            }
            COPYDATASTRUCT data = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
            return Marshal.PtrToStringUni(data.lpData, data.cbData / 2);
        }
    }
}

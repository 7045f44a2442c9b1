using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace calriVio.Utilities.ThreadInvoke
{
    /// <summary>
    /// Tells solid-state disks from spinning ones by asking the disk whether it incurs a seek
    /// penalty. SSDString and HDDString collect the drive letters the start-up log found on each.
    /// </summary>
    public static class SSDCheckTool
    {
        public static string SSDString = "";

        public static string HDDString = "";

        private const uint IOCTL_STORAGE_QUERY_PROPERTY = 0x2D1400;
        private const int StorageDeviceSeekPenaltyProperty = 7;
        private const int PropertyStandardQuery = 0;
        private const uint FILE_SHARE_READ = 1;
        private const uint FILE_SHARE_WRITE = 2;
        private const uint OPEN_EXISTING = 3;

        [StructLayout(LayoutKind.Sequential)]
        private struct STORAGE_PROPERTY_QUERY
        {
            public int PropertyId;
            public int QueryType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] AdditionalParameters;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct DEVICE_SEEK_PENALTY_DESCRIPTOR
        {
            public uint Version;
            public uint Size;
            [MarshalAs(UnmanagedType.U1)]
            public bool IncursSeekPenalty;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern SafeFileHandle CreateFileW(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
            IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool DeviceIoControl(SafeFileHandle hDevice, uint dwIoControlCode, ref STORAGE_PROPERTY_QUERY lpInBuffer,
            uint nInBufferSize, out DEVICE_SEEK_PENALTY_DESCRIPTOR lpOutBuffer, uint nOutBufferSize, out uint lpBytesReturned, IntPtr lpOverlapped);

        /// <summary>
        /// deviceID is the physical disk's path, e.g. "\\.\PHYSICALDRIVE0". A disk that cannot be
        /// asked counts as not solid-state.
        /// </summary>
        public static bool isSSDBySeekPenalty(string deviceID)
        {
            try
            {
                using (SafeFileHandle handle = CreateFileW(deviceID, 0, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero))
                {
                    if (handle.IsInvalid)
                    {
                        return false;
                    }
                    STORAGE_PROPERTY_QUERY query = new STORAGE_PROPERTY_QUERY
                    {
                        PropertyId = StorageDeviceSeekPenaltyProperty,
                        QueryType = PropertyStandardQuery,
                        AdditionalParameters = new byte[1]
                    };
                    DEVICE_SEEK_PENALTY_DESCRIPTOR descriptor;
                    uint returned;
                    if (!DeviceIoControl(handle, IOCTL_STORAGE_QUERY_PROPERTY, ref query, (uint)Marshal.SizeOf(query),
                        out descriptor, (uint)Marshal.SizeOf(typeof(DEVICE_SEEK_PENALTY_DESCRIPTOR)), out returned, IntPtr.Zero))
                    {
                        return false;
                    }
                    return !descriptor.IncursSeekPenalty;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("check disk <" + deviceID + "> failed: " + ex.Message);
                return false;
            }
        }
    }
}

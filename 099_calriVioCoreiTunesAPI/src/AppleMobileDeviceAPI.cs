/*
 * Stands in for Apple's device DLL layer (the own wrapper over iTunesMobileDevice.dll and
 * AirTrafficHost.dll, Apple's Windows libraries for iPhones over USB): a device is not rebuilt
 * here. The DLLs are not available (the Load calls answer false) and no device is connected:
 * nothing opens, connects or starts, no notification comes, nothing is sent or received, and each
 * call returns an error (NoDevice) with its out values left empty. Only the members the parts call.
 */
using System;
using System.Collections.Generic;

namespace calriVio.Core.iTunesAPI
{
    public static partial class AppleMobileDeviceAPI
    {
        /// <summary>The error every device call returns: no device is connected.</summary>
        private const int NoDevice = -1;

        #region loading the DLLs and device notifications

        /// <summary>Loads Apple's mobile device DLLs; they are not available here.</summary>
        public static bool LoadiTunesMobileDevice(string mobileDevicePath, string coreFoundationPath, string coreFoundationFolder, string devicePath)
        {
            return false;
        }

        public static bool LoadAirTrafficHost(string airTrafficHostPath, string coreFoundationFolder)
        {
            return false;
        }

        public static void UnLoadiTunesMobileDeviec()
        {
        }

        public static void UnLoadAirTrafficHost()
        {
        }

        /// <summary>Calls callback for each device that connects or disconnects; none does.</summary>
        public static int AMDeviceNotificationSubscribe(DeviceNotificationCallback callback, uint unused1, uint unused2, uint unused3, ref AMDeviceNotification notification)
        {
            return NoDevice;
        }

        public static void CFRunLoopRun()
        {
        }

        public static int AMDeviceGetInterfaceType(IntPtr device)
        {
            return NoDevice;
        }

        #endregion

        #region device and services

        public static int AMDeviceConnect(IntPtr device)
        {
            return NoDevice;
        }

        public static int AMDeviceStartSession(IntPtr device)
        {
            return NoDevice;
        }

        public static int AMDeviceStartService(IntPtr device, string serviceName, ref IntPtr service, IntPtr unknown)
        {
            service = IntPtr.Zero;
            return NoDevice;
        }

        public static int AMDeviceSecureStartService(IntPtr device, string serviceName, IntPtr options, ref long connection)
        {
            connection = 0;
            return NoDevice;
        }

        /// <summary>Returns the connection; 0, no connection, without a device.</summary>
        public static long AMDServiceConnectionCreate(IntPtr service, IntPtr socket, IntPtr context)
        {
            return 0;
        }

        /// <summary>Returns the bytes sent.</summary>
        public static int AMDServiceConnectionSend(long connection, byte[] data, int length)
        {
            return NoDevice;
        }

        /// <summary>Returns the bytes received into data.</summary>
        public static int AMDServiceConnectionReceive(long connection, byte[] data, int length)
        {
            return NoDevice;
        }

        public static int AMDServiceConnectionInvalidate(long connection)
        {
            return NoDevice;
        }

        public static long AMDServiceConnectionGetSecureIOContext(long connection)
        {
            return 0;
        }

        #endregion

        #region AFC (the device's file system)

        public static int AFCConnectionOpen(IntPtr service, int ioTimeout, ref IntPtr afcConnection)
        {
            afcConnection = IntPtr.Zero;
            return NoDevice;
        }

        public static int AFCConnectionSetSecureContext(IntPtr afcConnection, long secureContext)
        {
            return NoDevice;
        }

        public static int AFCConnectionClose(IntPtr afcConnection)
        {
            return NoDevice;
        }

        public static long AFCFileRefOpen(IntPtr afcConnection, string path, int mode, out long fileRef)
        {
            fileRef = 0;
            return NoDevice;
        }

        public static long AFCFileRefClose(IntPtr afcConnection, long fileRef, double timeout)
        {
            return NoDevice;
        }

        /// <summary>length goes in as the bytes wanted and comes back as the bytes read.</summary>
        public static long AFCFileRefRead(IntPtr afcConnection, long fileRef, byte[] buffer, ref long length, double timeout)
        {
            length = 0;
            return NoDevice;
        }

        public static long AFCFileRefWrite(IntPtr afcConnection, long fileRef, byte[] buffer, uint length, double timeout)
        {
            return NoDevice;
        }

        /// <summary>Opens the key/value list of a path's file information into dictionary.</summary>
        public static long AFCFileInfoOpen(IntPtr afcConnection, string path, ref IntPtr dictionary, double timeout)
        {
            dictionary = IntPtr.Zero;
            return NoDevice;
        }

        /// <summary>Reads a key/value list that AFCFileInfoOpen opened; null when there is none.</summary>
        public static Dictionary<string, string> ReadDictionary(IntPtr dictionary)
        {
            return null;
        }

        public static long AFCRemovePath(IntPtr afcConnection, string path)
        {
            return NoDevice;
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

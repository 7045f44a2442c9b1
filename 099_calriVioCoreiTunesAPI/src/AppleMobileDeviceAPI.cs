/*
 * Stands in for Apple's device DLL layer (the own wrapper over iTunesMobileDevice.dll, Apple's
 * Windows library for iPhones over USB): a device is not rebuilt here. Every call answers as the
 * layer does when no device is connected: nothing opens, connects or starts, nothing is sent or
 * received, and each call returns an error (NoDevice) with its out values left empty. Only the
 * members the parts call.
 */
using System;
using System.Collections.Generic;

namespace calriVio.Core.iTunesAPI
{
    public static partial class AppleMobileDeviceAPI
    {
        /// <summary>The error every device call returns: no device is connected.</summary>
        private const int NoDevice = -1;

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

        #endregion

        #region AFC (the device's file system)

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
}

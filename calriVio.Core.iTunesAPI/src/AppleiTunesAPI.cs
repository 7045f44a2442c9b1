/*
 * Part of the stand-in for Apple's device DLL layer: the sync host calls (AirTrafficHost.dll,
 * ATHostConnection*) and the CoreFoundation values they carry (CoreFoundation.dll). The
 * CoreFoundation strings, numbers, data, arrays and dictionaries work for real, as plist-cil objects
 * behind handles shared with AppleMobileDeviceAPI (released with its CFRelease). The sync host is
 * a device service, not rebuilt: no sync host connection opens (ATHostConnectionCreateWithLibrary
 * gives 0), no message comes and every call on a connection fails. GetPrivateProfileString is
 * kernel32's INI reader, which the own wrapper declares beside them. Only the members the parts call.
 */
using Claunia.PropertyList;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace calriVio.Core.iTunesAPI
{
    public static unsafe class AppleiTunesAPI
    {
        /// <summary>ATHostConnectionSendFileError's error for an asset that could not be read or written.</summary>
        public const int errASSETIO = 3;

        /// <summary>CFNumber types: a 32-bit and a 64-bit integer.</summary>
        private const int kCFNumberSInt32Type = 3;
        private const int kCFNumberSInt64Type = 4;

        /// <summary>The error of every call on a sync host connection: there is none.</summary>
        private const int NoConnection = -1;

        #region CoreFoundation

        public static IntPtr StringToCFString(string value)
        {
            return AppleMobileDeviceAPI.Create(new NSString(value ?? ""));
        }

        public static string CFStringRefToString(IntPtr cfString)
        {
            return (AppleMobileDeviceAPI.Get(cfString) as NSString)?.Content;
        }

        public static void* CFNumberCreate(int allocator, int numberType, void* value)
        {
            switch (numberType)
            {
                case kCFNumberSInt32Type:
                    return Handle(new NSNumber(*(int*)value));
                case kCFNumberSInt64Type:
                    return Handle(new NSNumber(*(long*)value));
                default:
                    return null;
            }
        }

        public static void* CFDataCreate(int allocator, IntPtr bytes, int length)
        {
            var data = new byte[length];
            Marshal.Copy(bytes, data, 0, length);
            return Handle(data);
        }

        public static IntPtr CFDataGetBytePtr(void* data)
        {
            return AppleMobileDeviceAPI.CFDataGetBytePtr(new IntPtr(data));
        }

        public static int CFDataGetLength(void* data)
        {
            return AppleMobileDeviceAPI.CFDataGetLength(new IntPtr(data));
        }

        public static void* CFPropertyListCreateXMLData(int allocator, void* propertyList)
        {
            return AppleMobileDeviceAPI.CFPropertyListCreateXMLData(IntPtr.Zero, new IntPtr(propertyList)).ToPointer();
        }

        public static IntPtr CFArrayCreateMutable(int allocator, int capacity, void* callBacks)
        {
            return AppleMobileDeviceAPI.Create(new NSArray());
        }

        public static void CFArrayAppendValue(void* array, void* value)
        {
            (Object(array) as NSArray)?.Add(Plist(value));
        }

        public static int CFArrayGetCount(IntPtr array)
        {
            return (AppleMobileDeviceAPI.Get(array) as NSArray)?.Count ?? 0;
        }

        public static void* CFArrayGetValueAtIndex(void* array, int index)
        {
            return Object(array) is NSArray items && index >= 0 && index < items.Count ? Handle(items[index]) : null;
        }

        public static void* CFDictionaryCreateMutable(int allocator, int capacity, IntPtr keyCallBacks, IntPtr valueCallBacks)
        {
            return Handle(new NSDictionary());
        }

        public static void CFDictionarySetValue(void* dictionary, void* key, void* value)
        {
            if (Object(dictionary) is NSDictionary items && Object(key) is NSString name)
            {
                items[name.Content] = Plist(value);
            }
        }

        /// <summary>Adds the value unless the dictionary already holds the key.</summary>
        public static void CFDictionaryAddValue(void* dictionary, void* key, void* value)
        {
            if (Object(dictionary) is NSDictionary items && Object(key) is NSString name && !items.ContainsKey(name.Content))
            {
                items[name.Content] = Plist(value);
            }
        }

        public static IntPtr CFDictionaryGetValue(void* dictionary, IntPtr key)
        {
            NSObject value = (Object(dictionary) as NSDictionary)?.ObjectForKey(CFStringRefToString(key) ?? "");
            return value == null ? IntPtr.Zero : new IntPtr(Handle(value));
        }

        public static bool CFDictionaryContainsKey(IntPtr dictionary, void* key)
        {
            return AppleMobileDeviceAPI.Get(dictionary) is NSDictionary items && Object(key) is NSString name && items.ContainsKey(name.Content);
        }

        #endregion

        #region the sync host (AirTrafficHost): no device

        public static long ATHostConnectionCreateWithLibrary(void* libraryId, void* hostId)
        {
            return 0;
        }

        public static long ATHostConnectionCreateWithLibrary(void* libraryId, void* hostId, void* athPath)
        {
            return 0;
        }

        public static int ATHostConnectionRetain(long connection)
        {
            return NoConnection;
        }

        public static int ATHostConnectionGetCurrentSessionNumber(long connection)
        {
            return 0;
        }

        /// <summary>The next message from the device; 0, none.</summary>
        public static long ATHostConnectionReadMessage(long connection)
        {
            return 0;
        }

        public static int ATHostConnectionSendPowerAssertion(long connection, void* assert)
        {
            return NoConnection;
        }

        public static int ATHostConnectionSendHostInfo(long connection, void* hostInfo)
        {
            return NoConnection;
        }

        public static int ATHostConnectionSendMessage(long connection, void* message)
        {
            return NoConnection;
        }

        public static int ATHostConnectionSendMetadataSyncFinished(long connection, void* syncTypes, void* anchors)
        {
            return NoConnection;
        }

        public static int ATHostConnectionSendPing(long connection)
        {
            return NoConnection;
        }

        public static int ATHostConnectionSendFileError(long connection, void* assetId, void* dataclass, int errorCode)
        {
            return NoConnection;
        }

        public static int ATHostConnectionSendAssetCompleted(long connection, void* assetId, void* dataclass, void* path)
        {
            return NoConnection;
        }

        public static int ATHostConnectionSendSyncFailed(long connection, int errorCode)
        {
            return NoConnection;
        }

        /// <summary>A sync message: a dictionary with its Command name, Params and Session.</summary>
        public static void* ATCFMessageCreate(int session, void* name, void* parameters)
        {
            var message = new NSDictionary();
            message["Command"] = Plist(name);
            message["Params"] = Plist(parameters) ?? new NSDictionary();
            message["Session"] = new NSNumber(session);
            return Handle(message);
        }

        public static IntPtr ATCFMessageGetName(long message)
        {
            return CFDictionaryGetValue((void*)message, StringToCFString("Command"));
        }

        public static IntPtr ATCFMessageGetParam(long message, IntPtr name)
        {
            IntPtr parameters = CFDictionaryGetValue((void*)message, StringToCFString("Params"));
            return parameters == IntPtr.Zero ? IntPtr.Zero : CFDictionaryGetValue(parameters.ToPointer(), name);
        }

        #endregion

        /// <summary>
        /// Copies key's value in section of the INI file at filePath into returnedString (at most
        /// size - 1 characters), or defaultValue when there is none; returns the characters copied.
        /// </summary>
        public static int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder returnedString, int size, string filePath)
        {
            string value = defaultValue ?? "";
            if (File.Exists(filePath))
            {
                string current = null;
                foreach (string rawLine in File.ReadAllLines(filePath))
                {
                    string line = rawLine.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        current = line.Substring(1, line.Length - 2).Trim();
                    }
                    else if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase) && line.Contains("=")
                        && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        value = line.Substring(line.IndexOf('=') + 1).Trim();
                        break;
                    }
                }
            }
            if (value.Length > size - 1)
            {
                value = value.Substring(0, Math.Max(0, size - 1));
            }
            returnedString.Clear().Append(value);
            return value.Length;
        }

        private static object Object(void* handle)
        {
            return AppleMobileDeviceAPI.Get(new IntPtr(handle));
        }

        /// <summary>A handle for a value: data by its bytes, so CFDataGetBytePtr reads them.</summary>
        private static void* Handle(object value)
        {
            return AppleMobileDeviceAPI.Create(value is NSData data ? data.Bytes : value).ToPointer();
        }

        /// <summary>The property list object behind a handle, data as NSData.</summary>
        private static NSObject Plist(void* handle)
        {
            object value = Object(handle);
            return value is byte[] bytes ? new NSData(bytes) : value as NSObject;
        }
    }
}

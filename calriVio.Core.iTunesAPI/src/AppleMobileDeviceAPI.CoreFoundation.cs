/*
 * Part of the stand-in for Apple's device DLL layer: the CoreFoundation calls (CoreFoundation.dll,
 * Apple's Windows library) that turn property lists from XML into binary and back, and reading a
 * property list file as XML. They do the work through the served plist-cil. Each object made here
 * is a handle to unmanaged memory (for data, its bytes, so CFDataGetBytePtr can be read with
 * Marshal) until CFRelease frees it.
 */
using Claunia.PropertyList;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace calriVio.Core.iTunesAPI
{
    public static partial class AppleMobileDeviceAPI
    {
        /// <summary>CFPropertyListCreateData's format for binary property lists; the others give XML.</summary>
        private const int BinaryFormat = 200;

        /// <summary>
        /// Live objects by handle: byte[] for data, NSObject for property lists and other values,
        /// a key/value list for AFC file information.
        /// </summary>
        private static readonly Dictionary<IntPtr, object> _cfObjects = new Dictionary<IntPtr, object>();

        public static IntPtr CFDataCreate(IntPtr allocator, byte[] bytes, uint length)
        {
            var data = new byte[length];
            Array.Copy(bytes, data, length);
            return Create(data);
        }

        public static int CFDataGetLength(IntPtr data)
        {
            return Get(data) is byte[] bytes ? bytes.Length : 0;
        }

        public static IntPtr CFDataGetBytePtr(IntPtr data)
        {
            return Get(data) is byte[] ? data : IntPtr.Zero;
        }

        public static IntPtr CFPropertyListCreateFromXMLData(IntPtr allocator, IntPtr xmlData, int options, char[] errorString)
        {
            return Parse(xmlData);
        }

        public static IntPtr CFPropertyListCreateWithData(IntPtr allocator, IntPtr data, int options, IntPtr format, char[] error)
        {
            return Parse(data);
        }

        public static IntPtr CFPropertyListCreateData(IntPtr allocator, IntPtr propertyList, int format, int options, char[] error)
        {
            if (!(Get(propertyList) is NSObject plist))
            {
                return IntPtr.Zero;
            }
            return Create(format == BinaryFormat ? BinaryPropertyListWriter.WriteToArray(plist) : Encoding.UTF8.GetBytes(UidsToXml(plist).ToXmlPropertyList()));
        }

        public static IntPtr CFPropertyListCreateData(IntPtr allocator, IntPtr propertyList, IntPtr format, int options, char[] error)
        {
            return CFPropertyListCreateData(allocator, propertyList, (int)format, options, error);
        }

        public static IntPtr CFPropertyListCreateXMLData(IntPtr allocator, IntPtr propertyList)
        {
            return CFPropertyListCreateData(allocator, propertyList, 0, 0, null);
        }

        /// <summary>The property list file at path as XML data; null when it can't be read.</summary>
        public static byte[] GetXmlFileData(string path)
        {
            try
            {
                return Encoding.UTF8.GetBytes(UidsToXml(PropertyListParser.Parse(new FileInfo(path))).ToXmlPropertyList());
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void CFRelease(IntPtr cfObject)
        {
            lock (_cfObjects)
            {
                if (_cfObjects.Remove(cfObject))
                {
                    Marshal.FreeHGlobal(cfObject);
                }
            }
        }

        public static void CFRelease(long cfObject)
        {
            CFRelease(new IntPtr(cfObject));
        }

        private static IntPtr Parse(IntPtr data)
        {
            if (!(Get(data) is byte[] bytes))
            {
                return IntPtr.Zero;
            }
            try
            {
                return Create(XmlToUids(PropertyListParser.Parse(bytes)));
            }
            catch (Exception)
            {
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// CoreFoundation writes a keyed archive's UID in XML as a dictionary holding only "CF$UID",
        /// and reads such a dictionary back as a UID; plist-cil does neither, so these two do.
        /// </summary>
        private static NSObject UidsToXml(NSObject value)
        {
            switch (value)
            {
                case UID uid:
                    return new NSDictionary { { "CF$UID", new NSNumber((long)uid.ToUInt64()) } };
                case NSArray array:
                    var items = new NSArray(array.Count);
                    for (int i = 0; i < array.Count; i++)
                    {
                        items.Add(UidsToXml(array[i]));
                    }
                    return items;
                case NSDictionary dictionary:
                    var copy = new NSDictionary();
                    foreach (var pair in dictionary)
                    {
                        copy.Add(pair.Key, UidsToXml(pair.Value));
                    }
                    return copy;
                default:
                    return value;
            }
        }

        private static NSObject XmlToUids(NSObject value)
        {
            switch (value)
            {
                case NSDictionary dictionary when dictionary.Count == 1 && dictionary.ObjectForKey("CF$UID") is NSNumber number:
                    return new UID((ulong)number.ToLong());
                case NSArray array:
                    for (int i = 0; i < array.Count; i++)
                    {
                        array[i] = XmlToUids(array[i]);
                    }
                    return array;
                case NSDictionary dictionary:
                    foreach (var key in new List<string>(dictionary.Keys))
                    {
                        dictionary[key] = XmlToUids(dictionary[key]);
                    }
                    return dictionary;
                default:
                    return value;
            }
        }

        internal static IntPtr Create(object value)
        {
            var bytes = value as byte[];
            IntPtr handle = Marshal.AllocHGlobal(Math.Max(1, bytes?.Length ?? 1));
            if (bytes != null)
            {
                Marshal.Copy(bytes, 0, handle, bytes.Length);
            }
            lock (_cfObjects)
            {
                _cfObjects[handle] = value;
            }
            return handle;
        }

        internal static object Get(IntPtr handle)
        {
            lock (_cfObjects)
            {
                return _cfObjects.TryGetValue(handle, out var value) ? value : null;
            }
        }
    }
}

/*
 * Part of the stand-in for Apple's device DLL layer: loading a DLL and looking up its exports
 * (kernel32's LoadLibrary / GetProcAddress in the own wrapper). Of Apple's DLLs only CoreFoundation
 * is there, as this stand-in, and of its exports the data symbols the parts read: kCFBooleanTrue
 * and kCFBooleanFalse (each the address of a CoreFoundation boolean's handle) and the CFType
 * callback tables, which this CoreFoundation does not need (addresses of empty blocks).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace calriVio.Core.iTunesAPI
{
    public static class DLLWrapper
    {
        private const int CoreFoundationModule = 1;

        private static readonly Dictionary<string, IntPtr> _symbols = new Dictionary<string, IntPtr>();

        /// <summary>A module handle; 0 when the DLL is not there.</summary>
        public static int LoadLibrary(string dllName)
        {
            return string.Equals(Path.GetFileName(dllName), "CoreFoundation.dll", StringComparison.OrdinalIgnoreCase) ? CoreFoundationModule : 0;
        }

        /// <summary>The address of an export of a loaded module; zero when it has none.</summary>
        public static IntPtr GetFunctionAddress(int module, string name)
        {
            if (module != CoreFoundationModule)
            {
                return IntPtr.Zero;
            }
            lock (_symbols)
            {
                if (!_symbols.TryGetValue(name, out IntPtr address))
                {
                    switch (name)
                    {
                        case "kCFBooleanTrue":
                        case "kCFBooleanFalse":
                            address = Marshal.AllocHGlobal(IntPtr.Size);
                            Marshal.WriteIntPtr(address, AppleMobileDeviceAPI.Create(new Claunia.PropertyList.NSNumber(name == "kCFBooleanTrue")));
                            break;
                        case "kCFTypeArrayCallBacks":
                        case "kCFTypeDictionaryKeyCallBacks":
                        case "kCFTypeDictionaryValueCallBacks":
                            address = Marshal.AllocHGlobal(8 * IntPtr.Size);
                            break;
                        default:
                            return IntPtr.Zero;
                    }
                    _symbols[name] = address;
                }
                return address;
            }
        }

        public static bool FreeLibrary(int module)
        {
            return module == CoreFoundationModule;
        }
    }
}

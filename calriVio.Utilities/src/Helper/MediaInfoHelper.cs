using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace calriVio.Utilities.Helper
{
    /// <summary>
    /// Reads the tags and stream properties of a media file through the MediaInfo library
    /// (MediaInfo.dll beside the program, which the program does not ship). Without the library
    /// every query answers "", which the callers take as "MediaInfo is unavailable".
    /// </summary>
    public class MediaInfoHelper
    {
        private const string MediaInfoDll = "MediaInfo.dll";

        [DllImport(MediaInfoDll)]
        private static extern IntPtr MediaInfo_New();

        [DllImport(MediaInfoDll)]
        private static extern IntPtr MediaInfo_Open(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string fileName);

        [DllImport(MediaInfoDll)]
        private static extern void MediaInfo_Close(IntPtr handle);

        [DllImport(MediaInfoDll)]
        private static extern IntPtr MediaInfo_Get(IntPtr handle, IntPtr streamKind, IntPtr streamNumber, [MarshalAs(UnmanagedType.LPWStr)] string parameter, IntPtr kindOfInfo, IntPtr kindOfSearch);

        [DllImport(MediaInfoDll)]
        private static extern IntPtr MediaInfo_Option(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string option, [MarshalAs(UnmanagedType.LPWStr)] string value);

        [DllImport(MediaInfoDll)]
        private static extern IntPtr MediaInfo_Count_Get(IntPtr handle, IntPtr streamKind, IntPtr streamNumber);

        /// <summary>
        /// MediaInfo's info kind "Text" and search kind "Name".
        /// </summary>
        private const int InfoText = 1;
        private const int SearchName = 0;

        private IntPtr _handle = IntPtr.Zero;

        public MediaInfoHelper()
        {
            try
            {
                _handle = MediaInfo_New();
            }
            catch (Exception e)
            {
                Trace.TraceWarning("MediaInfo is not available: " + e.Message);
                _handle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// The kind of the file opened last; Undefined before Open or after a failed one.
        /// </summary>
        public MediaTypes MediaKind { get; private set; } = MediaTypes.Undefined;

        /// <summary>
        /// Opens the file. 1 when MediaInfo read it, -1 when it could not.
        /// </summary>
        public int Open(string fileName)
        {
            MediaKind = MediaTypes.Undefined;
            if (_handle == IntPtr.Zero || string.IsNullOrEmpty(fileName))
            {
                return -1;
            }
            try
            {
                if (MediaInfo_Open(_handle, fileName) == IntPtr.Zero)
                {
                    return -1;
                }
                if (Count(StreamKind.Video) > 0)
                {
                    MediaKind = MediaTypes.Video;
                }
                else if (Count(StreamKind.Audio) > 0)
                {
                    MediaKind = MediaTypes.Audio;
                }
                else if (Count(StreamKind.Image) > 0)
                {
                    MediaKind = MediaTypes.Image;
                }
                return 1;
            }
            catch (Exception e)
            {
                Trace.TraceError($"MediaInfo open <{fileName}> failed: {e.Message}");
                return -1;
            }
        }

        public void Close()
        {
            MediaKind = MediaTypes.Undefined;
            if (_handle == IntPtr.Zero)
            {
                return;
            }
            try
            {
                MediaInfo_Close(_handle);
            }
            catch (Exception e)
            {
                Trace.TraceError("MediaInfo close failed: " + e.Message);
            }
        }

        /// <summary>
        /// A property of a stream of the open file, such as (General, 0, "Duration"); "" when
        /// unknown.
        /// </summary>
        public string Get(StreamKind streamKind, int streamNumber, string parameter)
        {
            if (_handle == IntPtr.Zero)
            {
                return "";
            }
            try
            {
                return Marshal.PtrToStringUni(MediaInfo_Get(_handle, (IntPtr)streamKind, (IntPtr)streamNumber, parameter, (IntPtr)InfoText, (IntPtr)SearchName)) ?? "";
            }
            catch (Exception e)
            {
                Trace.TraceError($"MediaInfo get <{parameter}> failed: {e.Message}");
                return "";
            }
        }

        /// <summary>
        /// Sets or asks a MediaInfo option, e.g. ("Info_Version", "") gives the library version.
        /// </summary>
        public string Option(string option, string value = "")
        {
            if (_handle == IntPtr.Zero)
            {
                return "";
            }
            try
            {
                return Marshal.PtrToStringUni(MediaInfo_Option(_handle, option, value ?? "")) ?? "";
            }
            catch (Exception e)
            {
                Trace.TraceError($"MediaInfo option <{option}> failed: {e.Message}");
                return "";
            }
        }

        private int Count(StreamKind streamKind)
        {
            return (int)MediaInfo_Count_Get(_handle, (IntPtr)streamKind, (IntPtr)(-1));
        }
    }
}

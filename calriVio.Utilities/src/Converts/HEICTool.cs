using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;

namespace calriVio.Utilities.Converts
{
    /// <summary>
    /// HEIC 转 JPG. The picture is decoded by the Windows imaging codecs, which read HEIC once
    /// the HEIF image extension of Windows is installed; where no codec reads the file the
    /// conversion fails and the caller keeps the HEIC original.
    /// </summary>
    public static class HEICTool
    {
        /// <summary>
        /// Writes the first frame of the HEIC file as a JPG at destPath (creating its folder).
        /// With deleteSource the HEIC file is removed after a successful conversion.
        /// </summary>
        /// <returns>true when the JPG was written</returns>
        public static bool ConvertToJPG(string sourcePath, string destPath, bool deleteSource = false)
        {
            try
            {
                string folder = Path.GetDirectoryName(destPath);
                if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                Encode(sourcePath, destPath);
                if (deleteSource)
                {
                    File.Delete(sourcePath);
                }
                return File.Exists(destPath);
            }
            catch (Exception e)
            {
                Trace.TraceError($"convert <{sourcePath}> to jpg failed: {e.Message}");
                try
                {
                    if (File.Exists(destPath) && new FileInfo(destPath).Length == 0)
                    {
                        File.Delete(destPath);
                    }
                }
                catch
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Kept apart so that a missing imaging library fails inside ConvertToJPG's try.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Encode(string sourcePath, string destPath)
        {
            using (FileStream input = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                BitmapDecoder decoder = BitmapDecoder.Create(input, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                JpegBitmapEncoder encoder = new JpegBitmapEncoder { QualityLevel = 95 };
                encoder.Frames.Add(BitmapFrame.Create(decoder.Frames[0]));
                using (FileStream output = new FileStream(destPath, FileMode.Create, FileAccess.Write))
                {
                    encoder.Save(output);
                }
            }
        }
    }
}

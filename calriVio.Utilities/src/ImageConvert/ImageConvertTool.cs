using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;

namespace calriVio.Utilities.ImageConvert
{
    public static class ImageConvertTool
    {
        /// <summary>
        /// Width of the thumbnails, in pixels; the height follows the picture's proportions.
        /// </summary>
        private const int ThumbWidth = 200;

        /// <summary>
        /// 生成缩略图：the picture scaled down to ThumbWidth pixels wide, as JPG bytes. Pictures
        /// that are not wider, and data that no imaging codec reads, come back unchanged.
        /// </summary>
        public static byte[] GetImageThumb(byte[] image)
        {
            if (image == null || image.Length == 0)
            {
                return image;
            }
            try
            {
                return Thumb(image) ?? image;
            }
            catch (Exception e)
            {
                Trace.TraceWarning("make image thumb failed: " + e.Message);
                return image;
            }
        }

        /// <summary>
        /// Kept apart so that a missing imaging library fails inside GetImageThumb's try.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] Thumb(byte[] image)
        {
            using (MemoryStream input = new MemoryStream(image))
            {
                BitmapDecoder decoder = BitmapDecoder.Create(input, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                if (decoder.Frames[0].PixelWidth <= ThumbWidth)
                {
                    return null;
                }
            }
            BitmapImage thumb = new BitmapImage();
            thumb.BeginInit();
            thumb.CacheOption = BitmapCacheOption.OnLoad;
            thumb.DecodePixelWidth = ThumbWidth;
            thumb.StreamSource = new MemoryStream(image);
            thumb.EndInit();
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(thumb));
            using (MemoryStream output = new MemoryStream())
            {
                encoder.Save(output);
                return output.ToArray();
            }
        }
    }
}

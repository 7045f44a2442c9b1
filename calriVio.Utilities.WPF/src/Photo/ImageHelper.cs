/*
 * Turns image bytes and image files into WPF image sources and back: icons and avatars come as
 * bytes, chat pictures and attachment thumbnails as files. Images are loaded at once and frozen,
 * so they hold no file open and can be handed between threads. Missing input gives null.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace calriVio.Utilities.WPF.Photo
{
    public static class ImageHelper
    {
        /// <summary>
        /// 字节转图片
        /// </summary>
        public static BitmapSource GetBitMapSource(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }
            using (var stream = new MemoryStream(bytes))
            {
                return LoadImage(stream, null);
            }
        }

        /// <summary>
        /// 读取图片文件的字节，文件不存在时返回null
        /// </summary>
        public static byte[] GetBitmapSourceBytes(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// 短信附件的缩略图，不是图片的文件返回null
        /// </summary>
        public static ImageSource GetSMSAttaThumbnailData(string path)
        {
            try
            {
                return LoadImage(null, new Uri(path));
            }
            catch (Exception ex)
            {
                Trace.TraceError("GetSMSAttaThumbnailData failed: " + path + " " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 把界面元素渲染成图片
        /// </summary>
        public static ImageSource ConvertToImage(FrameworkElement element)
        {
            var bitmap = new RenderTargetBitmap((int)Math.Ceiling(element.ActualWidth), (int)Math.Ceiling(element.ActualHeight), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);
            bitmap.Freeze();
            return bitmap;
        }

        public static System.Drawing.Bitmap ConvertBitmapImageToBitmap(BitmapImage bitmapImage)
        {
            using (var stream = new MemoryStream())
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapImage));
                encoder.Save(stream);
                using (var bitmap = new System.Drawing.Bitmap(stream))
                {
                    return new System.Drawing.Bitmap(bitmap);
                }
            }
        }

        private static BitmapImage LoadImage(Stream stream, Uri uri)
        {
            var image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.StreamSource = stream;
            image.UriSource = uri;
            image.EndInit();
            image.Freeze();
            return image;
        }
    }
}

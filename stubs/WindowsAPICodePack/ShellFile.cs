/*
 * Stands in for ShellFile and its thumbnail from the Windows API Code Pack's shell library, which
 * the package registry does not serve: only what AppTrans.Module.Base's ChatHistoryToPDF and AppTrans.Module.Restore's media list call
 * (ShellFile.FromFilePath(path).Thumbnail.Bitmap and .MediumBitmapSource, and Dispose). The Windows shell and its thumbnail handlers
 * (video frames, documents) are not rebuilt: a file that System.Drawing reads as an image gives
 * that image scaled down to the thumbnail size; any other file gives a blank tile of that size, as
 * the shell gives a plain icon for a file that has no thumbnail handler.
 */
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Media.Imaging;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public class ShellFile : IDisposable
    {
        private readonly string _path;

        private ShellFile(string path)
        {
            _path = path;
        }

        public ShellThumbnail Thumbnail => new ShellThumbnail(_path);

        public static ShellFile FromFilePath(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The file does not exist.", path);
            }
            return new ShellFile(path);
        }

        /// <summary>This stand-in holds no shell handle, so there is nothing to release.</summary>
        public void Dispose()
        {
        }
    }

    public class ShellThumbnail
    {
        /// <summary>The side of the square a thumbnail fits in.</summary>
        private const int Size = 256;

        private readonly string _path;

        internal ShellThumbnail(string path)
        {
            _path = path;
        }

        public Bitmap Bitmap
        {
            get
            {
                Image image;
                try
                {
                    image = Image.FromFile(_path);
                }
                catch (Exception)
                {
                    var blank = new Bitmap(Size, Size);
                    using (Graphics g = Graphics.FromImage(blank))
                    {
                        g.Clear(Color.LightGray);
                    }
                    return blank;
                }
                using (image)
                {
                    double scale = Math.Min(1.0, (double)Size / Math.Max(image.Width, image.Height));
                    return new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                }
            }
        }

        /// <summary>The same thumbnail as a WPF image.</summary>
        public BitmapSource MediumBitmapSource
        {
            get
            {
                using (Bitmap bitmap = Bitmap)
                using (var stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    stream.Position = 0;
                    return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                }
            }
        }
    }
}

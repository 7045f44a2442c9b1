/*
 * Encodes text as a QR code at error-correction level Q, optionally overlays an icon loaded from a
 * path, renders it as JPEG and returns the bytes as a WPF BitmapImage; any exception is traced and
 * yields null.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Media.Imaging;
using QRCoder;
using Color = System.Drawing.Color;
using calriVio.Utilities.WPF.Photo;

namespace calriVio.QRCoder
{
    public class QRCodeTik: IQRCodeTik
    {
        public BitmapImage CreateQRCodeData(string contentText, string iConPath)
        {
            var qrSb = new StringBuilder();
            try
            {
                var qrGenerator = new QRCodeGenerator();
                var qrCodeData = qrGenerator.CreateQrCode(contentText, QRCodeGenerator.ECCLevel.Q);
                var qrCode = new QRCode(qrCodeData);

                Bitmap iConBmp = null;
                // A null or empty path leaves the icon null, so a plain code is drawn.
                if (!string.IsNullOrEmpty(iConPath))
                {
                    iConBmp = ImageHelper.ConvertBitmapImageToBitmap(new BitmapImage(new Uri(iConPath)));
                }
                // A null icon is allowed in using; GetGraphic draws 5 pixels per module, the icon
                // at 30 percent with a 4-pixel border, and no quiet zone.
                using (qrCode)
                using (iConBmp)
                using (var qrCodeImage = qrCode.GetGraphic(5, Color.Black, Color.White, iConBmp, 30, 4, false))
                using (var ms = new MemoryStream())
                {
                    qrCodeImage.Save(ms, ImageFormat.Jpeg);

                    var bi = new BitmapImage();
                    bi.BeginInit();
                    // Copies the bytes to a new stream, since ms is disposed when the block ends.
                    bi.StreamSource = new MemoryStream(ms.ToArray());
                    bi.EndInit();
                    return bi;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("CreateQRCodeData Exception:" + ex.Message);
            }
            finally
            {
                qrSb.Clear();
            }
            return null;
        }     
    }
}

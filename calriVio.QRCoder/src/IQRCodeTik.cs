/*
 * Contract for rendering text, with an optional icon, as a QR image.
 */
using System.Windows.Media.Imaging;

namespace calriVio.QRCoder
{
    public interface IQRCodeTik
    {
        BitmapImage CreateQRCodeData(string contentText, string iConPath);
    }
}

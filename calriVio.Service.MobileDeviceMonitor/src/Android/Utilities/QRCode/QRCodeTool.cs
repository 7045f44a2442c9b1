/*
 * Provides one lazily created QRCodeTool, built under a lock on first access. The class declares
 * nothing beyond this instance access and what LogRecord gives, and its public constructor still
 * allows separate instances.
 */
namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.QRCode
{
    /// <summary>
    /// QRCode Tool.
    /// </summary>
    public class QRCodeTool : LogRecord
    {
        private static QRCodeTool codeTool;

        private static object _lockInit = new object();

        public static QRCodeTool Instance
        {
            get
            {
                lock (_lockInit)
                {
                    if (codeTool == null)
                    {
                        codeTool = new QRCodeTool();
                    }
                    return QRCodeTool.codeTool;
                }
            }
        }

        public QRCodeTool()
        {

        }
    }
}

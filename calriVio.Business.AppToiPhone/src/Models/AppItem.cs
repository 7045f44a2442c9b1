/*
 * Plain data holder for one app's listing details: name, key, icon bytes, account, size as text
 * and number, and supported device values.
 */
namespace calriVio.Business.AppToiPhone.Models
{
    public class AppItem
    {
        public bool Exists { get; set; }

        public bool ShareAccount { get; set; }
        public string AppKey { get; set; }
        public byte[] AppIcon { get; set; }
        public string AppName { get; set; }
        public string AppAccount { get; set; }
        public string AppSize { get; set; }

        public long size { get; set; }
        public long[] SupportDevice { get; set; }
    }
}

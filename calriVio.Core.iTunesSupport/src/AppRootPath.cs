/*
 * Two plain property bags of strings with no logic; callers fill and read every value.
 */
namespace calriVio.Core.iTunesSupport
{
    public class AppRootPath
    {
        public string AppArtwork { get; set; }
        public string AppPlist { get; set; }

        public string AppName { get; set; }
    }

    public class AppPlistInfo
    {
        public string AppleID { get; set; }
        public string PurchaseDate { get; set; }
        public string Copyright { get; set; }
    }
}

/*
 * App record as a file item: its constructor tags FileType as APP, and the class adds a version
 * string and a thumbnail URL.
 */
namespace Shared.BasicData
{
    public class UniversalAPP : UniversalFileBase
    {
        public UniversalAPP() : base()
        {
            this.FileType = Enums.UniversalFileType.APP;
        }

        public string VersionString { get; set; }

        public string ThumbnailUrl { get; set; }
    }
}

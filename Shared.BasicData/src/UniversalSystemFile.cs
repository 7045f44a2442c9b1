/*
 * Generic file record; its constructor only tags FileType as File.
 */
namespace Shared.BasicData
{
    public class UniversalSystemFile : UniversalFileBase
    {
        public UniversalSystemFile() : base()
        {
            FileType = Enums.UniversalFileType.File;
        }
    }
}

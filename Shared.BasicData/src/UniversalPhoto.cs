/*
 * Photo file record: the constructor tags FileType as Photo, and the class adds media details such
 * as resolution, category and MIME type.
 */
namespace Shared.BasicData
{
    [System.Serializable]
    public class UniversalPhoto : UniversalFileBase
    {
        public UniversalPhoto() : base()
        {
            this.FileType = Enums.UniversalFileType.Photo;
        }

        public int Id { get; set; }

        public string Resolution { get; set; }

        public string Category { get; set; }

        public string MimeType { get; set; }

        public string MediaType { get; set; }

        public string StoreMedium { get; set; }

        /// <summary>
        /// 视频缩略图，为了方便传输提供
        /// </summary>
        public string ThumbnailUrl { get; set; }
    }
}

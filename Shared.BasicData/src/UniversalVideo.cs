/*
 * Video file record: the constructor tags FileType as Video, and the class adds resolution,
 * duration, artist, album, genre and media details.
 */
using System;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalVideo : UniversalFileBase
    {
        public UniversalVideo() : base()
        {

            FileType = Enums.UniversalFileType.Video;
        }


        public string Resolution { get; set; }

        /// <summary>
        /// id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 时长
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// 艺术家
        /// </summary>
        public string Artist { get; set; }

        /// <summary>
        /// 专辑
        /// </summary>
        public string Album{ get; set; }
        /// <summary>
        /// 流派
        /// </summary>
        public string Genre { get; set; }

        public string Category { set; get; }

        public string MimeType { get; set; }

        public string MediaType { get; set; }

        public string StoreMedium { get; set; }

        /// <summary>
        /// Raw video bytes held in memory; null unless a caller fills them.
        /// </summary>
        public byte[] data { get; set; }
    }
}

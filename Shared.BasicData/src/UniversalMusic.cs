/*
 * Music file record: the constructor tags FileType as Music, and the class adds track metadata
 * such as duration, artist and audio format.
 */
namespace Shared.BasicData
{
    [System.Serializable]
    public class UniversalMusic : UniversalFileBase
    {
        public UniversalMusic() : base()
        {
            this.FileType = Enums.UniversalFileType.Music;
        }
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
        public string Album { get; set; }

        /// <summary>
        /// 流派
        /// </summary>
        public string Genre { get; set; }

        /// <summary>
        /// 年份
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// 采样率
        /// </summary>
        public int SampleRate { get; set; }

        /// <summary>
        /// 比特率
        /// </summary>
        public int BitRate { get; set; }

        /// <summary>
        /// 通道
        /// </summary>
        public int Channels { get; set; }

        /// <summary>
        /// Embedded cover image bytes; null when none has been set.
        /// </summary>
        public byte[] Artwork { get; set; }
        /// <summary>
        /// Stored beside FileType, and setting it never changes FileType.
        /// </summary>
        public bool isVedio { get; set; }
    }
}

/*
 * Voice memo file record: the constructor tags FileType as VoiceMemo, and the class adds duration,
 * metadata and raw data.
 */
using System;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalVoiceMemo : UniversalFileBase
    {
        public UniversalVoiceMemo() : base()
        {
            this.FileType = Enums.UniversalFileType.VoiceMemo;
        }

        public int Id { get; set; }

        public double Duration { get; set; }

        public string Artist { get; set; }

        public string Album { get; set; }

        public string Genre { get; set; }

        public int Year { get; set; }

        public string Category { get; set; }

        public string MimeType { get; set; }

        public string MediaType { get; set; }

        /// <summary>
        /// A long here, while the photo and video records store StoreMedium as a string.
        /// </summary>
        public long StoreMedium { get; set; }

        public byte[] data { get; set; }
    }
}

/*
 * Holds the result of one conversion, filled in stages. Paths are set when the job starts,
 * ThumbnailPath only if a frame was captured, EncodingLog from FFmpeg's standard error, and
 * Success when the process exits or the blocking encode returns. The strings start empty rather
 * than null.
 */
using System;
using calriVio.Core.iPhoneData.Converter.MediaEntity;

namespace calriVio.Core.iPhoneData.Converter.FFMPEGEncoderAsync
{
    public class EncodedMedia
    {
        private string _sourceMediaPath = "";

        private string _encodedMediaPath = "";

        private string _thumbnailPath = "";

        //ffmpeg encode mp4v2 libs progress log.
        private string _encodingLog = "";

        /// <summary>
        /// Stays false until proc_Exited or EncodeMediaThumbnail sets it, so reading it before the
        /// job ends shows false.
        /// </summary>
        private bool _success = false;

        /// <summary>
        /// Copied from the MediaFile for video encodes. Jobs that never set it keep Unknown.
        /// </summary>
        private MediaTypeEnum _mediaType = MediaTypeEnum.Unknown;

        /// <summary>
        /// 源文件素材路径。
        /// </summary>
        public string SourceMediaPath
        {
            get { return _sourceMediaPath; }
            set { _sourceMediaPath = value; }
        }

        /// <summary>
        /// 转码后的素材路径。
        /// </summary>
        public string EncodedMediaPath
        {
            get { return _encodedMediaPath; }
            set { _encodedMediaPath = value; }
        }

        /// <summary>
        /// 缩略图路径。
        /// </summary>
        public string ThumbnailPath
        {
            get { return _thumbnailPath; }
            set { _thumbnailPath = value; }
        }

        /// <summary>
        /// 编码日志。
        /// </summary>
        public string EncodingLog
        {
            get { return _encodingLog; }
            set { _encodingLog = value; }
        }

        /// <summary>
        /// 是否编码成功。
        /// </summary>
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        /// <summary>
        /// 媒体类型。
        /// </summary>
        public MediaTypeEnum MediaType
        {
            get { return _mediaType; }
            set { _mediaType = value; }
        }

        /// <summary>
        /// 文件的标识GUID。
        /// </summary>
        public Guid Id { get; internal set; }
    }
}

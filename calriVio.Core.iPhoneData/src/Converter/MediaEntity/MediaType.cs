/*
 * Media format, media type and quality enums, each numbered implicitly from 0, so Unknown and
 * LowQuality are the default values.
 */
using System;

namespace calriVio.Core.iPhoneData.Converter.MediaEntity
{
    public enum MediaFormatEnum
    {
        Unknown,
        H264,
        MPEG4,
        MP,
        AAC,
        GIF,
        noMediaConvert,         // 不做格式转换了
        noAudiaConvert
    };

    public enum MediaTypeEnum
    {
        Unknown,
        Audio,
        Video,
        Ringtone,

        // The names the file preparation (PhoneTrans.Transmission.DataConversion) uses for the same types.
        None = Unknown,
        Music = Audio,
        Movie = Video
    };

    public enum QualityTypeEnum
    {
        LowQuality,             //PC不支持
        HighQuality
    };
}

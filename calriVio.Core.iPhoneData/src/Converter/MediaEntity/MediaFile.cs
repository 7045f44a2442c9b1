/*
 * A media file and what its analysis found: kind, length, formats, bit rates, picture size and the
 * part of it to convert.
 */
using System;

namespace calriVio.Core.iPhoneData.Converter.MediaEntity
{
    public class MediaFile
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; set; }
        public Guid ID { get; set; }
        public bool InfoGathered { get; set; }
        public string RawInfo { get; set; } = "";
        public MediaTypeEnum MediaType { get; set; }
        public TimeSpan Duration { get; set; }
        public long FileLength { get; set; }
        /// <summary>Overall bit rate.</summary>
        public double BitRate { get; set; }
        public string RawAudioFormat { get; set; } = "";
        public MediaFormatEnum AudioFormat { get; set; }
        public double AudioBitRate { get; set; }
        public long SamplingRate { get; set; }
        public string RawVideoFormat { get; set; } = "";
        public MediaFormatEnum VideoFormat { get; set; }
        public double VideoBitRate { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string VideoResolution { get; set; } = "";
        public double FrameRate { get; set; }
        public long TotalFrames { get; set; }
        /// <summary>Sample and display aspect ratios, "w:h".</summary>
        public string SAR { get; set; } = "";
        public string DAR { get; set; } = "";
        /// <summary>Start and length, in seconds, of the part to convert.</summary>
        public double ConvertStart { get; set; }
        public double ConvertLength { get; set; }
    }

    /// <summary>What a device plays: codecs, the highest bit rates and sizes, and its screen.</summary>
    public class DeviceEntity
    {
        public DeviceEntity()
        {
        }

        /// <summary>What a model plays: H.264 up to 720p on the oldest models, 1080p on the others.</summary>
        public DeviceEntity(IPodFamily family)
        {
            bool old = family == IPodFamily.iPhone_3GS || family == IPodFamily.iPhone_4 || family == IPodFamily.iPod_Touch_4 || family == IPodFamily.iPad_1;
            IsSupportH264 = IsSupportMPEG4 = IsSupportAAC = IsSupportMP3 = true;
            H264VideoMaxBitrate = old ? 14000000 : 25000000;
            MPEG4VideoMaxBitrate = 2500000;
            AudioMaxBitrate = 320000;
            VideoMaxWidth = ScreenWidth = old ? 1280 : 1920;
            VideoMaxHeight = ScreenHeight = old ? 720 : 1080;
        }

        public bool IsSupportH264 { get; set; }
        public bool IsSupportMPEG4 { get; set; }
        public bool IsSupportAAC { get; set; }
        public bool IsSupportMP3 { get; set; }
        /// <summary>Bits a second.</summary>
        public int H264VideoMaxBitrate { get; set; }
        public int MPEG4VideoMaxBitrate { get; set; }
        public double AudioMaxBitrate { get; set; }
        public int VideoMaxWidth { get; set; }
        public int VideoMaxHeight { get; set; }
        public int ScreenWidth { get; set; }
        public int ScreenHeight { get; set; }
    }
}

/*
 * Builds an FFmpeg parameter string for converting one media file to suit the device described by
 * DeviceMediaDisc. The public CreateConvertParms first calls GetMediaInfo, which asks the
 * MediaInfoTool singleton for the file's details and, when they are incomplete, probes the file
 * again through ConvertEncoder. It then picks the target format and quality and passes them to the
 * private overload. That overload branches on the probed media type, calls CalculateMediaSize to
 * size video against DeviceMediaDisc, and hands the result to MediaEncoding.CreateParams.
 * DeviceMediaDisc is the only state, and every method reads it.
 */
using System;
using calriVio.Core.iPhoneData.Converter.MediaEntity;


namespace calriVio.Core.iPhoneData.Converter.ConvertTools
{
    using Converter = calriVio.Core.iPhoneData.Converter.FFMPEGEncoderAsync;
    using Converter_Info = calriVio.Core.iPhoneData.Converter.MediaInfo;

    public class iTunesCreateConverParameter
    {
        /// <summary>
        /// Ringtones always get AAC at low quality, whatever mediaType says. Audio gets AAC and
        /// video gets MPEG4, both at high quality, and any other type returns an empty string. The
        /// format comes from the caller's mediaType, but the private overload branches on the
        /// probed type, so the two must agree for a non-empty result.
        /// </summary>
        public string CreateConvertParms(string path, bool isRingtone, MediaTypeEnum mediaType)
        {
            var result = GetMediaInfo(path);
            string parms;
            // Receives the thumbnail size from the private overload, but this method discards it.
            string thumb;
            if (isRingtone)
            {
                parms = CreateConvertParms(MediaFormatEnum.AAC, true, MediaFormatEnum.AAC, QualityTypeEnum.LowQuality, result, out thumb, isRingtone);
            }
            else
            {
                switch (mediaType)
                {
                    case MediaTypeEnum.Audio:
                        parms = CreateConvertParms(MediaFormatEnum.AAC, true, MediaFormatEnum.AAC, QualityTypeEnum.HighQuality, result, out thumb, isRingtone);
                        break;
                    case MediaTypeEnum.Video:
                        parms = CreateConvertParms(MediaFormatEnum.MPEG4, true, MediaFormatEnum.MPEG4, QualityTypeEnum.HighQuality, result, out thumb, isRingtone);
                        break;
                    default:
                        parms = "";
                        break;
                }
            }
            return parms;

        }

        //构建转换参数
        private string CreateConvertParms(MediaFormatEnum ConvertFormat, bool AutoSize, MediaFormatEnum AudioFormat, QualityTypeEnum Quality, MediaFile Media, out string ThumbnailSize, bool isRingtone = false)
        {
            var cmdPrefix = "";
            var size = "";
            ThumbnailSize = "";
            if (isRingtone)
            {
                // Ringtone parameters carry no bitrate or size, so the device limits are not
                // applied. Only the start, length, quality and format reach CreateParams.
                cmdPrefix = Converter.MediaEncoding.CreateParams(null, null, Media.ConvertStart, Media.ConvertLength, Quality, ConvertFormat, isRingtone);
            }
            else
            {
                if (Media.MediaType == MediaTypeEnum.Video)
                {
                    // Both calls from the public method pass AutoSize as true, so video is always
                    // resized through CalculateMediaSize. The branch below runs only when AutoSize
                    // is false, and it resizes only when the source exceeds VideoMaxWidth or
                    // VideoMaxHeight.
                    if (AutoSize)
                    {
                        size = CalculateMediaSize(ref Media);
                    }
                    else
                    {
                        if (Media.Width > DeviceMediaDisc.VideoMaxWidth || Media.Height > DeviceMediaDisc.VideoMaxHeight)
                        {
                            size = CalculateMediaSize(ref Media);
                        }
                        else
                        {
                            size = String.Format("{0}x{1}", Media.Width, Media.Height);
                        }
                    }
                    // The maximum bitrate is written in kilobits per second. For example, a limit
                    // of 2500000 becomes "2500k". A format other than H264 or MPEG4 leaves
                    // cmdPrefix empty.
                    if (ConvertFormat == MediaFormatEnum.H264)
                    {
                        cmdPrefix = Converter.MediaEncoding.CreateParams(String.Format("{0}k", DeviceMediaDisc.H264VideoMaxBitrate / 1000), size, Media.ConvertStart, Media.ConvertLength, Quality, ConvertFormat);
                    }
                    else if (ConvertFormat == MediaFormatEnum.MPEG4)
                    {
                        cmdPrefix = Converter.MediaEncoding.CreateParams(String.Format("{0}k", DeviceMediaDisc.MPEG4VideoMaxBitrate / 1000), size, Media.ConvertStart, Media.ConvertLength, Quality, ConvertFormat);
                    }
                    // ThumbnailSize stays empty when no size could be worked out, for example when
                    // the width or height is zero.
                    if (size != "")
                    {
                        ThumbnailSize = size;
                    }
                }
                else
                {
                    // In the audio branch the caller's AudioFormat replaces ConvertFormat. MP and
                    // AAC produce identical calls, and any other format returns an empty string.
                    ConvertFormat = AudioFormat;
                    if (ConvertFormat == MediaFormatEnum.MP)
                    {
                        cmdPrefix = Converter.MediaEncoding.CreateParams(null, null, Media.ConvertStart, Media.ConvertLength, Quality, ConvertFormat);
                    }
                    else if (ConvertFormat == MediaFormatEnum.AAC)
                    {
                        cmdPrefix = Converter.MediaEncoding.CreateParams(null, null, Media.ConvertStart, Media.ConvertLength, Quality, ConvertFormat);
                    }
                }
            }
            return cmdPrefix;
        }

        //计算适合于设备大小的视频大小
        private string CalculateMediaSize(ref MediaFile Media)
        {
            string result = "";
            double width = 0;
            double height = 0;
            double darWidth = 0;
            double darHeight = 0;
            bool isAutoSize = true;
            // Scaling happens only when the DAR parses as two non-zero numbers and the source is
            // larger than the screen in either dimension. In every other case the source
            // dimensions are used unchanged.
            if (!String.IsNullOrEmpty(Media.DAR))
            {
                String[] mDAR = Media.DAR.Trim().Split(':');
                if (mDAR.Length == 2)
                {
                    darWidth = String.IsNullOrEmpty(mDAR[0]) ? 0 : Convert.ToDouble(mDAR[0]);
                    darHeight = String.IsNullOrEmpty(mDAR[1]) ? 0 : Convert.ToDouble(mDAR[1]);
                    if (darWidth != 0 && darHeight != 0)
                    {
                        if (Media.Width > DeviceMediaDisc.ScreenWidth || Media.Height > DeviceMediaDisc.ScreenHeight)
                        {
                            // On a portrait screen the width is fitted first, otherwise the
                            // height. For example, with a 750x1334 screen and a 1920x1080 source,
                            // width becomes 750 and height becomes floor(1080*750/1920) = 421,
                            // giving "750x421".
                            if (DeviceMediaDisc.ScreenWidth < DeviceMediaDisc.ScreenHeight)
                            {
                                width = DeviceMediaDisc.ScreenWidth;
                                height = Math.Floor(Media.Height * ((double)DeviceMediaDisc.ScreenWidth / (double)Media.Width));
                            }
                            else
                            {
                                height = DeviceMediaDisc.ScreenHeight;
                                width = Math.Floor(Media.Width * ((double)DeviceMediaDisc.ScreenHeight / (double)Media.Height));
                            }
                            // These corrections apply only if the first fit still overflows. They
                            // round down to multiples of 4 and derive the other side from the DAR,
                            // not from the pixel ratio. For example, a 1000x3000 source with DAR
                            // 1:3 on a 750x1334 screen first gets height 2250. The height is then
                            // cut to 1332 and the width becomes floor(1332/3/4)*4 = 444.
                            if (width > DeviceMediaDisc.ScreenWidth)
                            {
                                width = Math.Floor(DeviceMediaDisc.ScreenWidth / 4.0) * 4;
                                height = Math.Floor((width * (darHeight / darWidth)) / 4) * 4;
                            }
                            if (height > DeviceMediaDisc.ScreenHeight)
                            {
                                height = Math.Floor(DeviceMediaDisc.ScreenHeight / 4.0) * 4;
                                width = Math.Floor((height * (darWidth / darHeight)) / 4) * 4;
                            }
                        }
                        else
                        {
                            isAutoSize = false;
                        }
                    }
                    else
                    {
                        isAutoSize = false;
                    }
                }
                else
                {
                    isAutoSize = false;

                }
            }
            else
            {
                isAutoSize = false;
            }
            if (isAutoSize == false)
            {
                width = Media.Width;
                height = Media.Height;
            }
            // A zero width or height yields an empty string, which tells the caller that no size
            // is available.
            if (width != 0 && height != 0)
            {
                result = string.Format("{0}x{1}", width, height);
            }
            return result;
        }

        //获取媒体信息
        private MediaFile GetMediaInfo(String mediapath)
        {
            var FMI = Converter_Info.MediaInfoTool.getInstence();
            MediaFile result = null;
            bool isParsed = true;
            // These locals keep the first probe's values, because the fallback below replaces
            // result with a new MediaFile.
            string DAR = "";
            string SAR = "";
            MediaTypeEnum mType = MediaTypeEnum.Unknown;
            try
            {
                result = FMI.GetMediaInfo(mediapath);
                DAR = result.DAR;
                SAR = result.SAR;
                mType = result.MediaType;
            }
            catch
            {
                result = null;
            }
            if (result == null)
            {
                isParsed = false;
            }
            else
            {
                if (result.MediaType == MediaTypeEnum.Unknown)
                {
                    isParsed = false;
                }
                else if (result.MediaType == MediaTypeEnum.Video)
                {
                    // Video counts as complete only when width, height, bitrate, sampling rate,
                    // DAR and SAR are all present. Other types are incomplete only when both
                    // bitrate and sampling rate are zero.
                    if (result.Width == 0 || result.Height == 0 || result.BitRate == 0 || result.SamplingRate == 0 || String.IsNullOrEmpty(DAR) || String.IsNullOrEmpty(SAR))
                    {
                        isParsed = false;
                    }
                }
                else
                {
                    if (result.BitRate == 0 && result.SamplingRate == 0)
                    {
                        isParsed = false;
                    }
                }

            }
            if (!isParsed)
            {
                // The second probe runs FFmpeg through ConvertEncoder and fills a fresh MediaFile.
                // Its exceptions are swallowed, so result may be only partly filled.
                try
                {
                    Converter.ConvertEncoder encoder = new Converter.ConvertEncoder();
                    encoder.FFmpegPath = new calriVio.Utilities.Converts.FFMPEGTool()._ffmpegPath;
                    result = new MediaFile(mediapath);
                    encoder.GetMediaInfo(result);

                }
                catch
                {
                }
                // A DAR or SAR from the first probe overrides whatever the second probe found.
                if (!String.IsNullOrEmpty(DAR) && DAR != result.DAR)
                {
                    result.DAR = DAR;
                }
                if (!String.IsNullOrEmpty(SAR) && SAR != result.SAR)
                {
                    result.SAR = SAR;
                }
                if (String.IsNullOrEmpty(result.DAR))
                {
                    // When no aspect ratio is known, one is derived from the pixel size. For
                    // example, 1920x1080 gives round(1.777..., 2), which produces "1.78:1".
                    result.DAR = string.Format("{0}:{1}", Math.Round(((double)result.Width / (double)result.Height), 2), "1");
                }
                if (String.IsNullOrEmpty(result.SAR))
                {
                    result.SAR = string.Format("{0}:{1}", Math.Round(((double)result.Width / (double)result.Height), 2), "1");
                }
                // If the second probe cannot tell the type, the first probe's type is kept,
                // provided it was known.
                if (result.MediaType == MediaTypeEnum.Unknown && mType != result.MediaType)
                {
                    result.MediaType = mType;
                }
                // As a last resort, the raw probe text is searched. "video" is checked first, so
                // text mentioning both becomes Video, and text mentioning neither defaults to
                // Audio.
                if (result.MediaType == MediaTypeEnum.Unknown)
                {
                    if (result.RawInfo.ToLower().Contains("video"))
                    {
                        result.MediaType = MediaTypeEnum.Video;
                    }
                    else if (result.RawInfo.ToLower().Contains("audio"))
                    {
                        result.MediaType = MediaTypeEnum.Audio;
                    }
                    else
                    {
                        result.MediaType = MediaTypeEnum.Audio;
                    }
                }
            }
            return result;

        }

        //设备规格
        DeviceEntity DeviceMediaDisc = new DeviceEntity(IPodFamily.iPhone_7);
    }
}

/*
 * Builds the ffmpeg argument string for one conversion job. CreateParams picks a private builder
 * from three inputs: whether the job is a ringtone, the target format and the quality. Each
 * builder fills a fixed flag template from the shared static rate fields. A ringtone's clip length
 * also decides its bitrate. The returned string holds only encoder options. The caller adds the
 * quoted input and output paths.
 */
using System;
using calriVio.Core.iPhoneData.Converter.MediaEntity;

namespace calriVio.Core.iPhoneData.Converter.FFMPEGEncoderAsync
{
    public class MediaEncoding
    {
        /// <summary>
        /// Rates are ffmpeg strings, where a "k" suffix means kilobits per second. These are public
        /// writable statics, so assigning one changes the arguments that every later call builds.
        /// </summary>
        public static string Video500Bitrate = "500k";
        public static string Video700Bitrate = "700k";
        public static string Video900Bitrate = "900k";
        public static string Video1000Bitrate = "1000k";
        public static string Video1300Bitrate = "1300k";
        public static string Video1500Bitrate = "1500k";
        public static string Video1600Bitrate = "1600k";
        public static string Video1800Bitrate = "1800k";
        public static string Video2100Bitrate = "2100k";
        public static string Video2500Bitrate = "2500k";

        public static string LLQAudioBitrate = "96k";
        public static string LQAudioBitrate = "128k";
        public static string HQAudioBitrate = "256k";

        public static string LQAudioSamplingFrequency = "44100";
        public static string HQAudioSamplingFrequency = "48000";
        /// <summary>
        /// bitrate and size reach only the video and GIF builders, and startSec and length reach
        /// only the ringtone builders. For example, (…, H264, isRingtone false) ignores startSec
        /// and returns the libx264 template filled with bitrate and size.
        /// </summary>
        public static string CreateParams(string bitrate, string size, double startSec, double length, QualityTypeEnum qualitytype, MediaFormatEnum convertmediatype, bool isRingtone = false)
        {
            string parameters = "";
            if (!isRingtone)
            {
                switch (convertmediatype)
                {
                    case MediaFormatEnum.H264:

                        if (qualitytype == QualityTypeEnum.LowQuality)
                            parameters = H264LowQuality(bitrate, size);
                        else
                            parameters = H264HighQuality(bitrate, size);

                        break;

                    case MediaFormatEnum.MPEG4:

                        if (qualitytype == QualityTypeEnum.LowQuality)
                            parameters = MPEG4LowQuality(bitrate, size);
                        else
                            parameters = MPEG4HighQuality(bitrate, size);
                        break;

                    case MediaFormatEnum.MP:

                        if (qualitytype == QualityTypeEnum.LowQuality)
                            parameters = MPLowQuality();
                        else
                            parameters = MPHighQuality();

                        break;
                    case MediaFormatEnum.AAC:

                        if (qualitytype == QualityTypeEnum.LowQuality)
                            parameters = AACLowQuality();
                        else
                            parameters = AACHighQuality();

                        break;
                    case MediaFormatEnum.GIF:
                        parameters = GIFQuality(size);
                        break;
                    // Any other format, such as noMediaConvert or noAudiaConvert, yields an empty
                    // string. The converter then passes only the input and output paths.
                    default:
                        parameters = "";
                        break;
                }
            }
            else
            {
                // Clips of 40 seconds or more follow the quality setting. Shorter clips always
                // take the 96k template. For example, length 25 selects RingtoneLLowQuality
                // whatever the quality is, and length 40 with HighQuality selects 256k.
                if (length >= 40)
                {
                    if (qualitytype == QualityTypeEnum.LowQuality)
                    {
                        parameters = RingtoneLowQuality(startSec, length);
                    }
                    else
                    {
                        parameters = RingtoneHighQuality(startSec, length);
                    }
                }
                else
                {
                    parameters = RingtoneLLowQuality(startSec, length);
                }
            }

            return parameters;
        }

        private static string H264LowQuality(string bitrate, string size)
        {
            // -y lets ffmpeg overwrite an existing target. -r 30000/1001 fixes the output at about
            // 29.97 frames per second. Low quality forces 128k audio at 44100 Hz.
            return String.Format("-y -vcodec libx264 -r 30000/1001 -q 5 -b:v {0} -ab {1} -ar {2} -s {3} -acodec aac ", bitrate, LQAudioBitrate, LQAudioSamplingFrequency, size);
        }

        private static string H264HighQuality(string bitrate, string size)
        {
            // The only video difference from the low variant is the lower -q value, which asks for
            // finer quantisation. Audio stays at 128k, and with no -ar the sample rate is not
            // forced.
            return String.Format("-y -vcodec libx264 -r 30000/1001 -q 3 -b:v {0} -ab {1} -s {2} -acodec aac ", bitrate, LQAudioBitrate, size);
        }

        private static string MPEG4LowQuality(string bitrate, string size)
        {
            // The mpeg4 templates name no audio codec, so ffmpeg chooses one for the target's
            // container.
            return String.Format("-y -vcodec mpeg4 -r 30000/1001 -q 4 -b:v {0} -ab {1} -ar {2} -s {3} -strict -2 ", bitrate, LQAudioBitrate, LQAudioSamplingFrequency, size);
        }
        private static string MPEG4HighQuality(string bitrate, string size)
        {
            return String.Format("-y -vcodec mpeg4 -r 30000/1001 -q 2 -b:v {0} -ab {1} -s {2} -strict -2 ", bitrate, LQAudioBitrate, size);
        }

        private static string MPLowQuality()
        {
            // -vn drops any video stream, so video input yields an audio-only MP3. High quality
            // raises the bitrate to 256k and leaves the sample rate unforced.
            return String.Format("-y -vn -ab {0} -ar {1} -acodec libmp3lame ", LQAudioBitrate, LQAudioSamplingFrequency);
        }

        private static string MPHighQuality()
        {
            return String.Format("-y -vn -ab {0} -acodec libmp3lame ", HQAudioBitrate);
        }

        private static string AACLowQuality()
        {
            // The AAC templates name no audio codec, so the encoder follows the target file's
            // extension.
            return String.Format("-y -vn -ab {0} -ar {1} ", LQAudioBitrate, LQAudioSamplingFrequency);
        }

        private static string AACHighQuality()
        {
            return String.Format("-y -vn -ab {0} ", HQAudioBitrate);
        }

        private static string RingtoneLowQuality(double startSec, double length)
        {
            // -ss and -t take the values as formatted doubles. For example, startSec 30 and length
            // 40 give "-ss 30 -t 40", a 40-second cut that starts at 0:30.
            return String.Format("-y -vn -ab {0} -ar {1} -ss {2} -t {3} -acodec aac ",
                LQAudioBitrate,
                LQAudioSamplingFrequency,
                startSec,
                length);
        }

        private static string RingtoneHighQuality(double startSec, double length)
        {
            return String.Format("-y -vn -ab {0} -ss {1} -t {2} -acodec aac ",
                HQAudioBitrate,
                startSec,
                length);
        }

        private static string RingtoneLLowQuality(double startSec, double length)
        {
            return String.Format("-y -vn -ab {0} -ar {1} -ss {2} -t {3} -acodec aac ",
                        LLQAudioBitrate,
                        LQAudioSamplingFrequency,
                        startSec,
                        length);
        }

        private static string GIFQuality(string size)
        {
            // Unlike the other templates, this one carries no -y and no audio flags. It sets only
            // the frame size and the gif container.
            return String.Format("-s {0} -f gif ", size);
        }
    }
}

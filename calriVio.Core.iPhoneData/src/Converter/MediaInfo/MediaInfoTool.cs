/*
 * Wraps MediaInfoHelper to read a media file's stream properties into a MediaFile for conversion
 * decisions. A single shared instance holds one helper and an init flag. OpenMediaInfo loads the
 * helper, and GetMediaInfo or GetDownLoadMediaInfo call it lazily the first time before opening
 * the path and querying fields by stream kind and name. Empty query results are mostly treated as
 * 0 or empty, while non-numeric results in most numeric fields throw out of the method.
 * CloseMediaInfo releases the helper and resets the flag, so the next query reopens it.
 */
using System;
using System.Linq;
using calriVio.Core.iPhoneData.Converter.MediaEntity;
using calriVio.Utilities.Helper;
using System.Diagnostics;
using System.Globalization;

namespace calriVio.Core.iPhoneData.Converter.MediaInfo
{
    public class MediaInfoTool : IDisposable
    {
        static MediaInfoTool()
        {
        }

        private MediaInfoTool()
        {

        }
        /// <summary>
        /// Created lazily on the first getInstence call with no locking, and every caller shares
        /// the same helper and flag.
        /// </summary>
        private static MediaInfoTool _instence = null;
        public static MediaInfoTool getInstence()
        {
            if (_instence == null)
            {
                _instence = new MediaInfoTool();
                return _instence;
            }
            return _instence;
        }

        

        /// <summary>
        /// Holds the open helper. It is null before OpenMediaInfo succeeds and after
        /// CloseMediaInfo.
        /// </summary>
        MediaInfoHelper MediaType;
        /// <summary>
        /// True only between a successful OpenMediaInfo and the next CloseMediaInfo. Both query
        /// methods check it before touching MediaType.
        /// </summary>
        bool IsInitSuccesss = false;

        public void OpenMediaInfo()
        {
            MediaType = new MediaInfoHelper();
            String Version = MediaType.Option("Info_Version", "");
            // An empty version string is the only failure test. The helper is discarded and the
            // flag stays false, so the next query tries again.
            if (Version.Length == 0)
            {
                MediaType = null;
                IsInitSuccesss = false;
                return;
            }
            // The return values of these two option queries are discarded.
            MediaType.Option("Info_Parameters");
            MediaType.Option("Info_Codecs");
            IsInitSuccesss = true;
        }

        public void CloseMediaInfo()
        {
            if (MediaType != null)
            {
                // The flag is cleared before Close, so a later query reopens the helper instead of
                // using a closed one.
                IsInitSuccesss = false;
                MediaType.Close();
                MediaType = null;
            }
        }

        public MediaFile GetMediaInfo(String mediaPath)
        {
            MediaFile NewMedia = new MediaFile(mediaPath);
            // Open failures, including exceptions, are only traced. The caller still gets a
            // MediaFile holding just the path, with InfoGathered not set.
            if (!IsInitSuccesss)
            {
                Trace.TraceInformation("OpenMediaInfo start");
                try
                {
                    OpenMediaInfo();
                }
                catch (Exception e)
                {
                    Trace.TraceInformation(string.Format("OpenMediaInfo exception {0}",e.Message));
                }
                Trace.TraceInformation(string.Format("OpenMediaInfo end, IsInitSuccesss is {0}",IsInitSuccesss?"True":"False" ));
            }
            if (IsInitSuccesss)
            {
                MediaType.Open(mediaPath);
                String str;
                NewMedia.RawInfo = "";
                // The kind decides MediaType: audio files are Audio, image files count as Video,
                // and anything else is Unknown.
                if (MediaType.MediaKind == MediaTypes.AudioFile)
                {
                    NewMedia.MediaType = MediaTypeEnum.Audio;
                }
                else if (MediaType.MediaKind == MediaTypes.VideoFile)
                {
                    int frameocunt = 0;
                    // A video container counts as Video only with more than one frame. A
                    // FrameCount of 0 or 1, or one that does not parse, makes it Audio; for
                    // example, FrameCount "1" gives Audio.
                    if (int.TryParse(MediaType.Get(StreamKind.Video, 0, "FrameCount"), out frameocunt))
                    {
                        if (frameocunt > 1)
                        {
                            NewMedia.MediaType = MediaTypeEnum.Video;

                        }
                        else
                        {
                            NewMedia.MediaType = MediaTypeEnum.Audio;
                        }
                    }
                    else
                    {
                        NewMedia.MediaType = MediaTypeEnum.Audio;
                    }
                }
                else if (MediaType.MediaKind == MediaTypes.ImageFile)
                {
                    NewMedia.MediaType = MediaTypeEnum.Video;
                }
                else
                {
                    NewMedia.MediaType = MediaTypeEnum.Unknown;
                }

                str = MediaType.Get(StreamKind.General, 0, "Duration");

                if (!String.IsNullOrEmpty(str))
                {
                    try
                    {
                        // A value with a decimal point is parsed as double, so "1234.5" gives
                        // 1234.5 ms; otherwise it is parsed as long. A parse failure is traced and
                        // Duration keeps its default.
                        if (str.Contains("."))
                        {
                            NewMedia.Duration = TimeSpan.FromMilliseconds(Convert.ToDouble(str, CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            NewMedia.Duration = TimeSpan.FromMilliseconds(Convert.ToInt64(str));
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.TraceError("Convert Milliseconds Exception:"+e.Message);
                    }
                    
                }
                else
                {
                    NewMedia.Duration = TimeSpan.FromMilliseconds(0);
                }

                str = MediaType.Get(StreamKind.Video, 0, "BitRate");
                // Unlike VideoBitRate below, this stores the video stream rate divided by 1024
                // with integer division; for example, "2048000" gives 2000.
                NewMedia.BitRate = (Convert.ToInt64(String.IsNullOrEmpty(str) ? "0" : str)) / 1024;

                NewMedia.RawAudioFormat = "";
                str = MediaType.Get(StreamKind.Audio, 0, "Format");
                // Lowercased before matching, so values such as "MPEG Audio" and "AAC" both match
                // below.
                str = str.ToLower();
                if (!String.IsNullOrEmpty(str))
                {
                    // Any value containing "mp" is taken as MP, and this test runs before the AAC
                    // test.
                    if (str.Contains("mp"))
                    {
                        NewMedia.AudioFormat = MediaFormatEnum.MP;
                    }
                    else if (str.Contains("acc") || str.Contains("aac"))
                    {
                        NewMedia.AudioFormat = MediaFormatEnum.AAC;
                    }
                    else
                    {
                        NewMedia.AudioFormat = MediaFormatEnum.Unknown;
                    }
                }
                else
                {
                    // An empty audio Format keeps the kind chosen above and sets AudioFormat to
                    // Unknown.
                    NewMedia.AudioFormat = MediaFormatEnum.Unknown;
                }


                NewMedia.RawVideoFormat = "";
                str = MediaType.Get(StreamKind.Video, 0, "Format");
                if (!String.IsNullOrEmpty(str))
                {
                    // Lowercased before matching, so names such as "AVC", "H.264" and
                    // "MPEG-4 Visual" are recognized as well.
                    str = str.ToLower();
                    if (str.Contains("h264") || str.Contains("h.264") || str.Contains("avc"))
                    {
                        NewMedia.VideoFormat = MediaFormatEnum.H264;
                    }
                    else if (str.Contains("mpeg4") || str.Contains("mpeg-4"))
                    {
                        NewMedia.VideoFormat = MediaFormatEnum.MPEG4;
                    }
                    else
                    {
                        NewMedia.VideoFormat = MediaFormatEnum.Unknown;
                    }
                }
                else
                {
                    NewMedia.VideoFormat = MediaFormatEnum.Unknown;
                }


                str = MediaType.Get(StreamKind.Video, 0, "Width");
                // Missing values become 0, and a non-numeric value throws FormatException out of
                // GetMediaInfo.
                NewMedia.Width = Convert.ToInt32(String.IsNullOrEmpty(str) ? "0" : str);

                str = MediaType.Get(StreamKind.Video, 0, "Height");
                NewMedia.Height = Convert.ToInt32(String.IsNullOrEmpty(str) ? "0" : str);

                str = MediaType.Get(StreamKind.Video, 0, "FrameRate");
                NewMedia.FrameRate = ((Convert.ToDouble(String.IsNullOrEmpty(str) ? "0" : str, CultureInfo.InvariantCulture)));

                str = MediaType.Get(StreamKind.Video, 0, "FrameCount");
                NewMedia.TotalFrames = (Convert.ToInt64(String.IsNullOrEmpty(str) ? "0" : str));

                str = MediaType.Get(StreamKind.Audio, 0, "BitRate");
                // Both rates are stored as returned, without the /1024 scaling applied to BitRate.
                NewMedia.AudioBitRate = (Convert.ToDouble(String.IsNullOrEmpty(str) ? "0" : str));

                str = MediaType.Get(StreamKind.Video, 0, "BitRate");
                NewMedia.VideoBitRate = (Convert.ToDouble(String.IsNullOrEmpty(str) ? "0" : str));

                str = MediaType.Get(StreamKind.Audio, 0, "SamplingRate");
                // The pattern can match an empty string, so any non-null input yields at least one
                // match. The loop uses a non-empty digit run only as a sign that a number is
                // present.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(\d)*", System.Text.RegularExpressions.RegexOptions.Compiled);
                var collections = regex.Matches(str);
                if (collections != null && collections.Count != 0)
                {
                    foreach (var item in collections)
                    {
                        if (!String.IsNullOrEmpty(((System.Text.RegularExpressions.Match)item).Value))
                        {
                            try
                            {
                                // Parses the first non-empty digit run, so "48000" and
                                // "48000 / 24000" both give 48000; empty input leaves
                                // SamplingRate unset.
                                NewMedia.SamplingRate = (Convert.ToInt64(((System.Text.RegularExpressions.Match)item).Value));
                                break;
                            }
                            catch
                            { 
                            }
                        }
                    }
                }
                else
                {
                    NewMedia.SamplingRate = 44100;
                }



                str = MediaType.Get(StreamKind.Video, 0, "PixelAspectRatio");
                if (!String.IsNullOrEmpty(str))
                {
                    // Appends ":1" to form a ratio; for example, "1.778" becomes "1.778:1".
                    NewMedia.SAR = str + ":" + 1;
                }
                else
                {
                    NewMedia.SAR = "";
                }

                str = MediaType.Get(StreamKind.Video, 0, "DisplayAspectRatio");
                if (!String.IsNullOrEmpty(str))
                {
                    NewMedia.DAR = str + ":" + 1;
                }
                else
                {
                    NewMedia.DAR = "";
                }

                // Overrides the DAR set just above only when the image stream reports one; an
                // empty result keeps the video stream's DAR.
                str = MediaType.Get(StreamKind.Image, 0, "DisplayAspectRatio");
                if (!String.IsNullOrEmpty(str))
                {
                    NewMedia.DAR = str + ":" + 1;
                }

                // Defaults the conversion window to the whole file, from 0 to the full duration in
                // seconds. InfoGathered marks that the fields above were filled.
                NewMedia.ConvertStart = 0;
                NewMedia.ConvertLength = NewMedia.Duration.TotalSeconds;
                NewMedia.InfoGathered = true;
            }
            return NewMedia;
        }

        /// <summary>
        /// A lighter read for downloaded files that takes only duration, file size and resolution.
        /// It uses the same lazy open and the same silent failure path as GetMediaInfo.
        /// </summary>
        public MediaFile GetDownLoadMediaInfo(String mediaPath)
        {
            MediaFile NewDownMedia = new MediaFile(mediaPath);
            if (!IsInitSuccesss)
            {
                try
                {
                    OpenMediaInfo();
                }
                catch (Exception e)
                {
                    Trace.TraceInformation(string.Format("OpenMediaInfo exception {0}", e.Message));
                }
            }
            if (IsInitSuccesss)
            {
                MediaType.Open(mediaPath);

                string Duration = MediaType.Get(StreamKind.General, 0, "Duration");
                // The char overload of Contains comes from System.Linq.
                if (Duration.Contains('.'))
                {
                    // Drops the fractional part before parsing, so "1234.56" gives 1234 ms,
                    // whereas GetMediaInfo parses such a value as double.
                    NewDownMedia.Duration = TimeSpan.FromMilliseconds(Convert.ToInt64(String.IsNullOrEmpty(Duration) ? "0" : Duration.Substring(0, Duration.IndexOf('.'))));
                }
                else
                {
                    NewDownMedia.Duration = TimeSpan.FromMilliseconds(Convert.ToInt64(String.IsNullOrEmpty(Duration) ? "0" : Duration));
                }
                NewDownMedia.ConvertLength = NewDownMedia.Duration.TotalSeconds;

                string FileLength = MediaType.Get(StreamKind.General, 0, "FileSize");
                // FileSize is parsed as long. Empty gives 0, and a non-numeric value throws.
                NewDownMedia.FileLength = (string.IsNullOrEmpty(FileLength)) ? 0 : long.Parse(FileLength);

                string VideoResolution_Width = MediaType.Get(StreamKind.Video, 0, "Width");
                string VideoResolution_Height = MediaType.Get(StreamKind.Video, 0, "Height");
                if (!string.IsNullOrEmpty(VideoResolution_Width) && !string.IsNullOrEmpty(VideoResolution_Height))
                {
                    // Set only when both sizes are present, for example "1280 X 720"; otherwise
                    // VideoResolution keeps its default.
                    NewDownMedia.VideoResolution = VideoResolution_Width + " X " + VideoResolution_Height;
                }

                NewDownMedia.InfoGathered = true;
            }

            return NewDownMedia;

        }


        /// <summary>
        /// Only requests a garbage collection and does not call CloseMediaInfo, so the helper stays
        /// open until that is called.
        /// </summary>
        public void Dispose()
        {
            System.GC.Collect();
        }
    }
}

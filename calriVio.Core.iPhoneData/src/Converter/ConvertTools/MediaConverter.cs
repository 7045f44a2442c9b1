/*
 * Decides whether media files fit a connected device's playback limits and converts the ones that
 * don't through an asynchronous encoder into a cache folder, one file at a time. Callers get the
 * shared instance, call ReInit and LoadDeviceSupportEntity, queue files with CreateConvertInfo,
 * then call ConvertMedia. ConvertMedia starts only the first queued item; each encoder finish
 * callback dequeues and starts the next one, until the queue is empty or cancel is set. The queue,
 * running counters, cancel flag and artwork map are instance state shared by these calls and the
 * encoder callbacks. After the last item, the success, failure and cancel counts are raised
 * through AllEncodeFinishedEvent.
 */
using calriVio.Core.iPhoneData.CommonEnum;
using calriVio.Core.iPhoneData.Converter.DeviceConfig;
using calriVio.Core.iPhoneData.Converter.FFMPEGEncoderAsync;
using calriVio.Core.iPhoneData.Converter.MediaEntity;
using calriVio.Core.iPhoneData.Converter.MediaInfo;
using calriVio.Utilities.PTApplication;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Diagnostics;
using calriVio.Utilities.Converts;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.FileOperation;

namespace calriVio.Core.iPhoneData.Converter.ConvertTools
{
    /// <summary>
    /// Single shared instance, obtained only through getInstence because the constructor is
    /// private.
    /// </summary>
    public class MediaConverter
    {
        #region event
        public delegate void EncodeProgressHandler(string FileName, double SingleProgressValue);
        public delegate void EncodeProgressMessageHandler(string fileName);
        /// <summary>
        /// Raised once per encoded item. Success is the encoder's own flag, while the converter's
        /// counters judge success by whether the output file exists.
        /// </summary>
        public delegate void EncodeFinishedHandler(bool Success, string EncodedMediaPath, string ThumbnailPath, string EncodingLog, MediaTypeEnum mediaType, Guid id);
        public delegate void EncodePopupHandler(string messID, ErrorLevelEnum errLevel, params object[] parms);
        public delegate void EncodeTotalProgressHandler(int currCount, int totalCount);
        /// <summary>
        /// Raised once when the batch ends, with a message id followed by the success, failure and
        /// cancel counts as parms.
        /// </summary>
        public delegate void AllEncodeFinishedHandler(string messID, params object[] parms);
        #endregion

        #region event define
        public event EncodeProgressHandler EncodeProgressEvent;
        public event EncodeFinishedHandler EncodeFinishedEvent;
        public event EncodePopupHandler EncodePopupEvent;
        public event EncodeTotalProgressHandler EncodeTotalProgressEvent;
        public event AllEncodeFinishedHandler AllEncodeFinishedEvent;
        public event EncodeProgressMessageHandler EncodeProgressMessageEvent;
        #endregion

        #region private field
        /// <summary>
        /// Backing field of the lazily created shared instance.
        /// </summary>
        private static MediaConverter _instence;
        /// <summary>
        /// Device and its limits, both set only by LoadDeviceSupportEntity; every size, bitrate and
        /// support check reads DeviceMediaDisc.
        /// </summary>
        private IPod ipod;
        private DeviceEntity DeviceMediaDisc;
        /// <summary>
        /// Encoder shared by all conversions and created only in ReInit, so ReInit must run before
        /// ConvertMedia, which uses it without a null check.
        /// </summary>
        private ConvertEncoder ConvEnc;
        /// <summary>
        /// Built from the caller's settings on the first ConvertMedia after ReInit and reused
        /// afterwards. ReInit clears it, so each batch applies its own settings dictionary.
        /// </summary>
        private ConfigPlist config;
        /// <summary>
        /// Rebuilt on every ConvertMedia that starts with a ringtone. GetRingtoneTotalDateTime
        /// reads it, so it must be assigned before that call.
        /// </summary>
        private RingtoneConfigPlist ringtoneConfig;
        /// <summary>
        /// Cache folder for encoded output. CreateConvertCacheFolder fills it in and makes sure it
        /// ends in the ConvertCache folder.
        /// </summary>
        public string ConvertTempPath;
        /// <summary>
        /// Number of items in the batch, including the first one that ConvertMedia dequeued; used
        /// to derive CancelCount at the end.
        /// </summary>
        private int TotalItemCount;
        private int CurrentItemCount;
        /// <summary>
        /// Sum of queued durations in whole seconds, and the running total of seconds handed to the
        /// encoder so far.
        /// </summary>
        private long TotalDatetime;
        private long CurrCompleteDatetime;
        /// <summary>
        /// Outcome counters for the current batch, cleared by ReInit and raised when the batch
        /// ends.
        /// </summary>
        private int SuccessCount;
        private int FaildCount;
        private int CancelCount;
        #endregion

        #region public field
        /// <summary>
        /// Pending items in encode order. CreateConvertInfo appends, ConvertMedia and the finish
        /// handler take from the front, and the duration totals rotate the queue in place.
        /// </summary>
        public Queue<MediaFile> ConvertDescrQueue = new Queue<MediaFile>();
        public AutoResetEvent _EventSemaphore = new AutoResetEvent(false);
        /// <summary>
        /// Media category. In GetConvertMediaExt, the iTunes U category makes AAC audio get an .mp3
        /// extension.
        /// </summary>
        public Nodes _nodes = Nodes.Category_AllMedia;
        /// <summary>
        /// Maps each encoded file path to its thumbnail path; filled by WriteArtworkToFile.
        /// </summary>
        public Dictionary<string, string> ConvertArtwork = new Dictionary<string, string>();
        public object[] completeParms = null;
        //is change default cache path
        public Nullable<bool> IsChangeCachePath = null;
        /// <summary>
        /// Set by ConverterCancel and cleared by ReInit. It is checked before each item starts, on
        /// every progress tick and before the next item is chained.
        /// </summary>
        private bool ConvertCancel = false;
        /// <summary>
        /// Reflects the type of the first item dequeued by the latest ConvertMedia.
        /// </summary>
        public bool IsRingtone = false;                             //is ringtone convert
        #endregion        

        #region constructor
        /// <summary>
        /// Private, so instances come only from getInstence.
        /// </summary>
        private MediaConverter()
        {
        }
        #endregion

        #region public method
        /// <summary>
        /// Get the <seealso cref="MediaConverter"/> Directly
        /// </summary>
        public static MediaConverter getInstence()
        {
            // Creates the instance on the first call and returns the same object on every later
            // call.
            if (_instence != null)
            {
                return _instence;
            }
            else
            {
                _instence = new MediaConverter();
                return _instence;
            }
        }
        /// <summary>
        /// Re initialize MediaConvert class
        /// </summary>
        public void ReInit()
        {
            // Empties any leftover queue and resets all counters and flags so a new batch starts
            // from zero. An existing encoder is kept rather than replaced.
            if (ConvertDescrQueue.Length > 0)
            {
                ConvertDescrQueue.InitQueue();
            }
            // The encoder is created once, so its event subscriptions carry across batches.
            // ConvertMedia removes and re-adds its handlers to keep exactly one of each.
            if (ConvEnc == null)
            {
                ConvEnc = new ConvertEncoder();
            }
            TotalItemCount = 0;
            CurrentItemCount = 0;
            TotalDatetime = 0;
            CurrCompleteDatetime = 0;
            SuccessCount = 0;
            FaildCount = 0;
            CancelCount = 0;
            IsChangeCachePath = null;
            ConvertCancel = false;
            IsRingtone = false;
            config = null;
        }
        /// <summary>
        /// Clean the converted thumbnail folder
        /// </summary>
        public void CleanConvertThumbnail()
        {
            try
            {
                // The temp path may be unset if no conversion has run yet, so the cache folder is
                // resolved first to know where the thumbnails live.
                if (string.IsNullOrEmpty(ConvertTempPath))
                {
                    CreateConvertCacheFolder();
                }

                string fullPath = Path.Combine(ConvertTempPath, "Thumbnail Folder");
                if (Directory.Exists(fullPath))
                {
                    // The recursive delete removes the thumbnail folder with all its contents. Any
                    // failure is traced and swallowed, so callers never see an exception.
                    Directory.Delete(fullPath, true);
                }
            }
            catch (Exception exc)
            {
                Trace.TraceError("Delete thumbnail folder exception:" + exc.Message);
            }
        }
        /// <summary>
        /// Convert media     
        /// </summary>
        /// <param name="setDict">device media object setted by uses</param>
        /// <remarks>
        /// you should use ConvertMedia after CreateConvertInfo,
        /// </remarks>
        public void ConvertMedia(Dictionary<string, object> setDict)
        {
            // Each handler is removed before it is added, which keeps exactly one subscription
            // however often ConvertMedia is called, because removing an unsubscribed delegate does
            // nothing. The finish handler also detaches them once the queue is empty.
            Trace.TraceInformation("ConvertMedia method enter");
            //remove the event handlers
            ConvEnc.OnEncodeProgress -= new EncodeProgressEventHandler(ConvEnc_OnEncodeProgress);
            ConvEnc.OnEncodeFinished -= new EncodeFinishedEventHandler(ConvEnc_OnEncodeFinished);
            //register the event Handlers
            ConvEnc.OnEncodeProgress += new EncodeProgressEventHandler(ConvEnc_OnEncodeProgress);
            ConvEnc.OnEncodeFinished += new EncodeFinishedEventHandler(ConvEnc_OnEncodeFinished);

            MediaFile mediaFile = null;
           
            // Only the first item is dequeued and started here; the rest are started one by one
            // from ConvEnc_OnEncodeFinished. An empty queue makes this call do nothing.
            if (ConvertDescrQueue.Length > 0)
            {
                mediaFile = ConvertDescrQueue.DeQueue();

                // The first item's type decides the path for the whole batch: totals and clip
                // settings for the remaining items follow either the normal rules or the ringtone
                // rules.
                if (mediaFile.MediaType == MediaTypeEnum.Ringtone)
                {
                    IsRingtone = true;
                }
                else
                {
                    IsRingtone = false;
                }

                if (config == null)
                {
                    config = new ConfigPlist(ipod, setDict);
                }

                if (!(IsRingtone))
                {
                    // Totals are taken after the first item was dequeued, so the duration sum
                    // covers only the items still waiting, and TotalItemCount adds the first one.
                    TotalDatetime = GetTotalDateTime();
                    TotalItemCount = ConvertDescrQueue.Length + 1;
                    if (EncodeProgressEvent != null)
                    {
                        this.EncodeProgressEvent(Path.GetFileName(mediaFile.Path), 0);
                    }

                    ConverterSingleMedia(mediaFile, config);
                }
                else
                {
                    // Ringtone settings are rebuilt from the new dictionary on each call, unlike
                    // config.
                    ringtoneConfig = new RingtoneConfigPlist(setDict);
                    //modify media file info
                    SetRingtoneConfig(mediaFile, ringtoneConfig);
                    TotalItemCount = ConvertDescrQueue.Length + 1;
                    // The first item is put back so the clip rules also apply to it, then the
                    // queue is rotated to bring it to the front again.
                    ConvertDescrQueue.EnQueue(mediaFile);
                    TotalDatetime = GetRingtoneTotalDateTime();
                    for (int i = 0; i < ConvertDescrQueue.Length - 1; i++)
                    {
                        ConvertDescrQueue.EnQueue(ConvertDescrQueue.DeQueue());
                    }
                    mediaFile = ConvertDescrQueue.DeQueue();

                    if (EncodeProgressEvent != null)
                    {
                        string fileName = CorrectStringTool.TryGetFolderName(mediaFile.Path);
                        this.EncodeProgressEvent(fileName, 0);
                    }

                    // Ringtone items never read the config argument, so null is passed.
                    ConverterSingleMedia(mediaFile, null);
                }
            }
            Trace.TraceInformation("ConvertMedia method out");
        }

        /// <summary>
        /// Copies the user's start second to the item when it is positive, and sets a fixed clip
        /// length of 25 or 40 seconds for those two sizes. SecRest and any other size leave
        /// ConvertLength unchanged; a null item or null settings leave the item untouched.
        /// </summary>
        private void SetRingtoneConfig(MediaFile mediaFile, RingtoneConfigPlist configPlist)
        {
            if (mediaFile == null || configPlist == null)
            {
                return;
            }

            if (configPlist.StartSecond > 0)
            {
                mediaFile.ConvertStart = configPlist.StartSecond;
            }

            switch (configPlist.ConvertSize)
            {
                case RingtoneSizeEnum.Sec25:
                    mediaFile.ConvertLength = 25.00;
                    break;
                case RingtoneSizeEnum.Sec40:
                    mediaFile.ConvertLength = 40.00;
                    break;
                case RingtoneSizeEnum.SecRest:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Load device supported entity
        /// </summary>
        /// <param name="pod">devcie media object</param>
        public void LoadDeviceSupportEntity(IPod pod)
        {
            // Must run before CheckDeviceConvert, CreateConvertParms and CalculateMediaSize, which
            // all read the device limits taken here.
            this.ipod = pod;
            this.DeviceMediaDisc = this.ipod.DeviceInfo.iDeviceEntity;
        }
        /// <summary>
        /// Check media whether need to convert with the device
        /// </summary>
        /// <param name="mediapath">specified media file path</param>
        /// <returns>-2:get mediainfo exception,-1:don't need to convert,0:need to convert</returns>
        public int CheckDeviceConvert(string mediapath, bool ConvertVideo, bool ConvertAudio, bool SupportVideo, bool SupportAudio)
        {
            int result = 0;
            bool NeedConvert = false;
            // The result is -2 when no device limits are loaded or when the media cannot be
            // probed.
            if (DeviceMediaDisc != null)
            {
                MediaFile mediaFile = null;
                try
                {
                    mediaFile = GetMediaInfo(mediapath);
                }
                catch (Exception exc)
                {
                    mediaFile = null;
                    Trace.TraceInformation(string.Format("GetMediaInfo exception is {0}", exc.Message));
                }

                if (mediaFile != null)
                {
                    if (mediaFile.MediaType == MediaTypeEnum.Video)
                    {
                        // H.264 and MPEG-4 video need conversion when the codec is unsupported,
                        // the video bitrate is unknown (zero), the frame exceeds the device's
                        // maximum width or height, or the bitrate exceeds that codec's maximum.
                        // For example, a 1920x1080 frame against a 1280x720 limit gives 0.
                        if (mediaFile.VideoFormat == MediaFormatEnum.H264)
                        {
                            if (!DeviceMediaDisc.IsSupportH264 || mediaFile.VideoBitRate == 0)
                            {
                                NeedConvert = true;
                            }
                            else if (DeviceMediaDisc.VideoMaxWidth < mediaFile.Width || DeviceMediaDisc.VideoMaxHeight < mediaFile.Height)
                            {
                                NeedConvert = true;
                            }
                            else if (DeviceMediaDisc.H264VideoMaxBitrate < mediaFile.VideoBitRate)
                            {
                                NeedConvert = true;
                            }
                        }
                        else if (mediaFile.VideoFormat == MediaFormatEnum.MPEG4)
                        {
                            if (!DeviceMediaDisc.IsSupportMPEG4 || mediaFile.VideoBitRate == 0)
                            {
                                NeedConvert = true;
                            }
                            else if (DeviceMediaDisc.VideoMaxWidth < mediaFile.Width || DeviceMediaDisc.VideoMaxHeight < mediaFile.Height)
                            {
                                NeedConvert = true;
                            }
                            else if (DeviceMediaDisc.MPEG4VideoMaxBitrate < mediaFile.VideoBitRate)
                            {
                                NeedConvert = true;
                            }
                        }
                        else
                        {
                            // Other video codecs are checked only for a zero bitrate and for frame
                            // size, so a frame within the limits returns -1.
                            if (mediaFile.VideoBitRate == 0)
                            {
                                NeedConvert = true;
                            }
                            else if (DeviceMediaDisc.VideoMaxWidth < mediaFile.Width || DeviceMediaDisc.VideoMaxHeight < mediaFile.Height)
                            {
                                NeedConvert = true;
                            }
                            else
                            {
                                NeedConvert = false;
                            }
                        }
                    }
                    else if (mediaFile.MediaType == MediaTypeEnum.Audio)
                    {
                        // MP3 and AAC audio need conversion when the format is unsupported or the
                        // bitrate is above the device maximum. Any other audio format, and any
                        // type that is neither audio nor video, returns -1.
                        if (mediaFile.AudioFormat == MediaFormatEnum.MP)
                        {
                            if (!DeviceMediaDisc.IsSupportMP3)
                            {
                                NeedConvert = true;
                            }
                            else if (DeviceMediaDisc.AudioMaxBitrate < mediaFile.AudioBitRate)
                            {
                                NeedConvert = true;
                            }
                        }
                        else if (mediaFile.AudioFormat == MediaFormatEnum.AAC)
                        {
                            if (!DeviceMediaDisc.IsSupportAAC)
                            {
                                NeedConvert = true;
                            }
                            else if (DeviceMediaDisc.AudioMaxBitrate < mediaFile.AudioBitRate)
                            {
                                NeedConvert = true;
                            }
                        }
                        else
                        {
                            NeedConvert = false;
                        }
                    }
                    else
                    {
                        NeedConvert = false;
                    }
                    // 0 means the file must be converted; -1 means it can be sent as it is.
                    if (NeedConvert)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = -1;
                    }
                }
                else
                {
                    result = -2;
                }
            }
            else
            {
                result = -2;
            }
            return result;
        }
        /// <summary>
        /// Create the convert info
        /// </summary>
        /// <param name="mediapath">specified media file path</param>
        /// <param name="ConvertVideo">Indicateds whether the video needs to be converted</param>
        /// <param name="ConvertAudio">Indicateds whether the audio needs to be converted</param>
        /// <param name="SupportVideo">Indicateds whether the device supports converting video</param>
        /// <param name="SupportAudio">Indicateds whether the device supports converting audio</param>
        /// <returns>Indicated whether a valid conversion record has been created for opposite file</returns>
        public bool CreateConvertInfo(string mediapath, bool ConvertVideo, bool ConvertAudio, bool SupportVideo, bool SupportAudio, Guid trakID, bool isRingTone = false)
        {
            // Queues the file when both its type's convert flag and its support flag are true, and
            // otherwise records a result in ResultDataManager. The return value tells whether the
            // file was queued.
            bool result = false;
            ResultDataManager manager = ResultDataManager.Instance;          

            string mediaName = Path.GetFileName(mediapath);
            if (File.Exists(mediapath))
            {               
                bool needConvert = false;
                MediaFile mediaFile = GetMediaInfo(mediapath);
                mediaFile.ID = trakID;
                // Forcing the Ringtone type sends the file through the audio flags here, and
                // through the ringtone rules in ConvertMedia and ConverterSingleMedia.
                if (isRingTone)
                {
                    mediaFile.MediaType = MediaTypeEnum.Ringtone;
                }
                if (mediaFile != null && mediaFile.MediaType == MediaTypeEnum.Video)
                {
                    needConvert = ConvertVideo;
                    // The non-short-circuit & on two bools gives the same result as &&, so the
                    // file is queued only when both flags are true. For example, ConvertVideo true
                    // with SupportVideo false is recorded as CannotSupport.
                    if (SupportVideo & needConvert)
                    {
                        needConvert = true;
                    }
                    else
                    {
                        needConvert = false;
                    }
                }
                else if ((mediaFile != null && mediaFile.MediaType == MediaTypeEnum.Audio) || mediaFile.MediaType == MediaTypeEnum.Ringtone)
                {
                    needConvert = ConvertAudio;
                    if (SupportAudio & needConvert)
                    {
                        needConvert = true;
                    }
                    else
                    {
                        needConvert = false;
                    }                   
                }
                // Types other than video, audio and ringtone leave needConvert false, so they are
                // also recorded as CannotSupport.
                if (needConvert)
                {
                    ConvertDescrQueue.EnQueue(mediaFile);
                    result = true;                  
                }
                else
                {                    
                    manager.Record(TransmissionType.Convert, EnumTransferResult.CannotSupport, mediaName);
                    Trace.TraceInformation("Cannot convert file, Path:" + mediapath);
                }
                // Logs every probed field of the file, whether it was queued or not.
                Trace.TraceInformation(string.Format("mediaFile info: AudioBitRate is {0}, AudioFormat is {1}, BitRate is {2}, ConvertLength is {3}, DAR is {4}, Duration is {5}, FrameRate is {6}, MediaType is {7}, Path is {8}, RawAudioFormat is {9}, RawVideoFormat is {10}, SamplingRate is {11}, SAR is {12}, TotalFrames is {13}, VideoBitRate is {14}, VideoFormat is {15}, Width is {16}, Height is {17}, ConvertStart is {18}",
                        mediaFile.AudioBitRate, mediaFile.AudioFormat.ToString(), mediaFile.BitRate, mediaFile.ConvertLength, mediaFile.DAR, mediaFile.Duration, mediaFile.FrameRate, mediaFile.MediaType.ToString(), mediaFile.Path, mediaFile.RawAudioFormat, mediaFile.RawVideoFormat, mediaFile.SamplingRate, mediaFile.SAR,
                        mediaFile.TotalFrames, mediaFile.VideoBitRate, mediaFile.VideoFormat, mediaFile.Width, mediaFile.Height, mediaFile.ConvertStart));
            }
            else
            {
                //add fail convert file
                manager.Record(TransmissionType.Convert, EnumTransferResult.FileNotExist, mediaName);
            }

            return result;
        }        
        /// <summary>
        /// Cnvert cancel
        /// </summary>
        public void ConverterCancel()
        {
            // The flag is set first so that ConverterSingleMedia and the finish handler start no
            // further item while the queue is drained and the running encode is stopped.
            this.ConvertCancel = true;
            while (ConvertDescrQueue.Length > 0)
            {
                MediaFile mediaFile = ConvertDescrQueue.DeQueue();
            }
            if (ConvEnc != null)
                ConvEnc.CancelConvertProcess();
        }
        #endregion

        #region private method
        /// <summary>
        /// Create the temp folder for convert
        /// </summary>
        private void CreateConvertCacheFolder()
        {
            // Defaults to the application's temp data folder. ConvertCache is appended only when
            // the path doesn't already end with it (compared in lower case), so repeated calls
            // give the same folder: X becomes X\ConvertCache, and X\ConvertCache stays as it is.
            if (string.IsNullOrEmpty(ConvertTempPath))
            {
                ConvertTempPath = ApplicationTool.GetAppDataTempPath();
            }
            if (!(ConvertTempPath.ToLower().EndsWith("convertcache")))
            {
                ConvertTempPath = Path.Combine(ConvertTempPath, "ConvertCache");
            }
            if (!Directory.Exists(ConvertTempPath))
            {
                Directory.CreateDirectory(ConvertTempPath);
            }
        }
        /// <summary>
        /// Convert the media      
        /// </summary>
        /// <param name="mediaFile">the converted media info</param>
        private void ConverterSingleMedia(MediaFile mediaFile, ConfigPlist config)
        {
            // A cancelled batch starts nothing more, including the item that was just dequeued.
            if (ConvertCancel)
            {
                return;
            }
            Trace.TraceInformation("ConverterSingleMedia method enter");
            string fileName = CorrectStringTool.TryGetFolderName(mediaFile.Path);
            string convertFileExt = "";
            string convertFilePath = "";
            string convertParams = "";
            string thumbnailSize = "";
            // The item is counted and its full duration added to the completed total before
            // encoding starts, so both counters run one item ahead of the encoder.
            CurrentItemCount++;
            CreateConvertCacheFolder();
            if (this.EncodeProgressMessageEvent != null)
            {
                this.EncodeProgressMessageEvent(fileName);
            }
            if (mediaFile != null)
            {
                CurrCompleteDatetime += Convert.ToInt64(mediaFile.Duration.TotalSeconds);
            }
            // The encoder's executable path is set again before every item.
            ConvEnc.FFmpegPath = new FFMPEGTool()._ffmpegPath;
            // The output base name is the source name without its extension, so the output is that
            // name with the new extension inside the cache folder.
            fileName = CorrectStringTool.TryGetFileNameWithoutExtension(mediaFile.Path);

            // Ringtones always become low-quality AAC in an .m4a file; the finish handler later
            // renames them to .m4r.
            if (mediaFile.MediaType == MediaTypeEnum.Ringtone)
            {
                convertFileExt = ".m4a";
                convertParams = CreateConvertParms(MediaFormatEnum.AAC, true, MediaFormatEnum.AAC, QualityTypeEnum.LowQuality, mediaFile, out thumbnailSize, true);
            }
            else
            {
                // Non-ringtone items need the settings. Without them the item has already been
                // counted, but EncodeVideoAsync is not called for it.
                if (config == null)
                {
                    return;
                }
                convertFileExt = GetConvertMediaExt(mediaFile, config);
                convertParams = CreateConvertParms(config.MediaFormat, config.AutoSize, config.AudioFormat, config.Quality, mediaFile, out thumbnailSize);
            }

            convertFilePath = Path.Combine(ConvertTempPath, fileName + convertFileExt);
            // Starts the asynchronous encode and returns at once; the result arrives through
            // ConvEnc_OnEncodeFinished.
            ConvEnc.EncodeVideoAsync(mediaFile, convertParams, convertFilePath, 4, thumbnailSize);
            Trace.TraceInformation("ConverterSingleMedia method out");
        }
        /// <summary>
        /// Create the convert parameters
        /// </summary>
        /// <param name="ConvertFormat">the convert format</param>
        /// <param name="AutoSize">describes whether to auto simplify the media scale</param>
        /// <param name="AudioFormat">if the media will be converted is a audio,it used to indicate the audio format</param>
        /// <param name="Quality">the converted media quality</param>
        /// <param name="Media">the specified media file</param>
        /// <param name="ThumbnailSize">the convert media screen size</param>
        /// <returns>convert parameters</returns>
        private string CreateConvertParms(MediaFormatEnum ConvertFormat, bool AutoSize, MediaFormatEnum AudioFormat, QualityTypeEnum Quality, MediaFile Media, out string ThumbnailSize, bool isRingTone = false)
        {
            // Builds the encoder arguments for one item, and returns through ThumbnailSize the
            // frame size used for the thumbnail.
            string convParams = "";
            string mediaSize = "";
            ThumbnailSize = "";
            // Ringtones pass no bitrate or size, only the clip start and length chosen earlier.
            if (isRingTone)
            {
                convParams = MediaEncoding.CreateParams(null, null, Media.ConvertStart, Media.ConvertLength, Quality, ConvertFormat, isRingTone);
            }
            else if (Media.MediaType == MediaTypeEnum.Video)
            {
                // With AutoSize the frame is always fitted to the screen. Otherwise the original
                // size is kept unless it exceeds the device's maximum video width or height.
                if (AutoSize)
                {
                    mediaSize = CalculateMediaSize(ref Media);
                }
                else
                {
                    if (Media.Width > DeviceMediaDisc.VideoMaxWidth || Media.Height > DeviceMediaDisc.VideoMaxHeight)
                    {
                        mediaSize = CalculateMediaSize(ref Media);
                    }
                    else
                    {
                        mediaSize = string.Format(Media.Width + "x" + Media.Height);
                    }
                }
                if (ConvertFormat == MediaFormatEnum.H264)
                {
                    // The device's maximum bitrate is given in thousands with a k suffix, so
                    // 2500000 becomes 2500k. Video formats other than H.264 and MPEG-4 leave
                    // convParams empty.
                    convParams = MediaEncoding.CreateParams((DeviceMediaDisc.H264VideoMaxBitrate / 1000) + "k", mediaSize, Media.ConvertStart, Media.ConvertLength, Quality, ConvertFormat);
                }
                else if (ConvertFormat == MediaFormatEnum.MPEG4)
                {
                    convParams = MediaEncoding.CreateParams((DeviceMediaDisc.MPEG4VideoMaxBitrate / 1000) + "k", mediaSize, Media.ConvertStart, Media.ConvertLength, Quality, ConvertFormat);
                }
                if (mediaSize != "")
                {
                    ThumbnailSize = mediaSize;
                }
            }
            else
            {
                // For audio, the audio format setting replaces the video format. MP and AAC build
                // the same call; any other format returns an empty string.
                ConvertFormat = AudioFormat;
                if (ConvertFormat == MediaFormatEnum.MP)
                {
                    convParams = MediaEncoding.CreateParams(null, null, Media.ConvertStart, Media.ConvertLength, Quality, ConvertFormat);
                }
                else if (ConvertFormat == MediaFormatEnum.AAC)
                {
                    convParams = MediaEncoding.CreateParams(null, null, Media.ConvertStart, Media.ConvertLength, Quality, ConvertFormat);
                }
            }
            // ThumbnailSize is set only for video with a computed size, so this warning is also
            // logged for every audio and ringtone item.
            if (string.IsNullOrEmpty(ThumbnailSize))
            {
                Trace.TraceWarning("the convert meidia screen size of <" + this.ipod.DeviceInfo.FriendlyName + "> is empty");
            }
            return convParams;
        }
        /// <summary>
        /// Get the convert file ext
        /// </summary>
        /// <param name="mediaFile">the specified media file </param>
        /// <returns>convert media ext</returns>
        private string GetConvertMediaExt(MediaFile mediaFile, ConfigPlist config)
        {
            // Video always gets .mp4, whatever the format setting. Audio gets .mp3 for MP, and
            // also for AAC in the iTunes U category; other audio gets .m4a. Any other type also
            // gets .m4a.
            string ext = "";
            if (mediaFile.MediaType == MediaTypeEnum.Video)
            {
                if (config != null)
                {
                    if (config.MediaFormat == MediaFormatEnum.H264)
                    {
                        ext = ".mp4";
                    }
                    else if (config.MediaFormat == MediaFormatEnum.MPEG4)
                    {
                        ext = ".mp4";
                    }
                    else
                    {
                        ext = ".mp4";
                    }
                }
                else
                {
                    ext = ".mp4";
                }
            }
            else if (mediaFile.MediaType == MediaTypeEnum.Audio)
            {
                if (config != null)
                {
                    if (config.AudioFormat == MediaFormatEnum.MP)
                    {
                        ext = ".mp3";
                    }
                    else if (config.AudioFormat == MediaFormatEnum.AAC)
                    {
                        if (this._nodes == Nodes.Category_iTunesU)
                        {
                            ext = ".mp3";
                        }
                        else
                        {
                            ext = ".m4a";
                        }
                    }
                    else
                    {
                        ext = ".m4a";
                    }
                }
                else
                {
                    ext = ".m4a";
                }
            }
            else
            {
                ext = ".m4a";
            }
            return ext;
        }
        /// <summary>
        /// Get the specified media file's info
        /// </summary>
        /// <param name="mediapath">specified media file path</param>
        /// <returns>media file info</returns>
        private MediaFile GetMediaInfo(string mediapath)
        {
            // Probes in two stages: the MediaInfo tool first, then the encoder's own probe when
            // the first result is missing, of unknown type or incomplete.
            MediaInfoTool mediaInfoTool = MediaInfoTool.getInstence();
            MediaFile mediaFile = null;
            bool needInit = true;
            string sar = "";
            string dar = "";
            MediaTypeEnum mediaType = MediaTypeEnum.Unknown;
            // The aspect ratios and type from the first probe are kept so they can fill gaps in
            // the fallback result.
            try
            {
                mediaFile = mediaInfoTool.GetMediaInfo(mediapath);
                sar = mediaFile.SAR;
                dar = mediaFile.DAR;
                mediaType = mediaFile.MediaType;
            }
            catch
            {
                mediaFile = null;
            }
            if (mediaFile == null)
            {
                needInit = false;
            }
            else if (mediaFile.MediaType == MediaTypeEnum.Unknown)
            {
                needInit = false;
            }
            else if (mediaFile.MediaType == MediaTypeEnum.Video)
            {
                // Video counts as incomplete when its size, bitrate, sampling rate or either
                // aspect ratio is missing. Other types count as incomplete only when both bitrate
                // and sampling rate are zero.
                if (mediaFile.Width == 0 || mediaFile.Height == 0 || mediaFile.BitRate == 0 || mediaFile.SamplingRate == 0 || string.IsNullOrEmpty(dar) || string.IsNullOrEmpty(sar))
                {
                    needInit = false;
                }
            }
            else
            {
                if (mediaFile.BitRate == 0 && mediaFile.SamplingRate == 0)
                {
                    needInit = false;
                }
            }
            // In the fallback, a fresh MediaFile is probed through the encoder and any error is
            // swallowed, so the object keeps whatever the constructor and the probe managed to
            // set.
            if (!needInit)
            {
                try
                {
                    ConvertEncoder conEnc = new ConvertEncoder();
                    conEnc.FFmpegPath = new FFMPEGTool()._ffmpegPath;
                    mediaFile = new MediaFile(mediapath);
                    conEnc.GetMediaInfo(mediaFile);
                }
                catch
                {

                }
                // Ratios from the first probe override the fallback's values whenever the first
                // probe had them.
                if (!string.IsNullOrEmpty(dar) && dar != mediaFile.DAR)
                {
                    mediaFile.DAR = dar;
                }
                if (!string.IsNullOrEmpty(sar) && sar != mediaFile.SAR)
                {
                    mediaFile.SAR = sar;
                }
                // A missing ratio is derived from the frame as width over height, rounded to two
                // decimals: 1280x720 gives 1.78:1. The same derived value is used for both DAR and
                // SAR.
                if (string.IsNullOrEmpty(mediaFile.DAR))
                {
                    mediaFile.DAR = string.Format("{0}:{1}", Math.Round((double)mediaFile.Width / (double)mediaFile.Height, 2), 1);
                }
                if (string.IsNullOrEmpty(mediaFile.SAR))
                {
                    mediaFile.SAR = string.Format("{0}:{1}", Math.Round((double)mediaFile.Width / (double)mediaFile.Height, 2), 1);
                }
                // The fallback's type is replaced by the first probe's type only when the fallback
                // found none.
                if (mediaFile.MediaType == MediaTypeEnum.Unknown && mediaType != mediaFile.MediaType)
                {
                    mediaFile.MediaType = mediaType;
                }
                //can't recognize the mediaType at some cases
                if (mediaFile.MediaType == MediaTypeEnum.Unknown)
                {
                    // As a last resort the raw probe text decides, with video winning over audio;
                    // anything else is treated as audio, so the returned type is never Unknown.
                    if (mediaFile.RawInfo.ToLower().Contains("video"))
                        mediaFile.MediaType = MediaTypeEnum.Video;
                    else if (mediaFile.RawInfo.ToLower().Contains("audio"))
                        mediaFile.MediaType = MediaTypeEnum.Audio;
                    else
                        mediaFile.MediaType = MediaTypeEnum.Audio;                   
                }
            }
            return mediaFile;
        }
        /// <summary>
        /// calculate media scales
        /// </summary>
        /// <param name="Media">the media file</param>
        /// <returns>calculated media size</returns>
        private string CalculateMediaSize(ref MediaFile Media)
        {
            // Produces a WIDTHxHEIGHT string that fits the device screen and has even sides, or an
            // empty string when either side would be zero.
            string calSize = "";
            double physicalWidth = 0;  //display screen physical width
            double physicalHeight = 0; //display screen physical height
            double ScreenRation_W = 0;
            double ScreenRation_H = 0;
            bool needInit = true;
            // Scaling happens only when DAR parses into two non-zero numbers and the frame exceeds
            // the screen in either direction; every other case keeps the original size.
            if (!string.IsNullOrEmpty(Media.DAR))
            {
                string[] DARArray = Media.DAR.Trim().Split(':');
                if (DARArray.Length == 2)
                {
                    ScreenRation_W = string.IsNullOrEmpty(DARArray[0]) ? 0 : Convert.ToDouble(DARArray[0]);
                    ScreenRation_H = string.IsNullOrEmpty(DARArray[1]) ? 0 : Convert.ToDouble(DARArray[1]);
                    if (ScreenRation_W != 0 && ScreenRation_H != 0)
                    {
                        if (Media.Width > this.DeviceMediaDisc.ScreenWidth || Media.Height > this.DeviceMediaDisc.ScreenHeight)
                        {
                            // When the screen is narrower than it is tall, the width is fixed to
                            // the screen width; otherwise the height is fixed to the screen
                            // height. The other side follows the frame's own proportions, rounded
                            // down.
                            if (DeviceMediaDisc.ScreenWidth < this.DeviceMediaDisc.ScreenHeight)
                            {
                                physicalWidth = this.DeviceMediaDisc.ScreenWidth;
                                physicalHeight = (int)Math.Floor((double)Media.Height * ((double)this.DeviceMediaDisc.ScreenWidth / (double)Media.Width));
                            }
                            else
                            {
                                physicalHeight = this.DeviceMediaDisc.ScreenHeight;
                                physicalWidth = (int)Math.Floor((double)Media.Width * ((double)this.DeviceMediaDisc.ScreenHeight / (double)Media.Height));
                            }
                            // If the first pass still overflows, that side becomes the screen size
                            // rounded down to a multiple of 4, and the other side comes from DAR,
                            // also a multiple of 4. For a 1136x640 screen, a 1920x1080 frame and
                            // DAR 16:9, the first pass gives 1137x640, then width becomes 1136 and
                            // height 636.
                            if (physicalWidth > this.DeviceMediaDisc.ScreenWidth)
                            {
                                physicalWidth = Math.Floor((double)this.DeviceMediaDisc.ScreenWidth / 4) * 4;
                                physicalHeight = Math.Floor((physicalWidth * (ScreenRation_H / ScreenRation_W)) / 4) * 4;
                            }
                            if (physicalHeight > this.DeviceMediaDisc.ScreenHeight)
                            {

                                physicalHeight = Math.Floor((double)this.DeviceMediaDisc.ScreenHeight / 4) * 4;
                                physicalWidth = Math.Floor((physicalHeight * (ScreenRation_W / ScreenRation_H)) / 4) * 4;
                            }
                        }
                        else
                        {
                            needInit = false;
                        }
                    }
                    else
                    {
                        needInit = false;
                    }
                }
                else
                {
                    needInit = false;
                }
            }
            else
            {
                needInit = false;
            }
            if (!needInit)
            {
                physicalWidth = Media.Width;
                physicalHeight = Media.Height;
            }
            if (physicalWidth != 0 && physicalHeight != 0)
            {
                // Odd sides are raised by one (721 becomes 722), so an unscaled odd frame ends up
                // one pixel larger than the source.
                if ((int)physicalWidth % 2 != 0)
                {
                    physicalWidth += 1;
                }
                if ((int)physicalHeight % 2 != 0)
                {
                    physicalHeight += 1;
                }
                calSize = string.Format(physicalWidth + "x" + physicalHeight);
            }
            return calSize;
        }
        /// <summary>
        /// Get the media queue's total duration time
        /// </summary>
        /// <returns>media queue's total duration time</returns>
        private long GetTotalDateTime()
        {
            // Rotates the whole queue once, dequeuing and re-enqueuing each item, so the order is
            // kept while the durations are summed. Each duration is rounded to whole seconds
            // first: 90.4 and 120.6 add up to 90 + 121 = 211.
            long totalDateSeconds = 0;
            int queueLength = ConvertDescrQueue.Length;
            MediaFile mediaFile = null;
            if (queueLength > 0)
            {
                for (int i = 0; i < queueLength; i++)
                {
                    mediaFile = ConvertDescrQueue.DeQueue();
                    if (mediaFile != null)
                    {
                        totalDateSeconds += Convert.ToInt64(mediaFile.Duration.TotalSeconds);
                    }
                    ConvertDescrQueue.EnQueue(mediaFile);
                }
            }
            return totalDateSeconds;
        }

        /// <summary>
        /// Rotates the queue like GetTotalDateTime, but also sets each item's clip start and length
        /// from ringtoneConfig, and sums the clip lengths instead of the full durations.
        /// </summary>
        private long GetRingtoneTotalDateTime()
        {
            long totalDateSeconds = 0;
            int queueLength = ConvertDescrQueue.Length;
            MediaFile mediaFile = null;
            if (queueLength > 0)
            {
                for (int i = 0; i < queueLength; i++)
                {
                    // For fixed sizes, let N be the size's integer value plus 0.01 seconds. A
                    // track shorter than N is used whole from 0. A track where the user's start
                    // leaves less than N is cut to its last N seconds. Otherwise N seconds are
                    // taken from the user's start. With a value of 30 for the example, a 100 s
                    // track starting at 80 gets start 100 − 30.01 = 69.99 and length 30.01.
                    mediaFile = ConvertDescrQueue.DeQueue();
                    if (mediaFile != null)
                    {
                        //set media file converting configurations
                        double totalSeconds = mediaFile.Duration.TotalSeconds;
                        // SecRest keeps the user's start unless it lies at or beyond the end of
                        // the track, in which case the clip starts at 0. The length is left as the
                        // item already had it.
                        if (ringtoneConfig.ConvertSize == RingtoneSizeEnum.SecRest)
                        {
                            if (ringtoneConfig.StartSecond >= totalSeconds)
                            {
                                mediaFile.ConvertStart = 0; //Start at the beginning.
                            }
                            else
                            {
                                mediaFile.ConvertStart = ringtoneConfig.StartSecond;
                            }
                            //modified remian play time
                            totalDateSeconds += Convert.ToInt64(mediaFile.ConvertLength);
                        }
                        else if (totalSeconds < (int)ringtoneConfig.ConvertSize + 0.01)
                        {
                            //Set convert to start time as 0
                            mediaFile.ConvertStart = 0;
                            // A short track adds its full rounded duration to the total.
                            totalDateSeconds += Convert.ToInt64(mediaFile.Duration.TotalSeconds);
                        }
                        else if ((totalSeconds - ringtoneConfig.StartSecond) < ((int)ringtoneConfig.ConvertSize + 0.01))
                        {
                            //Set convert to start time by Song Length - Customer length
                            mediaFile.ConvertStart = totalSeconds - ((int)ringtoneConfig.ConvertSize + 0.01);
                            // The total adds the size value itself, without the extra 0.01.
                            mediaFile.ConvertLength = (int)ringtoneConfig.ConvertSize + 0.01;
                            totalDateSeconds += Convert.ToInt64(ringtoneConfig.ConvertSize);
                        }
                        else
                        {
                            //Set convert to start time as user setting
                            mediaFile.ConvertStart = ringtoneConfig.StartSecond;
                            mediaFile.ConvertLength = (int)ringtoneConfig.ConvertSize + 0.01;
                            totalDateSeconds += Convert.ToInt64(ringtoneConfig.ConvertSize);
                        }
                    }
                    ConvertDescrQueue.EnQueue(mediaFile);
                }
            }
            return totalDateSeconds;
        }
        /// <summary>
        /// while media info contains artwork,record its local thumbnail
        /// </summary>
        /// <param name="media">media entity</param>
        private bool WriteArtworkToFile(EncodedMedia media)
        {
            if (!string.IsNullOrEmpty(media.ThumbnailPath) && File.Exists(media.EncodedMediaPath) && File.Exists(media.ThumbnailPath))
            {
                try
                {
                    if (ConvertArtwork.ContainsKey(media.EncodedMediaPath))
                    {
                        ConvertArtwork[media.EncodedMediaPath] = media.ThumbnailPath;
                    }
                    else
                    {
                        ConvertArtwork.Add(media.EncodedMediaPath, media.ThumbnailPath);
                    }
                    return true;
                }
                catch
                {
                    try
                    {
                        File.Delete(media.ThumbnailPath);
                    }
                    catch
                    {
                    }
                }
            }
            return false;
        }
        #endregion

        #region event
        /// <summary>
        /// Convert encode progress event response
        /// </summary>
        /// <param name="sender">the object when the event has been triggered</param>
        /// <param name="e"><seealso cref="EncodeProgressEventArgs"/></param>
        void ConvEnc_OnEncodeProgress(object sender, EncodeProgressEventArgs e)
        {
            // Progress is forwarded only while the batch is not cancelled. After a cancel, every
            // progress tick asks the encoder again to stop its process.
            if (EncodeProgressEvent != null && !ConvertCancel)
            {
                this.EncodeProgressEvent(e.MediaName, e.Percentage);
            }
            if (ConvertCancel)
            {
                if (ConvEnc != null)
                    ConvEnc.CancelConvertProcess();
            }
        }
        /// <summary>
        /// Convert encode finished event response
        /// </summary>
        /// <param name="sender">the object when the event has been triggered</param>
        /// <param name="e"><seealso cref="EncodeProgressEventArgs"/></param>
        void ConvEnc_OnEncodeFinished(object sender, EncodeFinishedEventArgs e)
        {
            // With nothing left queued, the handlers are detached; ConvertMedia attaches them
            // again for the next batch.
            if (ConvEnc != null && ConvertDescrQueue.Length == 0)
            {
                //remove the event handlers
                ConvEnc.OnEncodeProgress -= new EncodeProgressEventHandler(ConvEnc_OnEncodeProgress);
                ConvEnc.OnEncodeFinished -= new EncodeFinishedEventHandler(ConvEnc_OnEncodeFinished);
            }
            Trace.TraceInformation("Convert Media Result:" + e.EncodedMediaInfo.Success.ToString());
            ResultDataManager manager = ResultDataManager.Instance;          
            // Success is judged by whether the output file exists, not by the encoder's Success
            // flag, which is only passed on through EncodeFinishedEvent.
            if (!string.IsNullOrEmpty(e.EncodedMediaInfo.EncodedMediaPath) && File.Exists(e.EncodedMediaInfo.EncodedMediaPath))
            {
                // The artwork map is filled before the ringtone rename, so for ringtones it is
                // keyed by the .m4a path.
                SuccessCount++;                              
                //change artwork to file
                WriteArtworkToFile(e.EncodedMediaInfo);

                //deal with ringtone
                if (e.EncodedMediaInfo.MediaType == MediaTypeEnum.Ringtone)
                {
                    //change file name and extension from m4a to m4r
                    try
                    {
                        // Renames the .m4a to .m4r in the same folder. An existing .m4r is deleted
                        // first, and the move happens only when FileTool.DeleteFile returns true.
                        // EncodeFinishedEvent then reports the new path. Rename errors are traced,
                        // and the item still counts as a success.
                        string encodedFilePath = e.EncodedMediaInfo.EncodedMediaPath;

                        if (File.Exists(encodedFilePath))
                        {
                            string dirPath = Path.GetDirectoryName(encodedFilePath);
                            //get file name
                            string fileName = CorrectStringTool.TryGetFileNameWithoutExtension(encodedFilePath);
                            string newFilePath = Path.Combine(dirPath, fileName + ".m4r");

                            if (FileTool.DeleteFile(newFilePath))
                            {
                                FileInfo fi = new FileInfo(encodedFilePath);
                                fi.MoveTo(newFilePath);
                                e.EncodedMediaInfo.EncodedMediaPath = newFilePath;
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        Trace.TraceInformation("StackTrace:" + exc.StackTrace + "\n\r Message:" + exc.Message);
                    }
                }
            }
            else
            {
                // A failed item is recorded under its expected output file name with an Unknown
                // result.
                string medianame = Path.GetFileName(e.EncodedMediaInfo.EncodedMediaPath);
                manager.Record(TransmissionType.Convert, EnumTransferResult.Unknown, medianame);

                FaildCount++;
            }
            if (EncodeFinishedEvent != null)
            {
                this.EncodeFinishedEvent(e.EncodedMediaInfo.Success, e.EncodedMediaInfo.EncodedMediaPath, e.EncodedMediaInfo.ThumbnailPath, e.EncodedMediaInfo.EncodingLog, e.EncodedMediaInfo.MediaType, e.EncodedMediaInfo.Id);
                Trace.TraceInformation(string.Format("{0} convert finish", e.EncodedMediaInfo.EncodedMediaPath));
            }

            Trace.TraceInformation(string.Format("{0} remaining unconverted file", ConvertDescrQueue.Length));
            // Chains the next item, so each finish event starts exactly one new encode until the
            // queue is empty or cancel is set.
            MediaFile mediaFile = ConvertDescrQueue.DeQueue();
            if (mediaFile != null && !ConvertCancel)
            {
                if (this.EncodeProgressEvent != null)
                {
                    this.EncodeProgressEvent(Path.GetFileName(mediaFile.Path), 0);
                }

                // this.config is passed for every item, and ringtone items ignore it.
                ConverterSingleMedia(mediaFile, this.config);
            }
            else
            {
                // When a next item was obtained but cancel is set, that item and those the loop
                // dequeues after it are recorded with the Successed result, under their names
                // without extension, before the summary is raised.
                if (mediaFile != null)
                {
                    string medianame = CorrectStringTool.TryGetFileNameWithoutExtension(mediaFile.Path);
                    manager.Record(TransmissionType.Convert, EnumTransferResult.Successed, medianame);


                    while (ConvertDescrQueue.Length > 0)
                    {
                        mediaFile = ConvertDescrQueue.DeQueue();

                        string pendingCount = CorrectStringTool.TryGetFileNameWithoutExtension(mediaFile.Path);
                        manager.Record(TransmissionType.Convert, EnumTransferResult.Successed, pendingCount);
                    }
                }
                // The cancel count is whatever part of TotalItemCount was counted neither as a
                // success nor as a failure.
                CancelCount = TotalItemCount - SuccessCount - FaildCount;
                if (AllEncodeFinishedEvent != null)
                {
                    this.AllEncodeFinishedEvent("MSG_COM_Convert_Result", SuccessCount, FaildCount, CancelCount);
                }
            }
        }
        #endregion
    }
}

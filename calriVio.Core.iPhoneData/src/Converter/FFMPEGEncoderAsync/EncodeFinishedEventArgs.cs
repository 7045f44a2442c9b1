/*
 * Hands the finished job's result to OnEncodeFinished subscribers.
 */
using System;

namespace calriVio.Core.iPhoneData.Converter.FFMPEGEncoderAsync
{
    public class EncodeFinishedEventArgs:EventArgs
    {
        /// <summary>
        /// FFmpegEncodedVideo
        /// </summary>
        public EncodedMedia EncodedMediaInfo { get; set; }
    }
}

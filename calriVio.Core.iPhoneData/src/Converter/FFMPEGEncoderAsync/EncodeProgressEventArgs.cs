/*
 * Carries one parsed FFmpeg progress line to OnEncodeProgress subscribers. CurrDateTime and
 * TotalDateTime are whole seconds. Percentage is 0 to 100 while CurrDateTime does not exceed
 * TotalDateTime. A frame or fps value that does not parse arrives as 0.
 */
using System;

namespace calriVio.Core.iPhoneData.Converter.FFMPEGEncoderAsync
{
    public class EncodeProgressEventArgs:EventArgs
    {
        /// <summary>
        /// FFmpeg当前转换进度输出内容。
        /// </summary>
        public string RawOutputLine { get; set; }

        /// <summary>
        /// 视频转换当前帧率。
        /// </summary>
        public Int16 FPS { get; set; }

        /// <summary>
        /// 当前转码文件名称。
        /// </summary>
        public string MediaName { get; set; }

        /// <summary>
        /// CurrDateTime当前时间。
        /// </summary>
        public long CurrDateTime { get; set; }

        /// <summary>
        /// TotalDateTime总时间
        /// </summary>
        public long TotalDateTime { get; set; }

        /// <summary>
        /// 转换进度。
        /// </summary>
        public short Percentage { get; set; }

        /// <summary>
        /// 媒体的当前帧数。
        /// </summary>
        public long CurrentFrame { get; set; }

        /// <summary>
        /// 媒体总帧数。
        /// </summary>
        public long TotalFrames { get; set; }
    }



}

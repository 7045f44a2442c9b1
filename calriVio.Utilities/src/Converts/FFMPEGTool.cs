using System;
using System.IO;

namespace calriVio.Utilities.Converts
{
    /// <summary>
    /// Where the media converters find FFmpeg: ffmpeg.exe beside the program. The program does not
    /// ship it; without it the converters report that it is missing and convert nothing.
    /// </summary>
    public class FFMPEGTool
    {
        public string _ffmpegPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ffmpeg.exe");
    }
}

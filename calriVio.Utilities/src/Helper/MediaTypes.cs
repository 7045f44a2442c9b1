using System;

namespace calriVio.Utilities.Helper
{
    /// <summary>
    /// What MediaInfoHelper found in the open file. A file is Video when it has a video stream
    /// (audio may come with it), Audio when it has only audio, Image when it has only a picture.
    /// The ...File and ...Media names are the same kinds under the names the callers use.
    /// </summary>
    [Flags]
    public enum MediaTypes
    {
        Undefined = 0,
        UnknownMedia = Undefined,
        Audio = 1,
        Video = 2,
        Image = 4,
        AudioFile = Audio,
        AudioMedia = Audio,
        VideoFile = Video,
        VideoMedia = Video,
        ImageFile = Image,
        ImageMedia = Image
    }
}

using System;

namespace calriVio.Utilities.Device
{
    /// <summary>
    /// The file patterns ("*.mp3;*.m4a;") an iOS device takes directly and those that must be
    /// converted first, per media node. Nodes are named as either node enum names them
    /// ("StandMovie", "tones", "Category_Ringtone" ...), compared without case; an unknown node
    /// gives an empty list.
    /// </summary>
    public static class GetSupportFileTool
    {
        private const string AudioFiles = "*.mp3;*.m4a;*.aac;*.wav;*.aif;*.aiff;*.m4p;";
        private const string AudioBookFiles = "*.m4b;*.aa;*.aax;*.mp3;*.m4a;";
        private const string RingtoneFiles = "*.m4r;";
        private const string VoiceMemoFiles = "*.m4a;*.mp3;*.wav;";
        private const string VideoFiles = "*.mp4;*.m4v;*.mov;";
        private const string PhotoFiles = "*.jpg;*.jpeg;*.png;*.gif;*.bmp;*.tif;*.tiff;";
        private const string HeicFiles = "*.heic;*.heif;";
        private const string AudioConvertFiles = "*.wma;*.flac;*.ogg;*.ape;*.amr;*.ac3;*.mka;*.mp2;";
        private const string VideoConvertFiles = "*.avi;*.wmv;*.mkv;*.flv;*.rmvb;*.rm;*.3gp;*.mpg;*.mpeg;*.asf;*.vob;*.ts;*.webm;";

        private enum Kind { None, Audio, AudioBook, Ringtone, VoiceMemo, Video, AudioVideo, Photo }

        /// <summary>
        /// Sets supportVideo and supportAudio to whether the node takes video and audio files on
        /// this device, and returns the patterns it takes. isSupportVideo is whether the device
        /// plays video at all; isSupportHEIC adds HEIC photos (iOS 11 and later).
        /// </summary>
        public static string GetSupportFile(string nodeName, ref bool supportVideo, ref bool supportAudio, bool isSupportVideo, bool isSupportHEIC)
        {
            Kind kind = GetKind(nodeName);
            supportAudio = kind != Kind.None && kind != Kind.Video && kind != Kind.Photo;
            supportVideo = isSupportVideo && (kind == Kind.Video || kind == Kind.AudioVideo || kind == Kind.Photo);
            switch (kind)
            {
                case Kind.Audio:
                    return AudioFiles;
                case Kind.AudioBook:
                    return AudioBookFiles;
                case Kind.Ringtone:
                    return RingtoneFiles;
                case Kind.VoiceMemo:
                    return VoiceMemoFiles;
                case Kind.Video:
                    return supportVideo ? VideoFiles : "";
                case Kind.AudioVideo:
                    return AudioFiles + (supportVideo ? VideoFiles : "");
                case Kind.Photo:
                    return PhotoFiles + (isSupportHEIC ? HeicFiles : "") + (supportVideo ? VideoFiles : "");
                default:
                    return "";
            }
        }

        /// <summary>
        /// The patterns of files that can be converted into something the node takes.
        /// </summary>
        public static string GetConvertFile(string nodeName)
        {
            switch (GetKind(nodeName))
            {
                case Kind.Audio:
                case Kind.AudioBook:
                case Kind.VoiceMemo:
                    return AudioConvertFiles;
                case Kind.Ringtone:
                    return AudioFiles + AudioConvertFiles;
                case Kind.Video:
                case Kind.AudioVideo:
                    return AudioConvertFiles + VideoConvertFiles;
                case Kind.Photo:
                    return HeicFiles + VideoConvertFiles;
                default:
                    return "";
            }
        }

        private static Kind GetKind(string nodeName)
        {
            string name = (nodeName ?? "").ToLowerInvariant();
            if (name.StartsWith("category_"))
            {
                name = name.Substring("category_".Length);
            }
            switch (name)
            {
                case "audio":
                case "standmusic":
                case "music":
                case "cloudmusic":
                case "playlist":
                case "none":
                    return Kind.Audio;
                case "ibook":
                case "ibooks":
                case "audiobook":
                    return Kind.AudioBook;
                case "tones":
                case "ringtone":
                    return Kind.Ringtone;
                case "voicememo":
                case "voicememos":
                    return Kind.VoiceMemo;
                case "standmovie":
                case "movies":
                case "homevideo":
                case "musicvideo":
                case "tvshow":
                    return Kind.Video;
                case "movienode":
                case "allmedia":
                case "podcast":
                case "podcasts":
                case "itunesu":
                    return Kind.AudioVideo;
                case "photos":
                case "photolibrary":
                case "cameraroll":
                case "photostream":
                case "photovideo":
                    return Kind.Photo;
                default:
                    return Kind.None;
            }
        }
    }
}

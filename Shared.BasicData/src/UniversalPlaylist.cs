/*
 * Music playlist record with its tracks and a static Clone that rebuilds the playlist and each
 * track as new objects.
 */
using System;
using System.Collections.Generic;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalPlaylist : UniversalBase
    {
        public int Id { get; set; }
        public string Title { get; set; }

        public List<UniversalMusic> Musics { get; set; } = new List<UniversalMusic>();

        /// <summary>
        /// Copies Id and Title, then builds a new UniversalMusic for each track from the listed
        /// fields. The source's FileType replaces the Music tag set by the constructor. Artwork
        /// bytes are shared by reference, and fields such as RiginalDataSerialized stay at their
        /// defaults. A null Musics list makes the loop throw.
        /// </summary>
        public static UniversalPlaylist Clone(UniversalPlaylist source)
        {
            var tRet = new UniversalPlaylist
            {
                Id = source.Id,
                Title = source.Title
            };
            foreach (var item in source.Musics)
            {
                var m = item;
                var nm = new UniversalMusic
                {
                    AddedTime = m.AddedTime,
                    Album = m.Album,
                    Artist = m.Artist,
                    Artwork = m.Artwork,
                    BitRate = m.BitRate,
                    Channels = m.Channels,
                    DisplayName = m.DisplayName,
                    DownloadURL = m.DownloadURL,
                    Duration = m.Duration,
                    Extension = m.Extension,
                    FileName = m.FileName,
                    FileType = m.FileType,
                    Genre = m.Genre,
                    isVedio = m.isVedio,
                    ModifiedTime = m.ModifiedTime,
                    Path = m.Path,
                    PathInDevice = m.PathInDevice,
                    RelativePath = m.RelativePath,
                    SampleRate = m.SampleRate,
                    Size = m.Size,
                    Title = m.Title,
                    Year = m.Year,
                    RiginalData = m.RiginalData
                };
                tRet.Musics.Add(nm);
            }

            return tRet;
        }
    }
}

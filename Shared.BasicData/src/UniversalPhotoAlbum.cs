/*
 * Photo album record with its list of photos and a static Clone that copies the album and each
 * photo into new objects.
 */
using System;
using System.Collections.Generic;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalPhotoAlbum : UniversalBase
    {
        public int Id { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Starts empty; Clone iterates it directly, so a null list makes Clone throw.
        /// </summary>
        public List<UniversalPhoto> Photos { get; set; } = new List<UniversalPhoto>();

        public string Kind { get; set; }

        /// <summary>
        /// Copies Id, Title and Kind, then builds a new UniversalPhoto for each item. The object
        /// initializer runs after the constructor, so the copy's FileType ends as the source's
        /// value rather than the Photo tag the constructor set. Fields left out of the initializer,
        /// such as RiginalDataSerialized, stay at their defaults.
        /// </summary>
        public static UniversalPhotoAlbum Clone(UniversalPhotoAlbum source)
        {
            var tRet = new UniversalPhotoAlbum
            {
                Id = source.Id,
                Title = source.Title,
                Kind = source.Kind
            };
            foreach (var item in source.Photos)
            {
                var p = item;
                var np = new UniversalPhoto
                {
                    AddedTime = p.AddedTime,
                    Category = p.Category,
                    DisplayName = p.DisplayName,
                    DownloadURL = p.DownloadURL,
                    Extension = p.Extension,
                    FileName = p.FileName,
                    FileType = p.FileType,
                    Id = p.Id,
                    MediaType = p.MediaType,
                    MimeType = p.MimeType,
                    ModifiedTime = p.ModifiedTime,
                    Path = p.Path,
                    PathInDevice = p.PathInDevice,
                    RelativePath = p.RelativePath,
                    Resolution = p.Resolution,
                    RiginalData = p.RiginalData,
                    Size = p.Size,
                    StoreMedium = p.StoreMedium,
                    ThumbnailUrl = p.ThumbnailUrl,
                    Title = p.Title
                };
                tRet.Photos.Add(np);
            }

            return tRet;
        }
    }
}

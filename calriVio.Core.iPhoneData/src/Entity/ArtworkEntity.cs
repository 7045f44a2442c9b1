/*
 * An artwork image of a track, by its path on the device.
 */
using System;

namespace calriVio.Core.iPhoneData.Entity
{
    [Serializable]
    public class ArtworkEntity
    {
        public string FilePath { get; set; } = "";
    }

    /// <summary>A file or folder of the device, by its name and device path.</summary>
    [Serializable]
    public class FileInfoEntity
    {
        public string FileName { get; set; } = "";
        public string FilePath { get; set; } = "";
    }
}

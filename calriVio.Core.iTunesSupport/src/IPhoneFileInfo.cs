using System;

namespace calriVio.Core.iTunesSupport
{
    /// <summary>
    /// Details of one file or app on the phone. Size is a byte count; FileSize is a separate string
    /// that is not kept in step with Size.
    /// </summary>
    public class IPhoneFileInfo
    {
        /// <summary>
        ///  type of iphone file
        /// </summary>
        public FileType Type { get; set; }
        /// <summary>
        ///  size
        /// </summary>
        public long Size { get; set; }

        public string FileSize { get; set; }
        /// <summary>
        ///  path
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// file name
        /// </summary>
        public string Name { get; set; }

        public byte[] Icon { get; set; }

        public string AppleID { get; set; }
        public string bundleVersion { get; set; }
        public long LastEdited { get; set; }
        public long BirthTime { get; set; }

        public string AppKey { get; set; }
    }
}

namespace calriVio.Core.BackupManifestCache.Model
{
    public class EncryptMediaRecord
    {
        /// <summary>
        /// FileName within the backup, e.g DCIM/130APPLE/IMG_0001.JPG
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// encrypted path in backup
        /// </summary>
        public string LocalPath { get; set; }

        /// <summary>
        /// decrypt local path
        /// </summary>
        public string LocalDecryptPath { get; set; }
        public string Photo_AlbumName { get; set; }
        public int Photo_AlbumKey { get; set; }
    }
}

/*
 * Plain data record linking an encrypted media file's local path to its decrypted path and photo
 * album.
 */
namespace DecryptBackup.Model
{
   public class EncryptMediaRecord
    {
        public string FileName { get; set; }

        public string LocalPath { get; set; }

        public string LocalDecryptPath { get; set; }

        public string Photo_AlbumName { get; set; }

        public int Photo_AlbumKey { get; set; }
    }
}

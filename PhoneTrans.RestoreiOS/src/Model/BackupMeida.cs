/*
 * A media file kept beside a backup (BackupMedia's folders): its path, and the MD5 and extension
 * that the restore's media pass fills in to tell files apart.
 */
namespace PhoneTrans.RestoreiOS.Model
{
    public class BackupMeida
    {
        public string Path { get; set; }
        public string MD5 { get; set; }
        public string Extension { get; set; }
    }
}

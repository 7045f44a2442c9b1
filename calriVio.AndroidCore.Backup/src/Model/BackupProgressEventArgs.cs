/*
 * A progress report from one converter; progress is a percent from 0 to 100.
 */
namespace calriVio.AndroidCore.Backup.Model
{
    public class BackupProgressEventArgs
    {
        public string TaskId { get; set; }
        public double progress { get; set; }

        public string Name { get; set; }
        public BackupProgressEventArgs()
        {
        }
    }
}

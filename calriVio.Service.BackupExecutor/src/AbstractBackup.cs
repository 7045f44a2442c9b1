/*
 * Declares an abstract base with a backup folder and overridable, empty media backup and restore
 * hooks.
 */
namespace calriVio.Service.BackupExecutor
{
    abstract class AbstractBackup
    {

        protected string _backupDir;

        protected virtual void BackupMeida()
        {
        }

        protected virtual void RestoreMeida()
        {
        }

    }
}

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using calriVio.DB.DataAccessBase.Database;

namespace calriVio.DB.BackupRecord
{
    /// <summary>
    /// The record database of the backups made on this computer and of the Google Drive backups
    /// downloaded to it. The file is created on first write.
    /// </summary>
    public class BackupInfoRecordDb : DbContext
    {
        public BackupInfoRecordDb(string dbPath)
            : base(dbPath, false) { }

        public List<BackupInfo> GetBackupInfo(Expression<Func<BackupInfo, bool>> expression)
        {
            return Db.Queryable<BackupInfo>().Where(expression ?? (i => true)).ToList();
        }

        public int InsertBackupInfo(BackupInfo info)
        {
            return Db.Insertable(info).ExecuteReturnIdentity();
        }

        public int RemoveBackupInfo(int id)
        {
            return Db.Deleteable<BackupInfo>().Where(i => i.ID == id).ExecuteCommand();
        }

        /// <summary>
        /// Null when there is no such backup or it has no key.
        /// </summary>
        public byte[] GetEncryptKey(int id)
        {
            List<BackupInfo> infos = GetBackupInfo(i => i.ID == id);
            return infos.Count > 0 ? infos[0].ENCRYPTKEY : null;
        }

        public List<GoogleBackupInfo> GetGoogleBackupInfo()
        {
            return Db.Queryable<GoogleBackupInfo>().ToList();
        }

        public int InsertGoogleBackupInfo(GoogleBackupInfo info)
        {
            return Db.Insertable(info).ExecuteReturnIdentity();
        }

        public int UpdateGoogleInfo(int id, byte[] key)
        {
            return Db.Updateable<GoogleBackupInfo>().SetColumns(i => new GoogleBackupInfo() { key = key }).Where(i => i.ID == id).ExecuteCommand();
        }

        public int UpdateGoogleInfo(int id, int callCount, int chatCount)
        {
            return Db.Updateable<GoogleBackupInfo>().SetColumns(i => new GoogleBackupInfo() { CallCount = callCount, ChatCount = chatCount }).Where(i => i.ID == id).ExecuteCommand();
        }

        public int RemoveGoogleBackupInfo(int id)
        {
            return Db.Deleteable<GoogleBackupInfo>().Where(i => i.ID == id).ExecuteCommand();
        }
    }
}

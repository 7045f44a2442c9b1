using System.Data;
using calriVio.DB.BackupRecord.BackupRecordEntity;
using calriVio.DB.DataAccessBase.Database;

namespace calriVio.DB.BackupRecord
{
    /// <summary>
    /// The account database of a device backup (HomeDomain Library/Accounts/Accounts3.sqlite).
    /// </summary>
    public class BackupAccountDb : DbContext
    {
        public BackupAccountDb(string dbPath)
            : base(dbPath, true) { }

        /// <summary>
        /// The App Store account: its Apple ID and its archived store front. Empty (both null) when
        /// the device has no App Store account.
        /// </summary>
        public BackupAccount GetBackupInfo()
        {
            BackupAccount account = new BackupAccount();
            using (IDataReader reader = Db.Ado.GetDataReader(
                "SELECT a.ZUSERNAME, p.ZVALUE FROM ZACCOUNT a JOIN ZACCOUNTTYPE t ON a.ZACCOUNTTYPE = t.Z_PK " +
                "LEFT JOIN ZACCOUNTPROPERTY p ON p.ZOWNER = a.Z_PK AND p.ZKEY = 'storefrontID' " +
                "WHERE t.ZIDENTIFIER = 'com.apple.account.iTunesStore'"))
            {
                if (reader.Read())
                {
                    account.NULL = reader.IsDBNull(0) ? null : reader.GetString(0);
                    account.data = reader.IsDBNull(1) ? null : (byte[])reader.GetValue(1);
                }
            }
            return account;
        }
    }
}

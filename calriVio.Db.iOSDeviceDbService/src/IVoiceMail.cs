using System;
using System.Collections.Generic;
using calriVio.DB.iOSModel.VoiceMail;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader and writer of a backup's voicemail.db.
    /// </summary>
    public interface IVoiceMail : IDBBase
    {
        List<voicemailModel> GetVoiceMail();

        List<sqlite_sequenceModel> GetSqlite_Sequence();

        List<_SqliteDatabasePropertiesModel> Get_SqliteDatabaseProperties();

        long InsertVoiceMails(List<voicemailModel> voicemails, Action<long> countEvent);

        long InsertVoiceMail(voicemailModel voicemail);

        long InsertSqlite_Sequence(List<sqlite_sequenceModel> sqlite_sequences);

        void Insert_SqliteDatabaseProperties(List<_SqliteDatabasePropertiesModel> _SqliteDatabaseProperties);

        void Update_SqliteProperties(string key, string value);

        void DeleteVoicemail(voicemailModel exist);
    }
}

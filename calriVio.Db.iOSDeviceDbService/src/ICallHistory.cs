using System;
using System.Collections.Generic;
using calriVio.DB.iOSModel.CallHistoryModel;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader and writer of a backup's call history store.
    /// </summary>
    public interface ICallHistory : IDBBase
    {
        List<ZCALLRECORDModel> GetZCALLRECORD();

        List<ZHANDLEModel> GetZHANDLES();

        List<Z_2REMOTEPARTICIPANTHANDLESModel> GetZ_2REMOTEPARTICIPANTHANDLES();

        List<Z_PRIMARYKEYModel> getPRIMARYKEY();

        long InsertZCALLRECORD(List<ZCALLRECORDModel> zCALLRECORDs, Action<long> action);

        long InsertZHANDLE(List<ZHANDLEModel> zHANDLEs);

        long InsertZCALLRECORD(ZCALLRECORDModel zCALLRECORD);

        long InsertZHANDLE(ZHANDLEModel zHANDLEs);

        long InsertZ_2REMOTEPARTICIPANTHANDLES(Z_2REMOTEPARTICIPANTHANDLESModel join);

        void UpdateZ_PRIMARYKEY(string Name, long Value);

        List<callModel> GetCalls();
    }
}

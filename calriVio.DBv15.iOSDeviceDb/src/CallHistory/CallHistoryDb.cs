/*
 * Reads, inserts and wipes call records, their handles and the Z_2REMOTEPARTICIPANTHANDLES join
 * table, reads Z_PRIMARYKEY, and updates its Z_MAX by name. Reads map entities to models with
 * iOSEntityToModel, and writes map models back with ModelToiOSEntity. List inserts use
 * CycleInsert, with Z_PK as the key selector on the two tables that have one. Single-row inserts
 * leave Z_PK for SQLite to assign and return it. ClearTable empties the three data tables in one
 * transaction but leaves Z_PRIMARYKEY as it was.
 */
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.DataAccessBase.Database;
using calriVio.DBv15.Entity.CallHistoryEntity;
using calriVio.DB.iOSModel.CallHistoryModel;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.DBv15.iOSDeviceDb.CallHistory
{
    public class CallHistoryDb : DbContext,ICallHistory,IDBBase
    {
        public CallHistoryDb(string dbPath) : base(dbPath, true) { }

        #region 清空ZCALLRECORD表
        /// <summary>
        /// Being public, this is what IDBBase.ClearTable maps to. It deletes every row of the three
        /// tables in one SqlSugar transaction after ClearTrigger. Z_PRIMARYKEY is not touched, so
        /// its Z_MAX values keep their old numbers.
        /// </summary>
        public void ClearTable()
        {
            Db.BeginTran();
            ClearTrigger();
            this.Db.Deleteable<ZCALLRECORD>().ExecuteCommand();
            this.Db.Deleteable<ZHANDLE>().ExecuteCommand();
            this.Db.Deleteable<Z_2REMOTEPARTICIPANTHANDLES>().ExecuteCommand();          
            Db.CommitTran();
        }
        #endregion

        #region 获取字段
        public List<ZCALLRECORDModel> GetZCALLRECORD()
        {
            // The column list names every field so that ZDATE can be wrapped in CAST(... AS
            // DOUBLE) and aliased back to ZDATE for mapping. SQLite then returns a REAL whatever
            // storage class a row holds; for example, a stored integer 700000000 comes back as
            // 700000000.0. The \r\n\t sequences are only whitespace inside the SQL.
            return iOSEntityToModel<List<ZCALLRECORDModel>>(Db.Queryable<ZCALLRECORD>().Select("Z_PK,\r\n\tZ_ENT,\r\n\tZ_OPT,\r\n\tZANSWERED,\r\n\tZCALL_CATEGORY,\r\n\tZCALLTYPE,\r\n\tZDISCONNECTED_CAUSE,\r\n\tZFACE_TIME_DATA,\r\n\tZFILTERED_OUT_REASON,\r\n\tZHANDLE_TYPE,\r\n\tZJUNKCONFIDENCE,\r\n\tZNUMBER_AVAILABILITY,\r\n\tZORIGINATED,\r\n\tZREAD,\r\n\tZVERIFICATIONSTATUS,\r\n\tCAST(ZDATE AS DOUBLE) AS ZDATE,\r\n\tZDURATION,\r\n\tZISO_COUNTRY_CODE,\r\n\tZLOCATION,\r\n\tZNAME,\r\n\tZSERVICE_PROVIDER,\r\n\tZUNIQUE_ID,\r\n\tZLOCALPARTICIPANTUUID,\r\n\tZOUTGOINGLOCALPARTICIPANTUUID,\r\n\tZPARTICIPANTGROUPUUID,\r\n\tZADDRESS").ToList());
        }
        public List<ZHANDLEModel> GetZHANDLES()
        {
            return iOSEntityToModel<List<ZHANDLEModel>>(Db.Queryable<ZHANDLE>().ToList());
        }
        public List<Z_2REMOTEPARTICIPANTHANDLESModel> GetZ_2REMOTEPARTICIPANTHANDLES()
        {
            return iOSEntityToModel<List<Z_2REMOTEPARTICIPANTHANDLESModel>>(Db.Queryable<Z_2REMOTEPARTICIPANTHANDLES>().ToList());
        }

        public List<Z_PRIMARYKEYModel> getPRIMARYKEY()
        {
            // Unlike the other tables, Z_PRIMARYKEY is only read here and updated by name below,
            // never inserted or cleared.
            return iOSEntityToModel<List<Z_PRIMARYKEYModel>>(Db.Queryable<Z_PRIMARYKEY>().ToList());
        }
        #endregion

        #region 插入记录

        public long InsertZCALLRECORD(List<ZCALLRECORDModel> zCALLRECORDs, Action<long> action)
        {
            // The call-record and handle lists pass Z_PK as the key selector, while the join table
            // below passes null. Only this overload forwards the caller's Action<long>.
            return CycleInsert<ZCALLRECORDModel, ZCALLRECORD>(zCALLRECORDs, i => i.Z_PK, action);
        }
        public long InsertZHANDLE(List<ZHANDLEModel> zHANDLEs)
        {
            return CycleInsert<ZHANDLEModel, ZHANDLE>(zHANDLEs, i => i.Z_PK);
        }
        public long InsertZ_2REMOTEPARTICIPANTHANDLES(List<Z_2REMOTEPARTICIPANTHANDLESModel> joins)
        {
            return CycleInsert<Z_2REMOTEPARTICIPANTHANDLESModel, Z_2REMOTEPARTICIPANTHANDLES>(joins, null);
        }
        public long InsertZCALLRECORD(ZCALLRECORDModel zCALLRECORD)
        {
            // In SqlSugar, ExecuteReturnIdentity yields an int, which is widened to long here. The
            // message tables use the BigIdentity call instead.
            return Db.Insertable(ModelToiOSEntity<ZCALLRECORD>(zCALLRECORD)).IgnoreColumns(p => p.Z_PK).ExecuteReturnIdentity();
        }

        public long InsertZHANDLE(ZHANDLEModel zHANDLEs)
        {
            return Db.Insertable(ModelToiOSEntity<ZHANDLE>(zHANDLEs)).IgnoreColumns(p => p.Z_PK).ExecuteReturnIdentity();
        }
        public long InsertZ_2REMOTEPARTICIPANTHANDLES(Z_2REMOTEPARTICIPANTHANDLESModel join)
        {
            // No column is ignored, so every field of the join row is written as the model gives
            // it.
            return Db.Insertable(ModelToiOSEntity<Z_2REMOTEPARTICIPANTHANDLES>(join)).ExecuteReturnIdentity();
        }
        #endregion

        #region 修改主键
        public void UpdateZ_PRIMARYKEY(string Name, long Value)
        {
            // Sets Z_MAX on every row whose Z_NAME equals Name; for example, Name "X" with Value
            // 42 makes Z_MAX 42 on those rows. A name with no matching row changes nothing. No
            // comparison is made, so Value may also be lower than the current Z_MAX.
            this.Db.Updateable<Z_PRIMARYKEY>().SetColumns(it => new Z_PRIMARYKEY() { Z_MAX = Value }).Where(it => it.Z_NAME.Equals(Name)).ExecuteCommand();
        }
        #endregion

        public List<callModel> GetCalls()
        {
            return null;
        }

        #region Idbase实现
        /// <summary>
        /// These explicit implementations forward to DbContext. ClearTable needs none because the
        /// public method above covers it.
        /// </summary>
        void IDBBase.CheckPoint()
        {
            base.CheckPoint();
        }

        void IDBBase.CreateTrigger()
        {
            base.CreateTrigger();
        }

        void IDBBase.ClearTrigger()
        {
            base.ClearTrigger();
        }

        void IDBBase.BeginTran()
        {
            base.BeginTran();
        }

        void IDBBase.CommitTran()
        {
            base.CommitTran();
        }

        void IDBBase.RollBackTrans()
        {
            base.RollBackTrans();
        }

        #endregion
    }
}

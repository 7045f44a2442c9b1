/*
 * Reads and clears the notes database and keeps a lookup from entity name to Z_ENT, built once in
 * the constructor from the Z_PRIMARYKEY table. Reads map ZNOTE, ZNOTEBODY and Z_PRIMARYKEY rows to
 * shared models through iOSEntityToModel. UpdateZ_PrimaryKey writes Z_MAX back into Z_PRIMARYKEY,
 * and ClearTable empties ZNOTE and ZNOTEBODY.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.DataAccessBase;
using calriVio.DB.iOSModel.NoteModel;
using calriVio.DB.iOSModel.NoteLowModel;
using calriVio.DBv7.Entity.NoteEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace calriVio.DBv7.iOSDeviceDb.Note
{
    /// <summary>
    /// 备忘录
    /// </summary>
    public class NoteDb : DbContext, INote
    {
        bool _isNew = true;

        public NoteDb(string dbPath)
            : base(dbPath, true)
        {
            // Runs during construction, so the database must already hold Z_PRIMARYKEY when the
            // object is created. ZENTDic is usable here because field initializers run before the
            // constructor body.
            foreach (var k in GetPRIMARYKEY().ToList())
            {
                // Because this uses indexer assignment, a repeated Z_NAME overwrites the earlier
                // entry instead of throwing, and the last row read wins.
                ZENTDic[k.Z_NAME] = k.Z_ENT;
            }
        }

        /// <summary>
        /// 清空表
        /// </summary>
        public void ClearTable()
        {
            // ClearTrigger is called before the two deletes, and every row of both tables is
            // removed rather than a filtered set.
            ClearTrigger();

            Db.Deleteable<ZNOTE>().ExecuteCommand();
            Db.Deleteable<ZNOTEBODY>().ExecuteCommand();
        }

        private Dictionary<string, long?> ZENTDic = new Dictionary<string, long?>();

        public List<ZICCLOUDSYNCINGOBJECTModel> GetNoteObject()
        {
            return null;
        }

        public List<Z_PRIMARYKEYModel> GetPRIMARYKEY()
        {
            return iOSEntityToModel<List<Z_PRIMARYKEYModel>>(Db.Queryable<Z_PRIMARYKEY>().ToList());
        }

        public List<ZICNOTEDATAModel> GetNOTEDATA()
        {
            return null;
        }

        public long GetZICCLOUDSTATEMaxRowId()
        {
            return 0;
        }

        public long GetZICCLOUDSYNCINGOBJECTMaxRowId()
        {
            return 0;
        }

        public void UpdateZICCLOUDSYNCINGOBJECT(ZICCLOUDSYNCINGOBJECTModel exist)
        {
        }

        public long InsertZICCLOUDSYNCINGOBJECT(ZICCLOUDSYNCINGOBJECTModel model)
        {
            return 0;
        }

        public long InsertZICCLOUDSTATE(ZICCLOUDSTATEModel model)
        {
            return -1;
        }

        public long InsertZICNOTEDATA(ZICNOTEDATAModel model)
        {
            return -1;
        }

        public void UpdateZICNOTEDATA(ZICNOTEDATAModel model)
        {
        }
        public void UpdateZ_PrimaryKey(long Name, long Value)
        {
            // Name is matched against Z_ENT, not Z_NAME, and Value is narrowed to int before being
            // stored in Z_MAX. No row is inserted when no Z_ENT matches.
            Db.Updateable<Z_PRIMARYKEY>().SetColumns(it => new Z_PRIMARYKEY() { Z_MAX = (int)Value }).Where(it => it.Z_ENT.Equals(Name)).ExecuteCommand();
        }

        public List<ZNOTEModel> GetNotes()
        {
            // ZCREATIONDATE and ZMODIFICATIONDATE are cast to double and aliased back so they
            // still map by name, and columns not listed here are not read.
            return iOSEntityToModel<List<ZNOTEModel>>(Db.Queryable<ZNOTE>().Select("Z_PK,\r\n" +
    "    Z_ENT,\r\n" +
    "    Z_OPT,\r\n" +
    "    ZCONTAINSCJK,\r\n" +
    "    ZCONTENTTYPE,\r\n" +
    "    ZDELETEDFLAG,\r\n" +
    "    ZEXTERNALFLAGS,\r\n" +
    "    ZEXTERNALSEQUENCENUMBER,\r\n" +
    "    ZEXTERNALSERVERINTID,\r\n" +
    "    ZINTEGERID,\r\n" +
    "    ZISBOOKKEEPINGENTRY,\r\n" +
    "    ZBODY,\r\n" +
    "    ZSTORE,\r\n" +
    "    CAST(ZCREATIONDATE AS DOUBLE) AS ZCREATIONDATE,\r\n" +
    "    CAST(ZMODIFICATIONDATE AS DOUBLE) AS ZMODIFICATIONDATE,\r\n" +
    "    ZAUTHOR,\r\n" +
    "    ZGUID,\r\n" +
    "    ZSERVERID,\r\n" +
    "    ZSUMMARY,\r\n" +
    "    ZTITLE").ToList());
        }

        public List<ZNOTEBODYModel> GetNoteBodies()
        {
            return iOSEntityToModel<List<ZNOTEBODYModel>>(Db.Queryable<ZNOTEBODY>().ToList());
        }

        public  bool CheckHasData()
        {
            // Returns true as soon as ZNOTE holds at least one row; ZNOTEBODY is not checked.
            return Db.Queryable<ZNOTE>().Any();
        }
    }
}

/*
 * Reads library asset rows from a book database into model objects, keeping only rows with certain
 * content types and states, and forwards IDBBase calls to the shared DbContext base.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.iOSModel.BookModel;
using calriVio.DBv12.Entity;
using calriVio.DBv12.Entity.BooksEntity;
using calriVio.Db.iOSDeviceDbService;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace calriVio.DBv12.iOSDeviceDb.Books
{
    public class BooksDb : DbContext, IBooks
    {
        public BooksDb(string dbPath) : base(dbPath, true) { }


        public List<ZBKLIBRARYASSETModel> GetZBKLIBRARYASSET()
        {
            // The raw select list fetches only these columns, so the entity's other properties
            // keep their defaults, and CAST makes ZCREATIONDATE arrive as a floating-point number.
            // Both In filters must hold, so a row with ZCONTENTTYPE 2 is dropped even when its
            // ZSTATE is 1.
            return iOSEntityToModel<List<ZBKLIBRARYASSETModel>>(Db.Queryable<ZBKLIBRARYASSET>()
                .Select(@"Z_PK,
ZCONTENTTYPE,
ZFILESIZE,
CAST(ZCREATIONDATE AS DOUBLE) AS ZCREATIONDATE,
ZAUTHOR,
ZBOOKDESCRIPTION,
ZBOOKMARKSSERVERVERSION,
ZCOMMENTS,
ZCOVERURL,
ZCOVERWRITINGMODE,
ZEPUBID,
ZFAMILYID,
ZGENRE,
ZGROUPING,
ZPATH,
ZTITLE")
                .In(i => i.ZCONTENTTYPE, new long[] { 0, 1, 3, 4 })
                .In(i => i.ZSTATE, new long[] { 1, 2 })
                .ToList()
                );
        }


        #region IDBBase

        void IDBBase.CheckPoint()
        {
            CheckPoint();
        }

        void IDBBase.ClearTable()
        {
            ClearTable();
        }

        void IDBBase.CreateTrigger()
        {
            CreateTrigger();
        }

        void IDBBase.ClearTrigger()
        {
            ClearTrigger();
        }

        void IDBBase.BeginTran()
        {
            BeginTran();
        }

        void IDBBase.CommitTran()
        {
            CommitTran();
        }

        void IDBBase.RollBackTrans()
        {
            RollBackTrans();
        }

        #endregion
    }
}

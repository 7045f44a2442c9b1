/*
 * Reads the book library asset table of a books SQLite database into models. Its one query selects
 * an explicit column list, casts the date columns to floating point, keeps only rows whose content
 * type and state fall in fixed sets, and converts the entities with iOSEntityToModel. The IDBBase
 * members below forward checkpoint, table clearing, trigger and transaction calls to the members
 * DbContext provides.
 */
using System.Collections.Generic;
using calriVio.DBv15.Entity.BooksEntity;
using SqlSugar;

namespace calriVio.DBv15.iOSDeviceDb.Books
{
    /// <summary>
    /// 图书
    /// </summary>
    public class BooksDb : DB.DataAccessBase.Database.DbContext, Db.iOSDeviceDbService.IBooks
    {
        /// <summary>
        /// 数据库构造
        /// </summary>
        /// <param name="dbPath"></param>
        public BooksDb(string dbPath)
            : base(dbPath, true)
        { }

        /// <summary>
        /// 获取ZBKLIBRARYASSET的数据
        /// </summary>
        /// <returns></returns>
        public List<DB.iOSModel.BookModel.ZBKLIBRARYASSETModel> GetZBKLIBRARYASSET()
        {
            // The select string names each column, so every name must exist in the device's table
            // or SQLite rejects the query. Each date column is CAST AS DOUBLE so it reaches the
            // entity as a floating-point number even when a row stores it as an integer or text.
            // The two In filters are combined with AND: a row with ZCONTENTTYPE 1 and ZSTATE 2 is
            // kept, while one with ZCONTENTTYPE 2 or ZSTATE 0 is dropped, and a NULL in either
            // column never matches IN.
            return (List<DB.iOSModel.BookModel.ZBKLIBRARYASSETModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.BookModel.ZBKLIBRARYASSETModel>>(Db.Queryable<ZBKLIBRARYASSET>()
                .Select(
@"Z_PK,
Z_ENT,
Z_OPT,
ZCANREDOWNLOAD,
ZCOMPUTEDRATING,
ZCONTENTTYPE,
ZDESKTOPSUPPORTLEVEL,
ZDIDRUNFORYOUENDOFBOOKEXPERIENCE,
ZDIDWARNABOUTDESKTOPSUPPORT,
ZFILESIZE,
ZGENERATION,
ZISDEVELOPMENT,
ZISEPHEMERAL,
ZISEXPLICIT,
ZISFINISHED,
ZISHIDDEN,
ZISLOCKED,
ZISNEW,
ZISPROOF,
ZISSAMPLE,
ZISSTOREAUDIOBOOK,
ZISTRACKEDASRECENT,
ZMETADATAMIGRATIONVERSION,
ZNOTFINISHED,
ZPAGECOUNT,
ZRATING,
ZSERIESISCLOUDONLY,
ZSERIESISHIDDEN,
ZSERIESNEXTFLAG,
ZSERIESSORTKEY,
ZSORTKEY,
ZSTATE,
ZTASTE,
ZTASTESYNCEDTOSTORE,
ZLOCALONLYSERIESITEMSPARENT,
ZPURCHASEDANDLOCALPARENT,
ZSERIESCONTAINER,
CAST(ZASSETDETAILSMODIFICATIONDATE AS DOUBLE) AS ZASSETDETAILSMODIFICATIONDATE,
ZBOOKHIGHWATERMARKPROGRESS,
CAST(ZBOOKMARKSSERVERMAXMODIFICATIONDATE AS DOUBLE) AS ZBOOKMARKSSERVERMAXMODIFICATIONDATE,
CAST(ZCREATIONDATE AS DOUBLE) AS ZCREATIONDATE,
CAST(ZDATEFINISHED AS DOUBLE) AS ZDATEFINISHED,
ZDURATION, 
CAST(ZEXPECTEDDATE AS DOUBLE) AS ZEXPECTEDDATE,
CAST(ZFILEONDISKLASTTOUCHDATE AS DOUBLE) AS ZFILEONDISKLASTTOUCHDATE,
CAST(ZLASTENGAGEDDATE AS DOUBLE) AS ZLASTENGAGEDDATE,
CAST(ZLASTOPENDATE AS DOUBLE) AS ZLASTOPENDATE,
CAST(ZLOCATIONSERVERMAXMODIFICATIONDATE AS DOUBLE) AS ZLOCATIONSERVERMAXMODIFICATIONDATE,
CAST(ZMODIFICATIONDATE AS DOUBLE) AS ZMODIFICATIONDATE,
CAST(ZPURCHASEDATE AS DOUBLE) AS ZPURCHASEDATE,
ZREADINGPROGRESS,
CAST(ZRELEASEDATE AS DOUBLE) AS ZRELEASEDATE,
CAST(ZUPDATEDATE AS DOUBLE) AS ZUPDATEDATE,
ZVERSIONNUMBER,
ZACCOUNTID,
ZASSETID,
ZAUTHOR,
ZBOOKDESCRIPTION,
ZBOOKMARKSSERVERVERSION,
ZCOMMENTS,
ZCOVERURL,
ZCOVERWRITINGMODE,
ZDATASOURCEIDENTIFIER,
ZDOWNLOADEDDSID,
ZEPUBID,
ZFAMILYID,
ZGENRE,
ZGROUPING,
ZKIND,
ZLANGUAGE,
ZLOCATIONSERVERVERSION,
ZPAGEPROGRESSIONDIRECTION,
ZPATH,
ZPERMLINK,
ZPURCHASEDDSID,
ZSEQUENCEDISPLAYNAME,
ZSERIESID,
ZSERIESSTACKIDS,
ZSORTAUTHOR,
ZSORTTITLE,
ZSTOREID,
ZTEMPORARYASSETID,
ZTITLE,
ZVERSIONNUMBERHUMANREADABLE,
ZYEAR ")
                .In(it => it.ZCONTENTTYPE, new long[] { 0, 1, 3, 4 })
                .In(it => it.ZSTATE, new long[] { 1, 2 }).ToList());
        }

        /// <summary>
        /// Explicit members can't be named through this, so this.CheckPoint() binds to DbContext's
        /// CheckPoint and does not recurse.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.CheckPoint()
        {
            this.CheckPoint();
        }

        /// <summary>
        /// BooksDb declares no ClearTable of its own, so this reaches the one inherited from
        /// DbContext.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.ClearTable()
        {
            this.ClearTable();
        }


        void Db.iOSDeviceDbService.IDBBase.CreateTrigger()
        {
            this.CreateTrigger();
        }

        void Db.iOSDeviceDbService.IDBBase.ClearTrigger()
        {
            this.ClearTrigger();
        }

        /// <summary>
        /// Forwards to the inherited BeginTran, which must come before CommitTran or RollBackTrans.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.BeginTran()
        {
            this.BeginTran();
        }


        void Db.iOSDeviceDbService.IDBBase.CommitTran()
        {
            this.CommitTran();
        }


        void Db.iOSDeviceDbService.IDBBase.RollBackTrans()
        {
            this.RollBackTrans();
        }
    }
}

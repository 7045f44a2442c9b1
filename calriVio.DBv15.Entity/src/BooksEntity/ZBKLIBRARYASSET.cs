/*
 * Holds one row of the Books library asset table as a flat set of auto-properties, one per column,
 * with no logic or validation. Each property's type follows the column's storage: long for
 * integers, double for reals, string for text. Nullable wraps every value-typed column except
 * Z_PK, so a NULL in any other numeric column can be held without a default standing in for it.
 * Property names match the column names exactly, including the Z prefix Core Data adds.
 */
namespace calriVio.DBv15.Entity.BooksEntity
{
    using System;
    
    
    /// <summary>
    /// This class represents an entity of the Core Data entity <b>ZBKLIBRARYASSET</b>
    /// </summary>
    public class ZBKLIBRARYASSET
    {
        /// <summary>
        /// Core Data gives every row an integer primary key, so this is the one non-nullable
        /// member. It is unique only within this table, not across the whole store.
        /// </summary>
        public long Z_PK { get; set; }
        /// <summary>
        /// Entity number for the row. The same numbers appear in Z_PRIMARYKEY.Z_ENT, which is where
        /// a row's entity is tied to its entity name.
        /// </summary>
        public Nullable<long> Z_ENT { get; set; }
        /// <summary>
        /// Core Data's per-row version counter, which it raises on each saved change. It is carried
        /// as read and is not interpreted here.
        /// </summary>
        public Nullable<long> Z_OPT { get; set; }
        /// <summary>
        /// SQLite has no boolean type, so flag-like columns such as this one arrive as 64-bit
        /// integers. Test them against zero rather than casting to bool, and treat null as absent,
        /// not as false.
        /// </summary>
        public Nullable<long> ZCANREDOWNLOAD { get; set; }
        public Nullable<long> ZCOMPUTEDRATING { get; set; }
        public Nullable<long> ZCONTENTTYPE { get; set; }
        public Nullable<long> ZDESKTOPSUPPORTLEVEL { get; set; }
        public Nullable<long> ZDIDRUNFORYOUENDOFBOOKEXPERIENCE { get; set; }
        public Nullable<long> ZDIDWARNABOUTDESKTOPSUPPORT { get; set; }
        /// <summary>
        /// Uses long rather than int so that large values fit: 3,221,225,472 fits in long but would
        /// overflow int, whose maximum is 2,147,483,647.
        /// </summary>
        public Nullable<long> ZFILESIZE { get; set; }
        public Nullable<long> ZGENERATION { get; set; }
        public Nullable<long> ZISDEVELOPMENT { get; set; }
        public Nullable<long> ZISEPHEMERAL { get; set; }
        public Nullable<long> ZISEXPLICIT { get; set; }
        public Nullable<long> ZISFINISHED { get; set; }
        public Nullable<long> ZISHIDDEN { get; set; }
        public Nullable<long> ZISLOCKED { get; set; }
        public Nullable<long> ZISNEW { get; set; }
        public Nullable<long> ZISPROOF { get; set; }
        public Nullable<long> ZISSAMPLE { get; set; }
        public Nullable<long> ZISSTOREAUDIOBOOK { get; set; }
        public Nullable<long> ZISTRACKEDASRECENT { get; set; }
        public Nullable<long> ZMETADATAMIGRATIONVERSION { get; set; }
        public Nullable<long> ZNOTFINISHED { get; set; }
        public Nullable<long> ZPAGECOUNT { get; set; }
        public Nullable<long> ZRATING { get; set; }
        public Nullable<long> ZSERIESISCLOUDONLY { get; set; }
        public Nullable<long> ZSERIESISHIDDEN { get; set; }
        public Nullable<long> ZSERIESNEXTFLAG { get; set; }
        public Nullable<long> ZSERIESSORTKEY { get; set; }
        public Nullable<long> ZSORTKEY { get; set; }
        public Nullable<long> ZSTATE { get; set; }
        public Nullable<long> ZTASTE { get; set; }
        public Nullable<long> ZTASTESYNCEDTOSTORE { get; set; }
        public Nullable<long> ZLOCALONLYSERIESITEMSPARENT { get; set; }
        public Nullable<long> ZPURCHASEDANDLOCALPARENT { get; set; }
        public Nullable<long> ZSERIESCONTAINER { get; set; }
        /// <summary>
        /// Real-valued columns map to double. Core Data stores timestamps as seconds counted from
        /// its own reference date, so these are not Unix times and need that offset applied before
        /// they are shown as dates.
        /// </summary>
        public Nullable<double> ZASSETDETAILSMODIFICATIONDATE { get; set; }
        public Nullable<double> ZBOOKHIGHWATERMARKPROGRESS { get; set; }
        public Nullable<double> ZBOOKMARKSSERVERMAXMODIFICATIONDATE { get; set; }
        public Nullable<double> ZCREATIONDATE { get; set; }
        public Nullable<double> ZDATEFINISHED { get; set; }
        public Nullable<double> ZDURATION { get; set; }
        public Nullable<double> ZEXPECTEDDATE { get; set; }
        public Nullable<double> ZFILEONDISKLASTTOUCHDATE { get; set; }
        public Nullable<double> ZLASTENGAGEDDATE { get; set; }
        public Nullable<double> ZLASTOPENDATE { get; set; }
        public Nullable<double> ZLOCATIONSERVERMAXMODIFICATIONDATE { get; set; }
        public Nullable<double> ZMODIFICATIONDATE { get; set; }
        public Nullable<double> ZPURCHASEDATE { get; set; }
        public Nullable<double> ZREADINGPROGRESS { get; set; }
        public Nullable<double> ZRELEASEDATE { get; set; }
        public Nullable<double> ZUPDATEDATE { get; set; }
        public Nullable<double> ZVERSIONNUMBER { get; set; }
        /// <summary>
        /// Text columns map to string, which is a reference type and needs no Nullable wrapper; a
        /// NULL column is simply null.
        /// </summary>
        public string ZACCOUNTID { get; set; }
        public string ZASSETID { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZBOOKDESCRIPTION { get; set; }
        public string ZBOOKMARKSSERVERVERSION { get; set; }
        public string ZCOMMENTS { get; set; }
        public string ZCOVERURL { get; set; }
        public string ZCOVERWRITINGMODE { get; set; }
        public string ZDATASOURCEIDENTIFIER { get; set; }
        public string ZDOWNLOADEDDSID { get; set; }
        public string ZEPUBID { get; set; }
        public string ZFAMILYID { get; set; }
        public string ZGENRE { get; set; }
        public string ZGROUPING { get; set; }
        public string ZKIND { get; set; }
        public string ZLANGUAGE { get; set; }
        public string ZLOCATIONSERVERVERSION { get; set; }
        public string ZPAGEPROGRESSIONDIRECTION { get; set; }
        public string ZPATH { get; set; }
        public string ZPERMLINK { get; set; }
        public string ZPURCHASEDDSID { get; set; }
        public string ZSEQUENCEDISPLAYNAME { get; set; }
        public string ZSERIESID { get; set; }
        public string ZSERIESSTACKIDS { get; set; }
        public string ZSORTAUTHOR { get; set; }
        public string ZSORTTITLE { get; set; }
        public string ZSTOREID { get; set; }
        public string ZTEMPORARYASSETID { get; set; }
        public string ZTITLE { get; set; }
        public string ZVERSIONNUMBERHUMANREADABLE { get; set; }
        public string ZYEAR { get; set; }
    }
}

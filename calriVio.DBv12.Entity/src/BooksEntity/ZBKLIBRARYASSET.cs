/*
 * Represents a ZBKLIBRARYASSET row, the widest class in this set, with one property per column
 * grouped by type. Z_PK is the only required value; integer columns come first, then doubles, then
 * text, each nullable so a NULL column reads as null. Callers get raw stored values, since no
 * property converts, validates or computes anything.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.BooksEntity
{
    public class ZBKLIBRARYASSET
    {
        /// <summary>
        /// As the only non-nullable property, Z_PK guarantees every row read through this class
        /// carries an integer key.
        /// </summary>
        public Int64 Z_PK { get; set; }
        public Nullable<Int64> Z_ENT { get; set; }
        public Nullable<Int64> Z_OPT { get; set; }
        /// <summary>
        /// From here through ZSERIESCONTAINER every column is a nullable Int64; the ZIS and ZDID
        /// columns are integers, not bool, so whatever number the column holds is returned as is.
        /// </summary>
        public Nullable<Int64> ZCANREDOWNLOAD { get; set; }
        public Nullable<Int64> ZCOMPUTEDRATING { get; set; }
        public Nullable<Int64> ZCONTENTTYPE { get; set; }
        public Nullable<Int64> ZDESKTOPSUPPORTLEVEL { get; set; }
        public Nullable<Int64> ZDIDRUNFORYOUENDOFBOOKEXPERIENCE { get; set; }
        public Nullable<Int64> ZDIDWARNABOUTDESKTOPSUPPORT { get; set; }
        /// <summary>
        /// Int64 keeps values above Int32's 2,147,483,647 limit intact.
        /// </summary>
        public Nullable<Int64> ZFILESIZE { get; set; }
        public Nullable<Int64> ZGENERATION { get; set; }
        public Nullable<Int64> ZISDEVELOPMENT { get; set; }
        public Nullable<Int64> ZISEPHEMERAL { get; set; }
        public Nullable<Int64> ZISEXPLICIT { get; set; }
        public Nullable<Int64> ZISFINISHED { get; set; }
        public Nullable<Int64> ZISHIDDEN { get; set; }
        public Nullable<Int64> ZISLOCKED { get; set; }
        public Nullable<Int64> ZISNEW { get; set; }
        public Nullable<Int64> ZISPROOF { get; set; }
        public Nullable<Int64> ZISSAMPLE { get; set; }
        public Nullable<Int64> ZISSTOREAUDIOBOOK { get; set; }
        public Nullable<Int64> ZISTRACKEDASRECENT { get; set; }
        public Nullable<Int64> ZMETADATAMIGRATIONVERSION { get; set; }
        public Nullable<Int64> ZNOTFINISHED { get; set; }
        public Nullable<Int64> ZPAGECOUNT { get; set; }
        public Nullable<Int64> ZRATING { get; set; }
        public Nullable<Int64> ZSERIESISCLOUDONLY { get; set; }
        public Nullable<Int64> ZSERIESISHIDDEN { get; set; }
        public Nullable<Int64> ZSERIESNEXTFLAG { get; set; }
        public Nullable<Int64> ZSERIESSORTKEY { get; set; }
        public Nullable<Int64> ZSORTKEY { get; set; }
        public Nullable<Int64> ZSTATE { get; set; }
        public Nullable<Int64> ZTASTE { get; set; }
        public Nullable<Int64> ZTASTESYNCEDTOSTORE { get; set; }
        public Nullable<Int64> ZLOCALONLYSERIESITEMSPARENT { get; set; }
        public Nullable<Int64> ZPURCHASEDANDLOCALPARENT { get; set; }
        public Nullable<Int64> ZSERIESCONTAINER { get; set; }
        /// <summary>
        /// From here through ZVERSIONNUMBER the columns are nullable doubles; date-named ones come
        /// back as raw numbers with no conversion to DateTime.
        /// </summary>
        public Nullable<double> ZASSETDETAILSMODIFICATIONDATE { get; set; }
        public Nullable<double> ZBOOKHIGHWATERMARKPROGRESS { get; set; }
        public Nullable<double> ZBOOKMARKSSERVERMAXMODIFICATIONDATE { get; set; }
        public Nullable<double> ZCREATIONDATE { get; set; }
        public Nullable<double> ZDATEFINISHED { get; set; }
        public Nullable<double> ZEXPECTEDDATE { get; set; }
        public Nullable<double> ZFILEONDISKLASTTOUCHDATE { get; set; }
        public Nullable<double> ZLASTENGAGEDDATE { get; set; }
        public Nullable<double> ZLASTOPENDATE { get; set; }
        public Nullable<double> ZLOCATIONSERVERMAXMODIFICATIONDATE { get; set; }
        public Nullable<double> ZMODIFICATIONDATE { get; set; }
        public Nullable<double> ZPURCHASEDATE { get; set; }
        /// <summary>
        /// As a double, ZREADINGPROGRESS keeps fractional values; no range is enforced here.
        /// </summary>
        public Nullable<double> ZREADINGPROGRESS { get; set; }
        public Nullable<double> ZRELEASEDATE { get; set; }
        public Nullable<double> ZUPDATEDATE { get; set; }
        /// <summary>
        /// ZVERSIONNUMBER is numeric while ZVERSIONNUMBERHUMANREADABLE below is text; the two map
        /// independently.
        /// </summary>
        public Nullable<double> ZVERSIONNUMBER { get; set; }
        /// <summary>
        /// The remaining columns are strings, each null when the stored column is NULL; ZASSETID
        /// and ZTEMPORARYASSETID match the same-named text columns in ZBKCOLLECTIONMEMBER.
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
        /// <summary>
        /// ZPATH, like ZCOVERURL above, is a plain string whose format nothing here checks.
        /// </summary>
        public string ZPATH { get; set; }
        public string ZPERMLINK { get; set; }
        public string ZPURCHASEDDSID { get; set; }
        public string ZSEQUENCEDISPLAYNAME { get; set; }
        public string ZSERIESID { get; set; }
        public string ZSORTAUTHOR { get; set; }
        public string ZSORTTITLE { get; set; }
        public string ZSTOREID { get; set; }
        public string ZTEMPORARYASSETID { get; set; }
        public string ZTITLE { get; set; }
        public string ZVERSIONNUMBERHUMANREADABLE { get; set; }
        /// <summary>
        /// ZYEAR is text, not a number, so any stored value is returned unparsed.
        /// </summary>
        public string ZYEAR { get; set; }
    }
}

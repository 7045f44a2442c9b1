using System;

namespace calriVio.DB.iOSModel.BookModel
{
    /// <summary>
    /// Library.LibraryDB.ZBKLIBRARYASSET
    /// </summary>
    public class ZBKLIBRARYASSETModel
    {
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.Z_PK
        /// </summary>
        public Int64 Z_PK { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.Z_ENT
        /// </summary>
        public Int64? Z_ENT { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.Z_OPT
        /// </summary>
        public Int64? Z_OPT { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZCANREDOWNLOAD
        /// </summary>
        public Int64? ZCANREDOWNLOAD { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZCOMPUTEDRATING
        /// </summary>
        public Int64? ZCOMPUTEDRATING { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZCONTENTTYPE
        /// </summary>
        public Int64? ZCONTENTTYPE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZDESKTOPSUPPORTLEVEL
        /// </summary>
        public Int64? ZDESKTOPSUPPORTLEVEL { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZDIDRUNFORYOUENDOFBOOKEXPERIENCE
        /// </summary>
        public Int64? ZDIDRUNFORYOUENDOFBOOKEXPERIENCE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZDIDWARNABOUTDESKTOPSUPPORT
        /// </summary>
        public Int64? ZDIDWARNABOUTDESKTOPSUPPORT { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZFILESIZE
        /// </summary>
        public Int64? ZFILESIZE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZGENERATION
        /// </summary>
        public Int64? ZGENERATION { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZISDEVELOPMENT
        /// </summary>
        public Int64? ZISDEVELOPMENT { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZISEPHEMERAL
        /// </summary>
        public Int64? ZISEPHEMERAL { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZISEXPLICIT
        /// </summary>
        public Int64? ZISEXPLICIT { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZISFINISHED
        /// </summary>
        public Int64? ZISFINISHED { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZISHIDDEN
        /// </summary>
        public Int64? ZISHIDDEN { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZISLOCKED
        /// </summary>
        public Int64? ZISLOCKED { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZISNEW
        /// </summary>
        public Int64? ZISNEW { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZISPROOF
        /// </summary>
        public Int64? ZISPROOF { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZISSAMPLE
        /// </summary>
        public Int64? ZISSAMPLE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZISSTOREAUDIOBOOK
        /// </summary>
        public Int64? ZISSTOREAUDIOBOOK { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZISTRACKEDASRECENT
        /// </summary>
        public Int64? ZISTRACKEDASRECENT { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZMETADATAMIGRATIONVERSION
        /// </summary>
        public Int64? ZMETADATAMIGRATIONVERSION { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZNOTFINISHED
        /// </summary>
        public Int64? ZNOTFINISHED { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZPAGECOUNT
        /// </summary>
        public Int64? ZPAGECOUNT { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZRATING
        /// </summary>
        public Int64? ZRATING { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSERIESISCLOUDONLY
        /// </summary>
        public Int64? ZSERIESISCLOUDONLY { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSERIESISHIDDEN
        /// </summary>
        public Int64? ZSERIESISHIDDEN { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSERIESNEXTFLAG
        /// </summary>
        public Int64? ZSERIESNEXTFLAG { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSERIESSORTKEY
        /// </summary>
        public Int64? ZSERIESSORTKEY { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSORTKEY
        /// </summary>
        public Int64? ZSORTKEY { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSTATE
        /// </summary>
        public Int64? ZSTATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZTASTE
        /// </summary>
        public Int64? ZTASTE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZTASTESYNCEDTOSTORE
        /// </summary>
        public Int64? ZTASTESYNCEDTOSTORE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZLOCALONLYSERIESITEMSPARENT
        /// </summary>
        public Int64? ZLOCALONLYSERIESITEMSPARENT { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZPURCHASEDANDLOCALPARENT
        /// </summary>
        public Int64? ZPURCHASEDANDLOCALPARENT { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSERIESCONTAINER
        /// </summary>
        public Int64? ZSERIESCONTAINER { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZASSETDETAILSMODIFICATIONDATE
        /// </summary>
        public Double? ZASSETDETAILSMODIFICATIONDATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZBOOKHIGHWATERMARKPROGRESS
        /// </summary>
        public Double? ZBOOKHIGHWATERMARKPROGRESS { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZBOOKMARKSSERVERMAXMODIFICATIONDATE
        /// </summary>
        public Double? ZBOOKMARKSSERVERMAXMODIFICATIONDATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZCREATIONDATE
        /// </summary>
        public Double? ZCREATIONDATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZDATEFINISHED
        /// </summary>
        public Double? ZDATEFINISHED { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZDURATION
        /// </summary>
        public Double? ZDURATION { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZEXPECTEDDATE
        /// </summary>
        public Double? ZEXPECTEDDATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZFILEONDISKLASTTOUCHDATE
        /// </summary>
        public Double? ZFILEONDISKLASTTOUCHDATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZLASTENGAGEDDATE
        /// </summary>
        public Double? ZLASTENGAGEDDATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZLASTOPENDATE
        /// </summary>
        public Double? ZLASTOPENDATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZLOCATIONSERVERMAXMODIFICATIONDATE
        /// </summary>
        public Double? ZLOCATIONSERVERMAXMODIFICATIONDATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZMODIFICATIONDATE
        /// </summary>
        public Double? ZMODIFICATIONDATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZPURCHASEDATE
        /// </summary>
        public Double? ZPURCHASEDATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZREADINGPROGRESS
        /// </summary>
        public Double? ZREADINGPROGRESS { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZRELEASEDATE
        /// </summary>
        public Double? ZRELEASEDATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZUPDATEDATE
        /// </summary>
        public Double? ZUPDATEDATE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZVERSIONNUMBER
        /// </summary>
        public Double? ZVERSIONNUMBER { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZACCOUNTID
        /// </summary>
        public String ZACCOUNTID { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZASSETID
        /// </summary>
        public String ZASSETID { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZAUTHOR
        /// </summary>
        public String ZAUTHOR { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZBOOKDESCRIPTION
        /// </summary>
        public String ZBOOKDESCRIPTION { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZBOOKMARKSSERVERVERSION
        /// </summary>
        public String ZBOOKMARKSSERVERVERSION { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZCOMMENTS
        /// </summary>
        public String ZCOMMENTS { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZCOVERURL
        /// </summary>
        public String ZCOVERURL { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZCOVERWRITINGMODE
        /// </summary>
        public String ZCOVERWRITINGMODE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZDATASOURCEIDENTIFIER
        /// </summary>
        public String ZDATASOURCEIDENTIFIER { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZDOWNLOADEDDSID
        /// </summary>
        public String ZDOWNLOADEDDSID { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZEPUBID
        /// </summary>
        public String ZEPUBID { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZFAMILYID
        /// </summary>
        public String ZFAMILYID { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZGENRE
        /// </summary>
        public String ZGENRE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZGROUPING
        /// </summary>
        public String ZGROUPING { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZKIND
        /// </summary>
        public String ZKIND { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZLANGUAGE
        /// </summary>
        public String ZLANGUAGE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZLOCATIONSERVERVERSION
        /// </summary>
        public String ZLOCATIONSERVERVERSION { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZPAGEPROGRESSIONDIRECTION
        /// </summary>
        public String ZPAGEPROGRESSIONDIRECTION { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZPATH
        /// </summary>
        public String ZPATH { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZPERMLINK
        /// </summary>
        public String ZPERMLINK { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZPURCHASEDDSID
        /// </summary>
        public String ZPURCHASEDDSID { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSEQUENCEDISPLAYNAME
        /// </summary>
        public String ZSEQUENCEDISPLAYNAME { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSERIESID
        /// </summary>
        public String ZSERIESID { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSERIESSTACKIDS
        /// </summary>
        public String ZSERIESSTACKIDS { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSORTAUTHOR
        /// </summary>
        public String ZSORTAUTHOR { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSORTTITLE
        /// </summary>
        public String ZSORTTITLE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZSTOREID
        /// </summary>
        public String ZSTOREID { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZTEMPORARYASSETID
        /// </summary>
        public String ZTEMPORARYASSETID { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZTITLE
        /// </summary>
        public String ZTITLE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZVERSIONNUMBERHUMANREADABLE
        /// </summary>
        public String ZVERSIONNUMBERHUMANREADABLE { get; set; }
        /// <summary>
        /// Library.LibraryDB.ZBKLIBRARYASSET.ZYEAR
        /// </summary>
        public String ZYEAR { get; set; }
    }
}

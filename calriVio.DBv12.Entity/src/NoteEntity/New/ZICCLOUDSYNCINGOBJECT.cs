/*
 * Maps every column of the ZICCLOUDSYNCINGOBJECT table to one property, so SqlSugar can read its
 * rows into objects and write them back. No table attribute is given, so the class name itself is
 * the table name. Only Z_PK carries a column attribute, so every other property maps to the column
 * with exactly its name. Columns are grouped by storage type: integers as long?, reals as double?,
 * text as string and blobs as byte[]. No navigation properties are declared, so moving from one
 * row to any other row it names by number takes a separate query.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.New {
    public class ZICCLOUDSYNCINGOBJECT {
        /// <summary>
        /// Z_PK is the only declared key. Because it is marked as identity, SqlSugar leaves it out
        /// of inserts and the database assigns it, so an object still holding the default 0 is
        /// added as a new row. Updates and deletes by entity find their row through this value.
        /// </summary>
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        /// <summary>
        /// Z_ENT, Z_OPT and every column below them are nullable, so a NULL in the table reads back
        /// as null and a property left unset stays null rather than taking a numeric default.
        /// </summary>
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCRYPTOITERATIONCOUNT { get; set; }
        public long? ZISPASSWORDPROTECTED { get; set; }
        public long? ZMARKEDFORDELETION { get; set; }
        public long? ZMINIMUMSUPPORTEDNOTESVERSION { get; set; }
        public long? ZNEEDSINITIALFETCHFROMCLOUD { get; set; }
        public long? ZNEEDSTOBEFETCHEDFROMCLOUD { get; set; }
        public long? ZNEEDSTOSAVEUSERSPECIFICRECORD { get; set; }
        public long? ZCLOUDSTATE { get; set; }
        public long? ZCHECKEDFORLOCATION { get; set; }
        public long? ZFILESIZE { get; set; }
        public long? ZHASMARKUPDATA { get; set; }
        public long? ZIMAGEFILTERTYPE { get; set; }
        public long? ZORIENTATION { get; set; }
        public long? ZSECTION { get; set; }
        public long? ZLOCATION { get; set; }
        public long? ZMEDIA { get; set; }
        public long? ZNOTE { get; set; }
        public long? ZNOTEUSINGTITLEFORNOTETITLE { get; set; }
        public long? ZPARENTATTACHMENT { get; set; }
        public long? ZSCALEWHENDRAWING { get; set; }
        public long? ZVERSION { get; set; }
        public long? ZVERSIONOUTOFDATE { get; set; }
        public long? ZATTACHMENT { get; set; }
        public long? ZSTATE { get; set; }
        public long? ZACCOUNT { get; set; }
        public long? ZTYPE { get; set; }
        /// <summary>
        /// ZACCOUNT1, and ZACCOUNT2 and ZACCOUNT3 further down, are columns separate from ZACCOUNT,
        /// each matched by its exact name. Renaming any of these properties would point it at a
        /// column that the table does not have.
        /// </summary>
        public long? ZACCOUNT1 { get; set; }
        /// <summary>
        /// ZATTACHMENT1 is its own column, distinct from ZATTACHMENT above, and the two can hold
        /// different values in the same row.
        /// </summary>
        public long? ZATTACHMENT1 { get; set; }
        public long? ZATTACHMENTVIEWTYPE { get; set; }
        public long? ZISPINNED { get; set; }
        public long? ZLEGACYNOTEWASPLAINTEXT { get; set; }
        public long? ZNOTEHASCHANGES { get; set; }
        public long? ZPAPERSTYLETYPE { get; set; }
        public long? ZACCOUNT2 { get; set; }
        public long? ZFOLDER { get; set; }
        public long? ZNOTEDATA { get; set; }
        public long? ZTITLESOURCEATTACHMENT { get; set; }
        public long? ZISHIDDENNOTECONTAINER { get; set; }
        public long? ZSORTORDER { get; set; }
        public long? ZOWNER { get; set; }
        public long? ZACCOUNTTYPE { get; set; }
        public long? ZDIDCHOOSETOMIGRATE { get; set; }
        public long? ZDIDFINISHMIGRATION { get; set; }
        public long? ZDIDMIGRATEONMAC { get; set; }
        public long? ZFOLDERTYPE { get; set; }
        public long? ZIMPORTEDFROMLEGACY { get; set; }
        public long? ZACCOUNT3 { get; set; }
        public long? ZPARENT { get; set; }
        /// <summary>
        /// Date and measurement columns come back as plain double? values with no conversion to
        /// DateTime, so callers must convert them before display or comparison.
        /// </summary>
        public double? ZCREATIONDATE { get; set; }
        public double? ZCROPPINGQUADBOTTOMLEFTX { get; set; }
        public double? ZCROPPINGQUADBOTTOMLEFTY { get; set; }
        public double? ZCROPPINGQUADBOTTOMRIGHTX { get; set; }
        public double? ZCROPPINGQUADBOTTOMRIGHTY { get; set; }
        public double? ZCROPPINGQUADTOPLEFTX { get; set; }
        public double? ZCROPPINGQUADTOPLEFTY { get; set; }
        public double? ZCROPPINGQUADTOPRIGHTX { get; set; }
        public double? ZCROPPINGQUADTOPRIGHTY { get; set; }
        public double? ZDURATION { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        public double? ZORIGINX { get; set; }
        public double? ZORIGINY { get; set; }
        public double? ZPREVIEWUPDATEDATE { get; set; }
        public double? ZSIZEHEIGHT { get; set; }
        public double? ZSIZEWIDTH { get; set; }
        public double? ZHEIGHT { get; set; }
        public double? ZMODIFIEDDATE { get; set; }
        public double? ZSCALE { get; set; }
        public double? ZWIDTH { get; set; }
        public double? ZSTATEMODIFICATIONDATE { get; set; }
        public double? ZMODIFICATIONDATEATIMPORT { get; set; }
        /// <summary>
        /// ZCREATIONDATE1 and ZMODIFICATIONDATE1 are separate columns from ZCREATIONDATE and
        /// ZMODIFICATIONDATE, matched by name like every other property here.
        /// </summary>
        public double? ZCREATIONDATE1 { get; set; }
        public double? ZFOLDERMODIFICATIONDATE { get; set; }
        public double? ZLASTNOTIFIEDDATE { get; set; }
        public double? ZLASTVIEWEDMODIFICATIONDATE { get; set; }
        public double? ZLEGACYMODIFICATIONDATEATIMPORT { get; set; }
        public double? ZMODIFICATIONDATE1 { get; set; }
        public double? ZDATEFORLASTTITLEMODIFICATION { get; set; }
        public double? ZPARENTMODIFICATIONDATE { get; set; }
        public string ZIDENTIFIER { get; set; }
        public string ZPASSWORDHINT { get; set; }
        public string ZZONEOWNERNAME { get; set; }
        public string ZADDITIONALINDEXABLETEXT { get; set; }
        public string ZFALLBACKSUBTITLEIOS { get; set; }
        public string ZFALLBACKSUBTITLEMAC { get; set; }
        public string ZFALLBACKTITLE { get; set; }
        public string ZREMOTEFILEURLSTRING { get; set; }
        public string ZSUMMARY { get; set; }
        public string ZTITLE { get; set; }
        public string ZTYPEUTI { get; set; }
        public string ZURLSTRING { get; set; }
        public string ZUSERTITLE { get; set; }
        public string ZDEVICEIDENTIFIER { get; set; }
        public string ZCONTENTHASHATIMPORT { get; set; }
        public string ZFILENAME { get; set; }
        public string ZLEGACYCONTENTHASHATIMPORT { get; set; }
        public string ZLEGACYIMPORTDEVICEIDENTIFIER { get; set; }
        public string ZLEGACYMANAGEDOBJECTIDURIREPRESENTATION { get; set; }
        public string ZSELECTEDINKCOLORSTRING { get; set; }
        public string ZSELECTEDINKIDENTIFIER { get; set; }
        public string ZSNIPPET { get; set; }
        public string ZTHUMBNAILATTACHMENTIDENTIFIER { get; set; }
        /// <summary>
        /// ZTITLE1 and ZTITLE2 are separate columns from ZTITLE, so a row can carry a different
        /// string in each.
        /// </summary>
        public string ZTITLE1 { get; set; }
        public string ZACCOUNTNAMEFORACCOUNTLISTSORTING { get; set; }
        public string ZNESTEDTITLEFORSORTING { get; set; }
        public string ZNAME { get; set; }
        public string ZUSERRECORDNAME { get; set; }
        public string ZTITLE2 { get; set; }
        /// <summary>
        /// Blob columns, including the crypto vectors, tags, salt, wrapped key and verifier, are
        /// held as raw byte arrays. Nothing in this class decrypts, parses or checks them, so an
        /// entity written back stores the bytes it was given.
        /// </summary>
        public byte[] ZASSETCRYPTOINITIALIZATIONVECTOR { get; set; }
        public byte[] ZASSETCRYPTOTAG { get; set; }
        public byte[] ZCRYPTOINITIALIZATIONVECTOR { get; set; }
        public byte[] ZCRYPTOSALT { get; set; }
        public byte[] ZCRYPTOTAG { get; set; }
        public byte[] ZCRYPTOWRAPPEDKEY { get; set; }
        /// <summary>
        /// ZENCRYPTEDVALUESJSON is typed as byte[], not string, so reading it as text needs an
        /// explicit decode by the caller.
        /// </summary>
        public byte[] ZENCRYPTEDVALUESJSON { get; set; }
        public byte[] ZSERVERRECORDDATA { get; set; }
        public byte[] ZSERVERSHAREDATA { get; set; }
        public byte[] ZUNAPPLIEDENCRYPTEDRECORD { get; set; }
        public byte[] ZUSERSPECIFICSERVERRECORDDATA { get; set; }
        public byte[] ZFALLBACKIMAGECRYPTOINITIALIZATIONVECTOR { get; set; }
        public byte[] ZFALLBACKIMAGECRYPTOTAG { get; set; }
        public byte[] ZMARKUPMODELDATA { get; set; }
        public byte[] ZMERGEABLEDATA { get; set; }
        public byte[] ZMETADATADATA { get; set; }
        public byte[] ZCRYPTOMETADATAINITIALIZATIONVECTOR { get; set; }
        public byte[] ZCRYPTOMETADATATAG { get; set; }
        public byte[] ZENCRYPTEDMETADATA { get; set; }
        public byte[] ZMETADATA { get; set; }
        public byte[] ZLASTNOTIFIEDTIMESTAMPDATA { get; set; }
        public byte[] ZLASTVIEWEDTIMESTAMPDATA { get; set; }
        public byte[] ZREPLICAIDTOUSERIDDICTDATA { get; set; }
        public byte[] ZCRYPTOVERIFIER { get; set; }
    }
}

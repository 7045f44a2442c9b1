/*
 * One wide row type in which every column except Z_PK is nullable. A row may leave many properties
 * null, so readers must check for null before using any of them. SqlSugar binds by name, so each
 * property must keep its exact column name, including numeric suffixes.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class ZICCLOUDSYNCINGOBJECT
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Yes/no style columns such as ZISPASSWORDPROTECTED are long?, not bool, so they are
        /// compared as numbers and may also be null.
        /// </summary>
        public long? ZCRYPTOITERATIONCOUNT { get; set; }
        public long? ZISPASSWORDPROTECTED { get; set; }
        public long? ZMARKEDFORDELETION { get; set; }
        public long? ZNEEDSINITIALFETCHFROMCLOUD { get; set; }
        public long? ZNEEDSTOBEFETCHEDFROMCLOUD { get; set; }
        public long? ZCLOUDSTATE { get; set; }
        public long? ZCHECKEDFORLOCATION { get; set; }
        /// <summary>
        /// ZFILESIZE is a long?, so a null size is kept apart from a size of zero.
        /// </summary>
        public long? ZFILESIZE { get; set; }
        public long? ZORIENTATION { get; set; }
        public long? ZSECTION { get; set; }
        public long? ZLOCATION { get; set; }
        public long? ZMEDIA { get; set; }
        public long? ZNOTE { get; set; }
        public long? ZSCALEWHENDRAWING { get; set; }
        public long? ZVERSION { get; set; }
        public long? ZVERSIONOUTOFDATE { get; set; }
        public long? ZSTATE { get; set; }
        public long? ZACCOUNT { get; set; }
        public long? ZTYPE { get; set; }
        /// <summary>
        /// ZACCOUNT1, ZACCOUNT2 and ZACCOUNT3 are distinct columns from ZACCOUNT, not aliases; the
        /// numeric suffix is part of the column name.
        /// </summary>
        public long? ZACCOUNT1 { get; set; }
        public long? ZATTACHMENTVIEWTYPE { get; set; }
        public long? ZINTEGERID { get; set; }
        public long? ZLEGACYNOTEINTEGERID { get; set; }
        public long? ZLEGACYNOTEWASPLAINTEXT { get; set; }
        public long? ZNOTEHASCHANGES { get; set; }
        /// <summary>
        /// ZTYPE1 is likewise its own column, separate from ZTYPE.
        /// </summary>
        public long? ZTYPE1 { get; set; }
        public long? ZACCOUNT2 { get; set; }
        public long? ZGROUP { get; set; }
        public long? ZNOTEDATA { get; set; }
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
        /// All date-like, size and position values are raw doubles. No conversion to DateTime
        /// happens here, so any conversion is the caller's job.
        /// </summary>
        public double? ZDURATION { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        /// <summary>
        /// ZORIGINX/ZORIGINY, ZSIZEWIDTH/ZSIZEHEIGHT and ZWIDTH/ZHEIGHT are separate double pairs;
        /// a row may fill one pair and leave the others null.
        /// </summary>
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
        public double? ZCREATIONDATE { get; set; }
        public double? ZFOLDERSMODIFICATIONDATE { get; set; }
        public double? ZLEGACYMODIFICATIONDATEATIMPORT { get; set; }
        /// <summary>
        /// ZMODIFICATIONDATE1 is a column separate from ZMODIFICATIONDATE and ZMODIFIEDDATE, and
        /// this class does not pick between them.
        /// </summary>
        public double? ZMODIFICATIONDATE1 { get; set; }
        public double? ZDATEFORLASTTITLEMODIFICATION { get; set; }
        public double? ZPARENTMODIFICATIONDATE { get; set; }
        /// <summary>
        /// Text columns may be null as well as empty, so both cases need handling.
        /// </summary>
        public string ZIDENTIFIER { get; set; }
        public string ZPASSWORDHINT { get; set; }
        public string ZSUMMARY { get; set; }
        public string ZTITLE { get; set; }
        public string ZTYPEUTI { get; set; }
        public string ZURLSTRING { get; set; }
        public string ZDEVICEIDENTIFIER { get; set; }
        public string ZCONTENTHASHATIMPORT { get; set; }
        public string ZFILENAME { get; set; }
        public string ZLEGACYCONTENTHASHATIMPORT { get; set; }
        public string ZLEGACYIMPORTDEVICEIDENTIFIER { get; set; }
        public string ZLEGACYMANAGEDOBJECTIDURIREPRESENTATION { get; set; }
        public string ZSNIPPET { get; set; }
        public string ZTHUMBNAILATTACHMENTIDENTIFIER { get; set; }
        /// <summary>
        /// ZTITLE1 and ZTITLE2 are columns separate from ZTITLE, and each must be read on its own.
        /// </summary>
        public string ZTITLE1 { get; set; }
        public string ZACCOUNTNAMEFORACCOUNTLISTSORTING { get; set; }
        public string ZNESTEDTITLEFORSORTING { get; set; }
        public string ZNAME { get; set; }
        public string ZUSERRECORDNAME { get; set; }
        public string ZTITLE2 { get; set; }
        /// <summary>
        /// From here on every column is a raw byte array passed through unchanged. Nothing in this
        /// class decrypts, decompresses or parses any of them.
        /// </summary>
        public byte[] ZSERVERRECORD { get; set; }
        public byte[] ZREMOTEFILEURL { get; set; }
        public byte[] ZASSETCRYPTOINITIALIZATIONVECTOR { get; set; }
        public byte[] ZASSETCRYPTOTAG { get; set; }
        public byte[] ZCRYPTOINITIALIZATIONVECTOR { get; set; }
        public byte[] ZCRYPTOSALT { get; set; }
        public byte[] ZCRYPTOTAG { get; set; }
        public byte[] ZCRYPTOWRAPPEDKEY { get; set; }
        public byte[] ZENCRYPTEDVALUESJSON { get; set; }
        public byte[] ZUNAPPLIEDENCRYPTEDRECORD { get; set; }
        public byte[] ZMERGEABLEDATA { get; set; }
        public byte[] ZCRYPTOMETADATAINITIALIZATIONVECTOR { get; set; }
        public byte[] ZCRYPTOMETADATATAG { get; set; }
        public byte[] ZENCRYPTEDMETADATA { get; set; }
        public byte[] ZMETADATA { get; set; }
        public byte[] ZCRYPTOVERIFIER { get; set; }
    }
}

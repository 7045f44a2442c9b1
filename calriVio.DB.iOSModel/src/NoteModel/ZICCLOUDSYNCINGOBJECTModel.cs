/*
 * Holds one row of the wide ZICCLOUDSYNCINGOBJECT table as a flat set of properties, one per
 * column, grouped by type: integers, doubles, strings, then byte arrays, followed by a few columns
 * that are given defaults. The only logic is IsLocked, which reads four of the byte-array columns
 * to tell whether the row carries a full set of crypto fields. The class keeps no other state, so
 * any column without a matching property is not kept when a row passes through it.
 */
namespace calriVio.DB.iOSModel.NoteModel
{
    public class ZICCLOUDSYNCINGOBJECTModel
    {
        /// <summary>
        /// Z_PK is the only non-nullable column among the opening ones, so an instance built in
        /// code has key 0 until it is set.
        /// </summary>
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// The long? columns from here on can hold NULL as null. A zero and a NULL stay distinct,
        /// which matters when a row is written back.
        /// </summary>
        public long? ZNEEDSTOBEFETCHEDFROMCLOUD { get; set; }
        public long? ZNEEDSTOSAVEUSERSPECIFICRECORD { get; set; }
        public long? ZCLOUDSTATE { get; set; }
        public long? ZACCOUNT { get; set; }
        public long? ZCHECKEDFORLOCATION { get; set; }
        public long? ZFILESIZE { get; set; }
        public long? ZHANDWRITINGSUMMARYVERSION { get; set; }
        public long? ZHASMARKUPDATA { get; set; }
        public long? ZIMAGECLASSIFICATIONSUMMARYVERSION { get; set; }
        public long? ZIMAGEFILTERTYPE { get; set; }
        public long? ZNEEDSINITIALRELATIONSHIPSETUP { get; set; }
        public long? ZOCRSUMMARYVERSION { get; set; }
        public long? ZORIENTATION { get; set; }
        public long? ZSECTION { get; set; }
        public long? ZLOCATION { get; set; }
        public long? ZMEDIA { get; set; }
        public long? ZNOTE { get; set; }
        public long? ZNOTEUSINGTITLEFORNOTETITLE { get; set; }
        public long? ZPARENTATTACHMENT { get; set; }
        public long? ZAPPEARANCETYPE { get; set; }
        public long? ZSCALEWHENDRAWING { get; set; }
        public long? ZVERSION { get; set; }
        public long? ZVERSIONOUTOFDATE { get; set; }
        public long? ZATTACHMENT { get; set; }
        public long? ZSTATE { get; set; }
        /// <summary>
        /// ZACCOUNT, ZACCOUNT1 to ZACCOUNT4 and the other numbered names are separate properties.
        /// Each must be copied to its own property, since merging them would overwrite one column
        /// with another.
        /// </summary>
        public long? ZACCOUNT1 { get; set; }
        public long? ZTYPE { get; set; }
        public long? ZACCOUNT2 { get; set; }
        public long? ZATTACHMENT1 { get; set; }
        public long? ZATTACHMENTVIEWTYPE { get; set; }
        public long? ZISPINNED { get; set; }
        public long? ZLEGACYNOTEWASPLAINTEXT { get; set; }
        public long? ZNOTEHASCHANGES { get; set; }
        public long? ZPAPERSTYLETYPE { get; set; }
        public long? ZPREFERREDBACKGROUNDTYPE { get; set; }
        public long? ZACCOUNT3 { get; set; }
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
        public long? ZSTOREDATASEPARATELY { get; set; }
        public long? ZACCOUNTDATA { get; set; }
        public long? ZCUSTOMNOTESORTTYPEVALUE { get; set; }
        public long? ZFOLDERTYPE { get; set; }
        public long? ZIMPORTEDFROMLEGACY { get; set; }
        public long? ZACCOUNT4 { get; set; }
        public long? ZPARENT { get; set; }
        /// <summary>
        /// Dates and measurements are held as nullable doubles exactly as given. No conversion is
        /// done here, so any date handling falls to the caller.
        /// </summary>
        public double? ZCREATIONDATE { get; set; }
        /// <summary>
        /// The eight cropping values form four corners, each a pair of X and Y. They are
        /// independent properties, so nothing keeps a pair both set or both null.
        /// </summary>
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
        public double? ZCREATIONDATE1 { get; set; }
        public double? ZFOLDERMODIFICATIONDATE { get; set; }
        public double? ZLASTNOTIFIEDDATE { get; set; }
        public double? ZLASTOPENEDDATE { get; set; }
        public double? ZLASTVIEWEDMODIFICATIONDATE { get; set; }
        public double? ZLEGACYMODIFICATIONDATEATIMPORT { get; set; }
        public double? ZMODIFICATIONDATE1 { get; set; }
        public double? ZCUSTOMNOTESORTTYPEMODIFICATIONDATE { get; set; }
        public double? ZDATEFORLASTTITLEMODIFICATION { get; set; }
        public double? ZPARENTMODIFICATIONDATE { get; set; }
        /// <summary>
        /// Text columns. A null string and an empty string are different values, and these
        /// properties keep them apart.
        /// </summary>
        public string ZIDENTIFIER { get; set; }
        public string ZPASSWORDHINT { get; set; }
        public string ZZONEOWNERNAME { get; set; }
        public string ZADDITIONALINDEXABLETEXT { get; set; }
        public string ZFALLBACKSUBTITLEIOS { get; set; }
        public string ZFALLBACKSUBTITLEMAC { get; set; }
        public string ZFALLBACKTITLE { get; set; }
        public string ZHANDWRITINGSUMMARY { get; set; }
        public string ZIMAGECLASSIFICATIONSUMMARY { get; set; }
        public string ZOCRSUMMARY { get; set; }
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
        public string ZTITLE1 { get; set; }
        public string ZACCOUNTNAMEFORACCOUNTLISTSORTING { get; set; }
        public string ZNESTEDTITLEFORSORTING { get; set; }
        public string ZNAME { get; set; }
        public string ZUSERRECORDNAME { get; set; }
        public string ZTITLE2 { get; set; }
        /// <summary>
        /// Binary columns as byte arrays. The salt, wrapped key, initialization vector and tag
        /// arrays feed IsLocked. Arrays are held by reference, so a caller that modifies one in
        /// place changes the row.
        /// </summary>
        public byte[] ZASSETCRYPTOINITIALIZATIONVECTOR { get; set; }
        public byte[] ZASSETCRYPTOTAG { get; set; }
        public byte[] ZCRYPTOINITIALIZATIONVECTOR { get; set; }
        public byte[] ZCRYPTOSALT { get; set; }
        public byte[] ZCRYPTOTAG { get; set; }
        public byte[] ZCRYPTOWRAPPEDKEY { get; set; }
        public byte[] ZENCRYPTEDVALUESJSON { get; set; }
        public byte[] ZSERVERRECORDDATA { get; set; }
        public byte[] ZSERVERSHAREDATA { get; set; }
        public byte[] ZUNAPPLIEDENCRYPTEDRECORD { get; set; }
        public byte[] ZUSERSPECIFICSERVERRECORDDATA { get; set; }
        public byte[] ZMERGEABLEDATA { get; set; }
        public byte[] ZFALLBACKIMAGECRYPTOINITIALIZATIONVECTOR { get; set; }
        public byte[] ZFALLBACKIMAGECRYPTOTAG { get; set; }
        public byte[] ZMARKUPMODELDATA { get; set; }
        public byte[] ZMERGEABLEDATA1 { get; set; }
        public byte[] ZMETADATADATA { get; set; }
        public byte[] ZCRYPTOMETADATAINITIALIZATIONVECTOR { get; set; }
        public byte[] ZCRYPTOMETADATATAG { get; set; }
        public byte[] ZENCRYPTEDMETADATA { get; set; }
        public byte[] ZMETADATA { get; set; }
        public byte[] ZLASTNOTIFIEDTIMESTAMPDATA { get; set; }
        public byte[] ZLASTVIEWEDTIMESTAMPDATA { get; set; }
        public byte[] ZREPLICAIDTOUSERIDDICTDATA { get; set; }
        public byte[] ZCRYPTOVERIFIER { get; set; }
        public byte[] ZMERGEABLEDATA2 { get; set; }

        /// <summary>
        /// These columns start at 0 rather than null, so an instance built in code carries 0 for
        /// them unless they are set. They can still be assigned null explicitly.
        /// </summary>
        public long? ZCRYPTOITERATIONCOUNT { get; set; } = 0;
        public long? ZISPASSWORDPROTECTED { get; set; } = 0;
        public long ZCHECKEDFORLOACTION { get; set; }
        public long? ZMARKEDFORDELETION { get; set; } = 0;
        public long? ZMINIMUMSUPPORTEDNOTESVERSION { get; set; } = 0;
        public long? ZNEEDSINITIALFETCHFROMCLOUD { get; set; } = 0;

        /// <summary>
        /// True only when ZCRYPTOSALT, ZCRYPTOWRAPPEDKEY, ZCRYPTOINITIALIZATIONVECTOR and
        /// ZCRYPTOTAG are all non-null. It checks presence only: an empty array counts as present,
        /// and no other column, including ZISPASSWORDPROTECTED, is consulted. Example: a row with
        /// salt, key and vector set but a null tag gives false; set the tag to an empty array and
        /// it gives true.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                // This is computed on each read from the current arrays, so it changes as soon as
                // any of the four is assigned or cleared. Nothing is cached.
                return ZCRYPTOSALT != null && ZCRYPTOWRAPPEDKEY != null && ZCRYPTOINITIALIZATIONVECTOR != null && ZCRYPTOTAG != null;
            }
        }
    }
}

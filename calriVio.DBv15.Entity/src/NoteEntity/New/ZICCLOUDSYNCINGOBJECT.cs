/*
 * Holds one row of a wide notes table with 173 properties, so any single instance may leave many
 * of them null. Z_PK is the only non-nullable value. Every other number is nullable, so a NULL
 * column can be told apart from zero. Numbers, dates, text and blobs are kept exactly as stored.
 * The class converts, decodes and checks nothing, and it has no behaviour beyond its properties.
 */
namespace calriVio.DBv15.Entity.NoteEntity.New
{
    public class ZICCLOUDSYNCINGOBJECT
   {
		
		/// <summary>
		/// The empty public parameterless constructor suits code that creates a record by
		/// reflection and then sets its properties. After it runs, every property is null except
		/// Z_PK, which is 0.
		/// </summary>
		public ZICCLOUDSYNCINGOBJECT()
        {

        }

		/// <summary>
		/// Z_PK is a plain int, so a record that was never filled reads as key 0, not null. Check
		/// for that before treating the value as a real key.
		/// </summary>
		public int Z_PK { get; set; }
		public int? Z_ENT { get; set; }
		public int? Z_OPT { get; set; }
		/// <summary>
		/// ZCRYPTOITERATIONCOUNT is stored apart from the crypto salt, vector, tag, wrapped-key and
		/// verifier blobs further down. The class only carries these values side by side and never
		/// derives or checks anything from them.
		/// </summary>
		public int? ZCRYPTOITERATIONCOUNT { get; set; }
		public int? ZISPASSWORDPROTECTED { get; set; }
		public int? ZMARKEDFORDELETION { get; set; }
		public int? ZMINIMUMSUPPORTEDNOTESVERSION { get; set; }
		public int? ZNEEDSINITIALFETCHFROMCLOUD { get; set; }
		public int? ZNEEDSTOBEFETCHEDFROMCLOUD { get; set; }
		public int? ZNEEDSTOSAVEUSERSPECIFICRECORD { get; set; }
		public int? ZCLOUDSTATE { get; set; }
		/// <summary>
		/// Columns that differ only by a numeric suffix are separate columns with their own values,
		/// such as ZACCOUNT through ZACCOUNT5, ZNOTE and ZNOTE1, or ZPARENTATTACHMENT and
		/// ZPARENTATTACHMENT1. Reading one in place of another gives a different field, not a copy.
		/// </summary>
		public int? ZACCOUNT { get; set; }
		public int? ZCHECKEDFORLOCATION { get; set; }
		public int? ZFILESIZE { get; set; }
		public int? ZHANDWRITINGSUMMARYVERSION { get; set; }
		public int? ZHASMARKUPDATA { get; set; }
		public int? ZIMAGECLASSIFICATIONSUMMARYVERSION { get; set; }
		public int? ZIMAGEFILTERTYPE { get; set; }
		public int? ZNEEDSINITIALRELATIONSHIPSETUP { get; set; }
		public int? ZOCRSUMMARYVERSION { get; set; }
		public int? ZORIENTATION { get; set; }
		public int? ZSECTION { get; set; }
		public int? ZURLEXPIRED { get; set; }
		public int? ZLOCATION { get; set; }
		public int? ZMEDIA { get; set; }
		public int? ZNOTE { get; set; }
		public int? ZNOTEUSINGTITLEFORNOTETITLE { get; set; }
		public int? ZPARENTATTACHMENT { get; set; }
		public int? ZAPPEARANCETYPE { get; set; }
		public int? ZSCALEWHENDRAWING { get; set; }
		public int? ZVERSION { get; set; }
		public int? ZVERSIONOUTOFDATE { get; set; }
		public int? ZATTACHMENT { get; set; }
		public int? ZSTATE { get; set; }
		public int? ZACCOUNT1 { get; set; }
		public int? ZACCOUNT2 { get; set; }
		public int? ZNOTE1 { get; set; }
		public int? ZPARENTATTACHMENT1 { get; set; }
		public int? ZTYPE { get; set; }
		public int? ZACCOUNT3 { get; set; }
		public int? ZATTACHMENT1 { get; set; }
		public int? ZATTACHMENTVIEWTYPE { get; set; }
		public int? ZISPINNED { get; set; }
		public int? ZISSYSTEMPAPER { get; set; }
		public int? ZLEGACYNOTEWASPLAINTEXT { get; set; }
		public int? ZNOTEHASCHANGES { get; set; }
		public int? ZPAPERSTYLETYPE { get; set; }
		public int? ZPREFERREDBACKGROUNDTYPE { get; set; }
		public int? ZACCOUNT4 { get; set; }
		public int? ZFOLDER { get; set; }
		public int? ZNOTEDATA { get; set; }
		public int? ZTITLESOURCEATTACHMENT { get; set; }
		public int? ZISHIDDENNOTECONTAINER { get; set; }
		public int? ZSORTORDER { get; set; }
		public int? ZOWNER { get; set; }
		public int? ZACCOUNTTYPE { get; set; }
		public int? ZDIDCHOOSETOMIGRATE { get; set; }
		public int? ZDIDFINISHMIGRATION { get; set; }
		public int? ZDIDMIGRATEONMAC { get; set; }
		public int? ZSTOREDATASEPARATELY { get; set; }
		public int? ZACCOUNTDATA { get; set; }
		public int? ZCUSTOMNOTESORTTYPEVALUE { get; set; }
		public int? ZFOLDERTYPE { get; set; }
		public int? ZIMPORTEDFROMLEGACY { get; set; }
		public int? ZACCOUNT5 { get; set; }
		public int? ZPARENT { get; set; }
		/// <summary>
		/// Date columns use double? while the geometry columns use float?, and that split should be
		/// kept. A float keeps only about seven significant digits, so a date value such as
		/// 600000000.5 would be rounded to a multiple of 64 and come back as 600000000.
		/// </summary>
		public double? ZCREATIONDATE { get; set; }
		/// <summary>
		/// The eight ZCROPPINGQUAD properties hold the X and Y of four corners: bottom-left,
		/// bottom-right, top-left and top-right. Each is nullable on its own, so all eight must be
		/// checked before they are used as one shape.
		/// </summary>
		public float? ZCROPPINGQUADBOTTOMLEFTX { get; set; }
		public float? ZCROPPINGQUADBOTTOMLEFTY { get; set; }
		public float? ZCROPPINGQUADBOTTOMRIGHTX { get; set; }
		public float? ZCROPPINGQUADBOTTOMRIGHTY { get; set; }
		public float? ZCROPPINGQUADTOPLEFTX { get; set; }
		public float? ZCROPPINGQUADTOPLEFTY { get; set; }
		public float? ZCROPPINGQUADTOPRIGHTX { get; set; }
		public float? ZCROPPINGQUADTOPRIGHTY { get; set; }
		public float? ZDURATION { get; set; }
		public double? ZMODIFICATIONDATE { get; set; }
		public float? ZORIGINX { get; set; }
		public float? ZORIGINY { get; set; }
		public double? ZPREVIEWUPDATEDATE { get; set; }
		public float? ZSIZEHEIGHT { get; set; }
		public float? ZSIZEWIDTH { get; set; }
		public float? ZHEIGHT { get; set; }
		public double? ZMODIFIEDDATE { get; set; }
		public float? ZSCALE { get; set; }
		public float? ZWIDTH { get; set; }
		public double? ZSTATEMODIFICATIONDATE { get; set; }
		public double? ZCREATIONDATE1 { get; set; }
		public double? ZCREATIONDATE2 { get; set; }
		public double? ZMODIFICATIONDATEATIMPORT { get; set; }
		public double? ZCREATIONDATE3 { get; set; }
		public double? ZFOLDERMODIFICATIONDATE { get; set; }
		public double? ZLASTACTIVITYRECENTUPDATESVIEWEDDATE { get; set; }
		public double? ZLASTACTIVITYSUMMARYVIEWEDDATE { get; set; }
		public double? ZLASTATTRIBUTIONSVIEWEDDATE { get; set; }
		public double? ZLASTNOTIFIEDDATE { get; set; }
		public double? ZLASTOPENEDDATE { get; set; }
		public double? ZLASTVIEWEDMODIFICATIONDATE { get; set; }
		public double? ZLEGACYMODIFICATIONDATEATIMPORT { get; set; }
		public double? ZMODIFICATIONDATE1 { get; set; }
		public double? ZCUSTOMNOTESORTTYPEMODIFICATIONDATE { get; set; }
		public double? ZDATEFORLASTTITLEMODIFICATION { get; set; }
		public double? ZPARENTMODIFICATIONDATE { get; set; }
		/// <summary>
		/// Text columns map to string and stay null when the column is NULL, which is not the same
		/// as an empty string. Code that shows or copies titles, summaries or file names has to
		/// handle both cases.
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
		public string ZDISPLAYTEXT { get; set; }
		public string ZSTANDARDIZEDCONTENT { get; set; }
		public string ZALTTEXT { get; set; }
		public string ZTOKENCONTENTIDENTIFIER { get; set; }
		public string ZTYPEUTI1 { get; set; }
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
		public string ZSMARTFOLDERQUERYJSON { get; set; }
		public string ZTITLE2 { get; set; }
		public string ZPAPERASSETSURL { get; set; }
		public string ZPAPERDATABASEURL { get; set; }
		/// <summary>
		/// Binary columns map to byte[] and pass through as raw bytes. Nothing here parses,
		/// decrypts or length-checks them, and a null array stands for a NULL column or a property
		/// that was never set.
		/// </summary>
		public byte[] ZACTIVITYEVENTSDATA { get; set; }
		public byte[] ZASSETCRYPTOINITIALIZATIONVECTOR { get; set; }
		public byte[] ZASSETCRYPTOTAG { get; set; }
		public byte[] ZCRYPTOINITIALIZATIONVECTOR { get; set; }
		public byte[] ZCRYPTOSALT { get; set; }
		public byte[] ZCRYPTOTAG { get; set; }
		public byte[] ZCRYPTOWRAPPEDKEY { get; set; }
		public byte[] ZENCRYPTEDVALUESJSON { get; set; }
		public byte[] ZREPLICAIDTONOTESVERSIONDATA { get; set; }
		public byte[] ZSERVERRECORDDATA { get; set; }
		public byte[] ZSERVERSHAREDATA { get; set; }
		public byte[] ZUNAPPLIEDENCRYPTEDRECORD { get; set; }
		public byte[] ZUSERSPECIFICSERVERRECORDDATA { get; set; }
		public byte[] ZMERGEABLEDATA { get; set; }
		public byte[] ZFALLBACKIMAGECRYPTOINITIALIZATIONVECTOR { get; set; }
		public byte[] ZFALLBACKIMAGECRYPTOTAG { get; set; }
		public byte[] ZLINKPRESENTATIONARCHIVEDMETADATA { get; set; }
		public byte[] ZMARKUPMODELDATA { get; set; }
		/// <summary>
		/// ZMERGEABLEDATA1 is a different column from ZMERGEABLEDATA above and ZMERGEABLEDATA2
		/// below. The class gives no rule for choosing between the three, so callers must pick one
		/// by name.
		/// </summary>
		public byte[] ZMERGEABLEDATA1 { get; set; }
		public byte[] ZMETADATADATA { get; set; }
		public byte[] ZSYNAPSEDATA { get; set; }
		public byte[] ZCRYPTOMETADATAINITIALIZATIONVECTOR { get; set; }
		public byte[] ZCRYPTOMETADATATAG { get; set; }
		public byte[] ZENCRYPTEDMETADATA { get; set; }
		public byte[] ZMETADATA { get; set; }
		public byte[] ZLASTNOTIFIEDTIMESTAMPDATA { get; set; }
		public byte[] ZLASTVIEWEDTIMESTAMPDATA { get; set; }
		public byte[] ZREPLICAIDTOUSERIDDICTDATA { get; set; }
		public byte[] ZCRYPTOVERIFIER { get; set; }
		public byte[] ZMERGEABLEDATA2 { get; set; }
	}
}

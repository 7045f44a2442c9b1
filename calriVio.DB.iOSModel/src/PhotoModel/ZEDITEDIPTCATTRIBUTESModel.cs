/*
 * Holds one row of edited IPTC-style metadata for an asset. Every text and date field is a plain
 * string with no parsing, trimming or validation, so values arrive exactly as stored and any of
 * them may be null. The row links back through the numeric ZASSETATTRIBUTES value and also carries
 * a raw ZDATA blob next to the separate string fields.
 */
namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZEDITEDIPTCATTRIBUTESModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        /// <summary>
        /// Apart from Z_PK, Z_ENT and Z_OPT, this is the only numeric property. Because it is a
        /// nullable long, a row with no link yields null rather than 0.
        /// </summary>
        public long? ZASSETATTRIBUTES { get; set; }

        public string ZACTIONADVISED { get; set; }

        /// <summary>
        /// Audio duration, sampling rate and resolution are strings here, not numbers. Arithmetic
        /// or sorting on them needs an explicit parse by the caller, and that parse can fail on
        /// text that is not numeric.
        /// </summary>
        public string ZAUDIODURATION { get; set; }

        public string ZAUDIOOUTCUE { get; set; }

        public string ZAUDIOSAMPLINGRATE { get; set; }

        public string ZAUDIOSAMPLINGRES { get; set; }

        public string ZAUDIOTYPE { get; set; }

        public string ZBYLINE { get; set; }

        public string ZBYLINETITLE { get; set; }

        public string ZCAPTION { get; set; }

        public string ZCATEGORY { get; set; }

        public string ZCIADRCITY { get; set; }

        public string ZCIADRCTRY { get; set; }

        public string ZCIADREXTADR { get; set; }

        public string ZCIADRPCODE { get; set; }

        public string ZCIADRREGION { get; set; }

        public string ZCIEMAILWORK { get; set; }

        public string ZCITELWORK { get; set; }

        public string ZCIURLWORK { get; set; }

        public string ZCITY { get; set; }

        public string ZCONTACT { get; set; }

        public string ZCONTENTLOCATIONCODE { get; set; }

        public string ZCONTENTLOCATIONNAME { get; set; }

        public string ZCOPYRIGHTNOTICE { get; set; }

        public string ZCOUNTRYPRIMARYLOCATIONCODE { get; set; }

        public string ZCOUNTRYPRIMARYLOCATIONNAME { get; set; }

        public string ZCREATORCONTACTINFO { get; set; }

        public string ZCREDIT { get; set; }

        /// <summary>
        /// Dates and times sit in separate string fields, such as ZDIGITALCREATIONDATE and
        /// ZDIGITALCREATIONTIME. This class never combines them or converts them into DateTime.
        /// </summary>
        public string ZDATECREATED { get; set; }

        public string ZDIGITALCREATIONDATE { get; set; }

        public string ZDIGITALCREATIONTIME { get; set; }

        public string ZEDITSTATUS { get; set; }

        public string ZEDITORIALUPDATE { get; set; }

        public string ZEXPIRATIONDATE { get; set; }

        public string ZEXPIRATIONTIME { get; set; }

        public string ZFIXTUREIDENTIFIER { get; set; }

        public string ZHEADLINE { get; set; }

        public string ZIMAGEORIENTATION { get; set; }

        public string ZIMAGETYPE { get; set; }

        public string ZKEYWORDS { get; set; }

        public string ZLANGUAGEIDENTIFIER { get; set; }

        public string ZOBJECTATTRIBUTEREFERENCE { get; set; }

        public string ZOBJECTCYCLE { get; set; }

        public string ZOBJECTNAME { get; set; }

        public string ZOBJECTTYPEREFERENCE { get; set; }

        public string ZORIGINALTRANSMISSIONREFERENCE { get; set; }

        public string ZORIGINATINGPROGRAM { get; set; }

        public string ZPROGRAMVERSION { get; set; }

        public string ZPROVINCESTATE { get; set; }

        public string ZREFERENCEDATE { get; set; }

        public string ZREFERENCENUMBER { get; set; }

        public string ZREFERENCESERVICE { get; set; }

        public string ZRELEASEDATE { get; set; }

        public string ZRELEASETIME { get; set; }

        public string ZSCENE { get; set; }

        public string ZSOURCE { get; set; }

        public string ZSPECIALINSTRUCTIONS { get; set; }

        /// <summary>
        /// This is kept as a string even though it reads like a number. Comparing two ratings as
        /// strings orders them by text, so "10" sorts before "9".
        /// </summary>
        public string ZSTARRATING { get; set; }

        public string ZSUBLOCATION { get; set; }

        public string ZSUBJECTREFERENCE { get; set; }

        public string ZSUPPLEMENTALCATEGORY { get; set; }

        public string ZTIMECREATED { get; set; }

        public string ZURGENCY { get; set; }

        public string ZUSAGETERMS { get; set; }

        public string ZWRITEREDITOR { get; set; }

        /// <summary>
        /// These raw bytes are kept next to the string fields, and nothing here checks that the
        /// blob and the strings agree.
        /// </summary>
        public byte[] ZDATA { get; set; }
    }
}

/*
 * Maps one row of the ZPHOTOSHIGHLIGHT table for SqlSugar, which by default uses the class name as
 * the table name and property names as column names. Z_PK is required. Every other member is
 * nullable, so NULL columns read as null rather than zero. Many columns come in pairs, such as
 * ZKEYASSET with Z34_KEYASSET, ZMONTHKEYASSET with Z34_MONTHKEYASSET and ZYEARKEYASSET with
 * Z34_YEARKEYASSET, and each half is a separate long? that is read and written on its own. The
 * class holds data only, so any walk between related rows is the caller's job.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
    /// <summary>
    /// ZPARENTPHOTOSHIGHLIGHT and ZPARENTDAYGROUPPHOTOSHIGHLIGHT are plain nullable longs, and this
    /// class does not load any row they may refer to. A caller that treats them as keys of rows in
    /// this same table needs one more query per step, and a null value ends the walk. The count
    /// columns (ZASSETSCOUNT, ZEXTENDEDCOUNT, ZSUMMARYCOUNT and the ZDAYGROUP counts) are stored
    /// separately with no check that they agree. ZSTARTTIMEZONEOFFSET and ZENDTIMEZONEOFFSET are
    /// independent of ZSTARTDATE and ZENDDATE, which stay raw double? values.
    /// </summary>
    public class ZPHOTOSHIGHLIGHT
    {

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZASSETSCOUNT { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCATEGORY { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDAYGROUPASSETSCOUNT { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDAYGROUPEXTENDEDASSETSCOUNT { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDAYGROUPSUMMARYASSETSCOUNT { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZENDTIMEZONEOFFSET { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZENRICHMENTSTATE { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZENRICHMENTVERSION { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZEXTENDEDCOUNT { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZHIGHLIGHTVERSION { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZISCURATED { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZKIND { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMOOD { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZSTARTTIMEZONEOFFSET { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZSUMMARYCOUNT { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZTYPE { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZVISIBILITYSTATE { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDAYGROUPKEYASSET { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z34_DAYGROUPKEYASSET { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZKEYASSET { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z34_KEYASSET { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMONTHFIRSTASSET { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z34_MONTHFIRSTASSET { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMONTHKEYASSET { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z34_MONTHKEYASSET { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPARENTDAYGROUPPHOTOSHIGHLIGHT { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPARENTPHOTOSHIGHLIGHT { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZYEARKEYASSET { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z34_YEARKEYASSET { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZENDDATE { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZPROMOTIONSCORE { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZSTARTDATE { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZSUBTITLE { get; set; }

        /// <summary>
        /// ZTITLE maps by the same name-to-column rule as the documented members above, and a NULL
        /// column gives null, not an empty string.
        /// </summary>
        public string ZTITLE { get; set; }

        /// <summary>
        /// ZUUID is a plain string with no format check, and nothing here makes it unique across
        /// rows.
        /// </summary>
        public string ZUUID { get; set; }

        /// <summary>
        /// ZVERBOSESMARTDESCRIPTION is read whole as text. A query for the full entity loads it
        /// along with every other column, so the column must exist in the table being read.
        /// </summary>
        public string ZVERBOSESMARTDESCRIPTION { get; set; }

    }
}

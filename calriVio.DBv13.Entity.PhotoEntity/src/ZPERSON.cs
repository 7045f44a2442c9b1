/*
 * Maps one row of the ZPERSON table for SqlSugar, which by default ties the class name to the
 * table and each property name to a column. Z_PK is required, and all other members are nullable
 * so NULL columns read as null. Integer state columns such as ZTYPE, ZVERIFIEDTYPE and
 * ZCLOUDVERIFIEDTYPE stay raw long? codes with no enum mapping, so a caller compares the numbers
 * directly.
 */
using SqlSugar;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
    /// <summary>
    /// ZDISPLAYNAME and ZFULLNAME are separate strings, and either may be null on its own.
    /// ZMERGETARGETPERSON, ZKEYFACE and ZASSOCIATEDFACEGROUP are nullable longs read as stored,
    /// with no lookup into other tables, and ZCONTACTMATCHINGDICTIONARY stays an undecoded byte[].
    /// </summary>
    public class ZPERSON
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
        public long? ZCLOUDDELETESTATE { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDLOCALSTATE { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDVERIFIEDTYPE { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZFACECOUNT { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZINPERSONNAMINGMODEL { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZKEYFACEPICKSOURCE { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMANUALORDER { get; set; }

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
        public long? ZVERIFIEDTYPE { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZASSOCIATEDFACEGROUP { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZKEYFACE { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMERGETARGETPERSON { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZDISPLAYNAME { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZFULLNAME { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZPERSONUUID { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZPERSONURI { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZCONTACTMATCHINGDICTIONARY { get; set; }

        /// <summary>
        /// These three members map by the same name-to-column rule as the documented ones above:
        /// each is a nullable long, and a query that lists them needs those columns to exist in the
        /// ZPERSON table being read.
        /// </summary>
        public long? ZQUESTIONTYPE { get; set; }
        /// <summary>
        /// Read as a raw long? code, with no translation into named values.
        /// </summary>
        public long? ZGENDERTYPE { get; set; }
        public long? ZAGETYPE { get; set; }


    }
}

/*
 * Maps one ZPERSON row for SqlSugar by name. ZDISPLAYNAME and ZFULLNAME are independent strings,
 * and either may be null.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZPERSON
    {
        public Int64 Z_PK { get; set; }           // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        public Int64? ZCLOUDLOCALSTATE { get; set; }           // INTEGER
        public Int64? ZFACECOUNT { get; set; }           // INTEGER
        public Int64? ZINPERSONNAMINGMODEL { get; set; }           // INTEGER
        public string ZDISPLAYNAME { get; set; }           // VARCHAR
        public string ZFULLNAME { get; set; }           // VARCHAR
        /// <summary>
        /// ZKEYFACE and ZASSOCIATEDFACEGROUP are only integers, so loading a person reads no face
        /// rows.
        /// </summary>
        public Int64? ZKEYFACE { get; set; }           // INTEGER
        public Int64? ZMANUALORDER { get; set; }           // INTEGER
        public string ZPERSONUUID { get; set; }           // VARCHAR
        /// <summary>
        /// ZTYPE and ZVERIFIED are nullable integers read as stored, with no range checks here.
        /// </summary>
        public Int64? ZTYPE { get; set; }           // INTEGER
        public string ZPERSONURI { get; set; }           // VARCHAR
        public Int64? ZVERIFIED { get; set; }           // INTEGER
        public Int64? ZASSOCIATEDFACEGROUP { get; set; }           // INTEGER
        /// <summary>
        /// Held as raw bytes, and this class builds no dictionary from it.
        /// </summary>
        public byte[] ZCONTACTMATCHINGDICTIONARY { get; set; }           // BLOB
    }
}

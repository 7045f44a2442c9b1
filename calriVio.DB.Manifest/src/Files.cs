/*
 * Plain data record for one row of the file index table: each property holds one column value,
 * with flags as an optional number and file as a raw byte blob. ManifestDb reads and writes these
 * records and matches rows only by fileID, the one field documented as non-nullable.
 */
using System;
using SqlSugar;

namespace calriVio.DB.Manifest
{
    public class Files
    {
        /// <summary>
        /// Desc:fileID hash
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string fileID { get; set; }

        /// <summary>
        /// Desc:Domain
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string domain { get; set; }

        /// <summary>
        /// Desc:文件路径
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string relativePath { get; set; }

        /// <summary>
        /// Desc:flags
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? flags { get; set; }

        /// <summary>
        /// Desc:文件记录表
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] file { get; set; }
    }
}

/*
 * SqlSugar entity for version rows.
 */
using System;
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class version
    {
        public version() { }
        public string contact_id { get; set; }
        /// <summary>
        /// A member can't share its class's name, so the attribute maps Version to the column
        /// version.
        /// </summary>
        [SugarColumn(ColumnName = "version")]
        public int Version { get; set; }
        public int synced_time { get; set; }
    }
}

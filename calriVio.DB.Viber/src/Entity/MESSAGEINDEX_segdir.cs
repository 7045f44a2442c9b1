/*
 * Holds a row with the integers level and idx, three nullable block numbers and a root BLOB. No
 * TableAttribute is set, and only the last four properties carry a FieldAttribute.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    public class MESSAGEINDEX_segdir
    {
        public MESSAGEINDEX_segdir()
        {
        }

        /// <summary>
        /// level and idx are plain ints, so they read 0 when never set.
        /// </summary>
        public int level { get; set; }

        public int idx { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "start_block")]
        public int? start_block { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "leaves_end_block")]
        public int? leaves_end_block { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "end_block")]
        public int? end_block { get; set; }

        [FieldAttribute(DataType = DataType.BLOB, Name = "root")]
        public byte[] root { get; set; }
    }
}

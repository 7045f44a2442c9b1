/*
 * Pairs an integer blockid with a block BLOB. Only block carries a FieldAttribute, and the class
 * names no table.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    public class MESSAGEINDEX_segments
    {
        public MESSAGEINDEX_segments()
        {
        }

        public int blockid { get; set; }

        [FieldAttribute(DataType = DataType.BLOB, Name = "block")]
        public byte[] block { get; set; }
    }
}

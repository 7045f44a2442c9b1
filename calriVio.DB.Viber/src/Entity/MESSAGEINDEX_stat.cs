/*
 * Pairs an integer id with a value BLOB. Only value is bound by a FieldAttribute, and no table is
 * named.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    public class MESSAGEINDEX_stat
    {
        public MESSAGEINDEX_stat()
        {
        }

        public int id { get; set; }

        [FieldAttribute(DataType = DataType.BLOB, Name = "value")]
        public byte[] value { get; set; }
    }
}

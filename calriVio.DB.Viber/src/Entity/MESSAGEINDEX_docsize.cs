/*
 * Holds a docid and a size BLOB. The class names no table, and docid carries no FieldAttribute,
 * unlike size.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    public class MESSAGEINDEX_docsize
    {
        public MESSAGEINDEX_docsize()
        {
        }

        public int docid { get; set; }

        [FieldAttribute(DataType = DataType.BLOB, Name = "size")]
        public byte[] size { get; set; }
    }
}

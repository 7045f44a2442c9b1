/*
 * Maps the ZTEXT table, whose key column is named docid, to a class with a single property.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    [TableAttribute(Name = "ZTEXT", PkField = "docid")]
    public class MESSAGEINDEX
    {
        public MESSAGEINDEX()
        {
        }

        /// <summary>
        /// ZTEXT is typed object, so it can hold a value of any type.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "Z.text")]
        public object ZTEXT { get; set; }
    }
}

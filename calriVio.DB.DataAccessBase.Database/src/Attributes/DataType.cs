/*
 * The storage classes a column of an entity class is declared with in its FieldAttribute: whole
 * and real numbers (Int), text (String) and raw bytes (BLOB).
 */
namespace calriVio.DB.DataAccessBase.Attributes
{
    public enum DataType
    {
        Int,
        String,
        BLOB
    }
}

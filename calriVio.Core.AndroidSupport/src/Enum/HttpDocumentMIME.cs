/*
 * Four document categories for HTTP handling, with ALL as value 0.
 */
namespace calriVio.Core.AndroidSupport.Enum
{
    public enum HttpDocumentMIME
    {
        ALL = 0,
        iBooks = 1,
        Document = 2,
        Compressed = 3
    }
}

/*
 * Groups of document types, with ALL first as the catch-all.
 */
namespace calriVio.AndroidCore.Android.Enum
{
    public enum HttpDocumentMIME
    {
        ALL,
        iBooks,
        Document,
        Compressed
    }
}

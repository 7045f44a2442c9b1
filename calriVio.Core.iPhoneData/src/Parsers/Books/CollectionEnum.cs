/*
 * Book collection categories, with AllBooks at 0 as the default value.
 */
using calriVio.Core.iPhoneData.Parsers.Books;

namespace calriVio.Core.iPhoneData.Parsers.Books
{
    public enum CollectionEnum
    {
        AllBooks = 0,
        Books = 1,
        PDFs = 2,
        Purchased = 3,
        Other = 4
    }
}

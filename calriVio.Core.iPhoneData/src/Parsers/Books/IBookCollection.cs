/*
 * A shelf of the device's books: all books, purchased books, PDFs or a collection the user made.
 */
namespace calriVio.Core.iPhoneData.Parsers.Books
{
    public class IBookCollection
    {
        public long CollectionKey { get; set; }
        public string CollectionName { get; set; } = "";
        public CollectionEnum CollectionType { get; set; }
        /// <summary>Place in the shelf list, lowest first.</summary>
        public long SortKey { get; set; }
    }
}

/*
 * A book file of the device's book list.
 */
namespace calriVio.Core.iPhoneData.Parsers.Books
{
    public class IBookEntity
    {
    }
}

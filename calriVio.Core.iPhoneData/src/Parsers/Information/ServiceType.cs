/*
 * Service categories with fixed numbers 0 to 3, so stored or cast integers keep their meaning even
 * if members are reordered.
 */
namespace calriVio.Core.iPhoneData.Parsers.Information
{
    public enum ServiceType
    {
        /// Bookmarks in the device
        Bookmarks = 0,

        /// Notes in the device
        Notes = 1,

        /// Contacts in the device
        Contacts = 2,

        /// Calendars in the device
        Calendars = 3
    }
}

/*
 * The kinds of a Google account's data that the Google data query (090) loads.
 */
namespace calriVio.Core.GoogleManage.Enum
{
    public enum GoogleCloudEnum
    {
        PHOTO,
        VIDEO,
        CONTACT,
        CALENDAR
    }
}

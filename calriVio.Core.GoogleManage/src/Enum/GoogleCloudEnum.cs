/*
 * The kinds of a Google account's data that the Google data query (PhoneTrans.Query.Google.Data) loads.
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

/*
 * Reply to the app-details request; only code 1 counts as success.
 */
namespace calriVio.AndroidCore.Android.Communicate.WhatsApp.entity
{
    class OpenAppInfoResultData
    {
        public string message;
        public int code;
    }
}

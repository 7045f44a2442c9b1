/*
 * Groups a client ID, user ID, double-check response and cookie container into one record.
 */
namespace calriVio.Cloud.iCloudManage.Models
{
    public class LoginTokenRecord
    {
        public string ClientID;
        public string userID;
        public DoubleCheckResponse doubleCheckResponse;
        public System.Net.CookieContainer cookieContainer;
    }
}

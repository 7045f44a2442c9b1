/*
 * Stand-in for the iCloud sign-in session that PhoneTrans.Module.Base's two-factor dialog asks to send the security
 * code again, or as a text message. Apple's sign-in service is not rebuilt: no Apple ID is ever
 * signed in here, so there is no session to send a code for and both requests answer false (the
 * dialog shows its error line).
 */
using System.Diagnostics;

namespace calriVio.Core.iCloudManage.Login
{
    public class iCloudLogin
    {
        private static readonly iCloudLogin _instance = new iCloudLogin();

        public static iCloudLogin Getinstance()
        {
            return _instance;
        }

        public bool SendMessageSecurityCode()
        {
            Trace.TraceInformation("iCloud: no Apple ID signed in, no text message code sent.");
            return false;
        }

        public bool AgainSendSecurityCode()
        {
            Trace.TraceInformation("iCloud: no Apple ID signed in, no security code sent.");
            return false;
        }
    }
}

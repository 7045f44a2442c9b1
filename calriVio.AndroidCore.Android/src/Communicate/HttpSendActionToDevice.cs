/*
 * Static one-shot commands that ask the phone to act. Each formats an IP into a URL template from
 * AdHttpRequestURLManager and POSTs an empty body through a throwaway HttpSMS, used only for its
 * RequestHttpData. Failures are swallowed, so callers get no result.
 */
using calriVio.AndroidCore.Android.Communicate.SMS;
using calriVio.AndroidCore.Android.Utility;
using System;

namespace calriVio.AndroidCore.Android.Communicate
{
   public class HttpSendActionToDevice
   {
        public static void SendSwitchAPPSettingView(string _requestIP)
        {
            BaseHttpCommunicate httpComm = new HttpSMS(_requestIP);
            try
            {
                string requestInstallUri = string.Format(AdHttpRequestURLManager.getInstance().requestPermissionSetURL, _requestIP);
                // The timeout value here is 500, and the reply is ignored.
                httpComm.RequestHttpData(requestInstallUri, 500, "POST", "", false);
            }
            catch (Exception)
            {
                
            }
            finally
            {
                httpComm = null;
            }
        }

        public static void InstallRestoredApk(string _requestIP)
        {
            // An empty or null IP returns before any request is built.
            if (string.IsNullOrEmpty(_requestIP))
            {
                return;
            }
            BaseHttpCommunicate httpComm = new HttpSMS(_requestIP);
            try
            {
                string requestInstallUri = string.Format(AdHttpRequestURLManager.getInstance().requestInstallApkURL, _requestIP);
                httpComm.RequestHttpData(requestInstallUri, 6000, "POST", "", false);
            }
            catch (Exception)
            {

            }
            finally
            {
                httpComm = null;
            }
        }


    }
}

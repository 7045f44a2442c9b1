/*
 * Sends one-off commands to the device's HTTP service, creating an HttpSMS instance only to reach
 * RequestHttpData.
 */
using calriVio.Core.AndroidSupport.Communicate.SMS;
using calriVio.AndroidCore.Android.Utility;
using System;
using System.Diagnostics;

namespace calriVio.Core.AndroidSupport.Communicate
{
    public class HttpSendActionToDevice
    {

        /// <summary>
        /// Posts to the permission-settings URL with a timeout of 500 and swallows any exception,
        /// so an unreachable device just means nothing happens.
        /// </summary>
        public static void SendSwitchAPPSettingView(string _requestIP)
        {

            BaseHttpCommunicate baseHttpCommunicate = new HttpSMS(_requestIP);
            try
            {
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestPermissionSetURL, _requestIP);
                baseHttpCommunicate.RequestHttpData(url, 500, "POST", "", false);
            }
            catch (Exception)
            {

            }
            finally
            {
                baseHttpCommunicate = null;
            }
        }

        /// <summary>
        /// With no IP, nothing is sent. relativePath is formatted into the URL as it is, without
        /// encoding, and failures are only traced. Without one, the folder restored apps go to.
        /// </summary>
        public static void InstallRestoredApk(string requestIP,string relativePath = @"\PhoneTrans\App")
        {
            if (string.IsNullOrEmpty(requestIP))
            {
                return;
            }
            BaseHttpCommunicate baseHttpCommunicate = new HttpSMS(requestIP);
            try
            {
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestInstallApkURL, requestIP, relativePath);
                // The install request gets a longer timeout of 6000. The traced message names
                // SendSwitchAPPSettingView, so search the logs for that text.
                baseHttpCommunicate.RequestHttpData(url, 6000, "POST", "", false);
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("SendSwitchAPPSettingView Exception:{0}", ex.StackTrace));
            }
        }

    }
}

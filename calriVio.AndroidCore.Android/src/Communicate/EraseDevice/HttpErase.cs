/*
 * Sends reset commands to the phone helper as fire-and-forget POSTs. Each method creates a new
 * HttpSMS only to call RequestHttpData with an empty body and a 500 timeout. It ignores the reply
 * and swallows any exception, so callers never learn whether the reset was accepted. The two
 * methods differ only in the endpoint template they format with the stored address.
 */
using calriVio.AndroidCore.Android.Communicate.CallLog;
using calriVio.AndroidCore.Android.Communicate.SMS;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Utility;
using System;

namespace calriVio.AndroidCore.Android.Communicate.EraseDevice
{
    public class HttpErase
    {
        string requestIP;
        public HttpErase(string _requestIP)
        {
            requestIP = _requestIP;
        }

        public void HttpRequestResetDevice()
        {
            var httpSMS = new HttpSMS(requestIP);
            try
            {
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestResetURL, this.requestIP);

                httpSMS.RequestHttpData(url, 500, "POST", "", false);
                return;
            }
            catch (Exception ex)
            {
                return;
            }
            finally
            {
                httpSMS = null;
            }
        }
        public void HttpRequestResetNewDevice()
        {
            var httpSMS = new HttpSMS(requestIP);
            try
            {
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestResetNewURL, this.requestIP);

                httpSMS.RequestHttpData(url, 500, "POST", "", false);
                return;
            }
            catch (Exception ex)
            {
                return;
            }
            finally
            {
                httpSMS = null;
            }
        }
    }
}

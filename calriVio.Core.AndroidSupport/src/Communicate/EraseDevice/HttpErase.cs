/*
 * Asks a device over HTTP to reset itself, using one of two URL templates. Each method creates a
 * new HttpSMS session for the stored address, puts that address into a template from the
 * AdHttpRequestURLManager singleton, and posts an empty body. Any exception is caught and dropped,
 * so the caller gets neither a result nor an error.
 */
namespace calriVio.Core.AndroidSupport.Communicate.EraseDevice
{
    using System;
    using calriVio.AndroidCore.Android.Utility;
    using SMS;

    public class HttpErase
    {
        /// <summary>
        /// Address placed into the URL templates and passed to each HttpSMS session.
        /// </summary>
        private string requestIP;

        public HttpErase(string _requestIP)
        {
            this.requestIP = _requestIP;
        }

        public void HttpRequestResetDevice()
        {
            BaseHttpCommunicate priSession = new HttpSMS(requestIP);

            try
            {
                string URL = string.Format(AdHttpRequestURLManager.getInstance().requestResetURL, requestIP);
                priSession.RequestHttpData(URL, 500, "POST", "");
            }
            catch (Exception)
            {
            }
            finally
            {
                priSession = null;
            }
        }

        public void HttpRequestResetNewDevice()
        {
            BaseHttpCommunicate priSession = new HttpSMS(requestIP);

            try
            {
                string URL = string.Format(AdHttpRequestURLManager.getInstance().requestResetNewURL, requestIP);
                priSession.RequestHttpData(URL, 500, "POST", "");
            }
            catch (Exception)
            {
            }
            finally
            {
                priSession = null;
            }
        }
    }
}

/*
 * Sends JSON requests to the account server at RequestUrl.Host and returns the response body as a
 * string, keeping the latest failure in shared static fields. Each call first clears those fields,
 * then builds a NetClient with JSON and language headers. A WebException with a response gives
 * that response's body and status code name. One without a response gives null plus the exception
 * status and message. Any other exception leaves the result as an empty string. Callers read
 * _lastErrorCode and _lastErrorMessage right after a call, before the next call clears them.
 */
using calriVio.Internet.NetworkToolkit;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;

namespace calriVio.Account.UserCenter.Http
{
    /// <summary>
    /// Http请求工具类
    /// </summary>
    static public class RequestManager
    {
        /// <summary>
        /// Status code name of the last failed request, or the WebExceptionStatus name when no
        /// response arrived; "" after a success.
        /// </summary>
        public static string _lastErrorCode;
        public static string _lastErrorMessage;
        /// <summary>
        /// Changed through AccountManage.SetAcceptLanguage and sent with every request.
        /// </summary>
        public static string _acceptLanguage = "en";

        /// <summary>
        /// Http POST请求
        /// </summary>
        /// <param name="body">POST内容</param>
        /// <param name="requestAPI">请求API</param>
        /// <param name="token">传入的user token</param>
        /// <returns>响应body</returns>
        public static string RequestWidthPost(string body, string requestAPI, string token = "")
        {
            // Clearing first ties both error fields to this request alone.
            ClearMessage();
            NetClient client = new NetClient();
            client.AddHeader("Content-Type", "application/json");
            client.AddHeader("Accept-Language", _acceptLanguage);
            client.AddHeader("Accept", "application/json");
            // An empty token sends the request without an Authorization header.
            if (!string.IsNullOrEmpty(token))
            {
                client.AddHeader("Authorization", string.Format("Bearer {0}", token));
            }

            // Stays "" when a non-web exception is caught below.
            string result = "";

            try
            {
                result = client.POST(body, RequestUrl.Host, requestAPI, false, true);
            }
            catch (WebException ex)
            {
                HttpResponse response = null;
                if (ex.Response == null)
                {
                    _lastErrorMessage = ex.Message;
                    // No body exists, so result becomes null further down.
                    response = new HttpResponse((HttpWebResponse)null, ex.Status.ToString(), (string)null, (byte[])null, (Stream)null);
                }
                else
                {
                    HttpWebResponse errorResponse = ex.Response as HttpWebResponse;
                    // Enum text such as "NotFound" for 404; a code with no named member gives its
                    // digits.
                    string statusCode = errorResponse.StatusCode.ToString();

                    // The error body is read as UTF-8 so server error JSON reaches the caller like
                    // a normal reply.
                    using (Stream stream = errorResponse.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8))
                        {
                            response = new HttpResponse(errorResponse, statusCode, sr.ReadToEnd(), (byte[])null, (Stream)null);                            
                        }
                    }
                    if (errorResponse != null) errorResponse.Close();
                }
                _lastErrorCode = response.ResponseCode;
                // The error body is returned rather than thrown, so the result alone does not show
                // failure; _lastErrorCode does.
                result = response.ResponseBody;
                Trace.TraceWarning("request <" + requestAPI + "> return error: " + result);
            }
            catch (Exception ex)
            {
                // Here neither error field is set and "" is returned.
                Trace.TraceWarning("request <" + requestAPI + "> faied: " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Http Get请求
        /// </summary>
        /// <param name="requestAPI">请求API</param>
        /// <returns>响应body</returns>
        public static string RequestWidthGet(string requestAPI)
        {
            // Same error handling as the POST path, with no body and no Authorization header.
            ClearMessage();
            NetClient client = new NetClient();
            client.AddHeader("Content-Type", "application/json");
            client.AddHeader("Accept-Language", _acceptLanguage);
            client.AddHeader("Accept", "application/json");
            string result="";

            try
            {
                result = client.GET(RequestUrl.Host, requestAPI, true);
            }catch(WebException ex)
            {
                HttpResponse response = null;
                if (ex.Response == null)
                {
                    _lastErrorMessage = ex.Message;
                    response = new HttpResponse((HttpWebResponse)null, ex.Status.ToString(), (string)null, (byte[])null, (Stream)null);
                }
                else
                {
                    HttpWebResponse errorResponse = ex.Response as HttpWebResponse;
                    string statusCode = errorResponse.StatusCode.ToString();

                    using (Stream stream = errorResponse.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8))
                        {
                            response = new HttpResponse(errorResponse, statusCode, sr.ReadToEnd(), (byte[])null, (Stream)null);
                        }
                    }
                    if (errorResponse != null) errorResponse.Close();
                }
                _lastErrorCode = response.ResponseCode;
                result = response.ResponseBody;
                Trace.TraceWarning("request <" + requestAPI + "> return error: " + result);
            }catch(Exception ex)
            {
                Trace.TraceWarning("request <" + requestAPI + "> faied: " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 清空错误信息
        /// </summary>
        private static void ClearMessage()
        {
            _lastErrorCode = "";
            _lastErrorMessage = "";
        }
    }
}

/*
 * Sends HTTP requests and packs the status, the body and, for the two POST variants, the response
 * headers into HttpRespData. Each method creates its own HttpClient, copies the caller's headers
 * onto it, adds query parameters through UrlUtil.WrapUlr, awaits the answer, and disposes the
 * client in finally. Every exception raised inside the try block is swallowed. A failure before
 * the answer arrives returns a result with status 0 and a null Body, and a failure while reading
 * the body keeps the status. SendFormUlr takes loose arguments, sends a form-encoded body with any
 * method, and can share a CookieContainer with the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using calriVio.Internet.NetworkToolkit.HttpBase.InterfaceCommon;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;
using calriVio.Internet.NetworkToolkit.HttpBase.util;
using Url = calriVio.Internet.NetworkToolkit.HttpBase.util.UrlUtil;

namespace calriVio.Internet.NetworkToolkit.HttpBase.imp
{
    /// <summary>
    /// Has no fields: every call creates and disposes its own HttpClient, so calls share nothing.
    /// </summary>
    public class calriVioHttpCURD : IHttpCURD
    {
        /// <summary>
        /// Because the method is async, a null request faults the returned Task with
        /// ArgumentException instead of throwing at the call. Response headers are not copied, so
        /// Headers stays null.
        /// </summary>
        public async Task<HttpRespData> Get(HttpReqData httpReqData)
        {
            if (httpReqData == null)
            {
                throw new ArgumentException("httpReqData is null");
            }

            HttpClient httpClient = new HttpClient();
            HttpRespData httpRespData = new HttpRespData();

            try
            {
                if (httpReqData.Headers != null)
                {
                    foreach (string key in httpReqData.Headers.Keys)
                    {
                        // DefaultRequestHeaders.Add validates names and values. A content header
                        // such as Content-Type, or a malformed value, throws here and lands in the
                        // catch, so the request is never sent.
                        httpClient.DefaultRequestHeaders.Add(key, httpReqData.Headers[key]);
                    }
                }

                // Parameters are appended without escaping; a null or empty dictionary leaves the
                // URL as given.
                string url = Url.WrapUlr(httpReqData.Url, httpReqData.Parameters);

                // GetAsync completes normally for any status, 4xx and 5xx included; only transport
                // failures throw.
                using (HttpResponseMessage response = await httpClient.GetAsync(url))
                {
                    httpRespData.HttpStatusCode = response.StatusCode;

                    // The status is stored first, so a failure while reading leaves the status set
                    // and Body null.
                    httpRespData.Body = await response.Content.ReadAsStringAsync();
                }
            }
            catch (System.Net.WebException e)
            {
            }
            catch (Exception e)
            {
            }
            finally
            {
                if (httpClient != null)
                {
                    httpClient.Dispose();
                }
            }

            // After a swallowed exception this is the partly filled object, so callers tell a
            // missing answer from a real one by a status of 0.
            return httpRespData;
        }

        /// <summary>
        /// Follows the same flow as Get, adds an optional JSON body, and copies the response
        /// headers.
        /// </summary>
        public async Task<HttpRespData> Post(HttpReqData httpReqData)
        {
            if (httpReqData == null)
            {
                throw new ArgumentException("httpReqData is null");
            }

            HttpClient httpClient = new HttpClient();
            HttpRespData httpRespData = new HttpRespData();

            try
            {
                if (httpReqData.Headers != null)
                {
                    foreach (string key in httpReqData.Headers.Keys)
                    {
                        httpClient.DefaultRequestHeaders.Add(key, httpReqData.Headers[key]);
                    }
                }

                string url = Url.WrapUlr(httpReqData.Url, httpReqData.Parameters);

                HttpContent content = null;

                // A null or empty Body posts no content at all. Any other text is sent as UTF-8
                // with Content-Type application/json, whatever its real format.
                if (!string.IsNullOrEmpty(httpReqData.Body))
                {
                    content = new StringContent(httpReqData.Body, Encoding.UTF8, "application/json");
                }

                using (HttpResponseMessage response = await httpClient.PostAsync(url, content))
                {
                    httpRespData.HttpStatusCode = response.StatusCode;

                    if (response.Headers != null)
                    {
                        httpRespData.Headers = new Dictionary<string, string>();
                        // Only response headers are walked. Content headers such as Content-Type
                        // and Content-Length sit on response.Content.Headers and are left out.
                        // Each name keeps only its first value, so a header repeated like
                        // Set-Cookie yields one entry.
                        foreach (var kv in response.Headers)
                        {
                            if (!httpRespData.Headers.ContainsKey(kv.Key))
                                httpRespData.Headers.Add(kv.Key, kv.Value.First());
                        }
                    }

                    httpRespData.Body = await response.Content.ReadAsStringAsync();
                }
            }
            catch (System.Net.WebException e)
            {
            }
            catch (Exception e)
            {
            }
            finally
            {
                if (httpClient != null)
                {
                    httpClient.Dispose();
                }
            }

            return httpRespData;
        }

        /// <summary>
        /// Mirrors Post but sends Bytes raw. A null array posts no body, while an empty array sends
        /// an empty body that still carries the octet-stream type.
        /// </summary>
        public async Task<HttpRespData> PostBytes(HttpReqData httpReqData)
        {
            if (httpReqData == null)
            {
                throw new ArgumentException("httpReqData is null");
            }

            HttpClient httpClient = new HttpClient();
            HttpRespData httpRespData = new HttpRespData();

            try
            {
                if (httpReqData.Headers != null)
                {
                    foreach (string key in httpReqData.Headers.Keys)
                    {
                        httpClient.DefaultRequestHeaders.Add(key, httpReqData.Headers[key]);
                    }
                }

                string url = Url.WrapUlr(httpReqData.Url, httpReqData.Parameters);

                HttpContent content = null;

                if (httpReqData.Bytes != null)
                {
                    content = new ByteArrayContent(httpReqData.Bytes);
                    // Content-Type is set on the content rather than on the client, because
                    // HttpClient refuses content headers in DefaultRequestHeaders.
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
                }

                using (HttpResponseMessage response = await httpClient.PostAsync(url, content))
                {
                    httpRespData.HttpStatusCode = response.StatusCode;

                    if (response.Headers != null)
                    {
                        httpRespData.Headers = new Dictionary<string, string>();
                        foreach (var kv in response.Headers)
                        {
                            if (!httpRespData.Headers.ContainsKey(kv.Key))
                                httpRespData.Headers.Add(kv.Key, kv.Value.First());
                        }
                    }

                    httpRespData.Body = await response.Content.ReadAsStringAsync();
                }
            }
            catch (System.Net.WebException e)
            {
            }
            catch (Exception e)
            {
            }
            finally
            {
                if (httpClient != null)
                {
                    httpClient.Dispose();
                }
            }

            return httpRespData;
        }

        /// <summary>
        /// Not async, so both the null check and NotSupportedException throw at the call itself
        /// rather than through a returned Task.
        /// </summary>
        public Task<HttpRespData> Put(HttpReqData httpReqData)
        {
            if (httpReqData == null)
            {
                throw new ArgumentException("httpReqData is null");
            }

            throw new NotSupportedException("PUT is not supported");
        }

        /// <summary>
        /// Like Put, this throws synchronously for every input.
        /// </summary>
        public Task<HttpRespData> Delete(HttpReqData httpReqData)
        {
            if (httpReqData == null)
            {
                throw new ArgumentException("httpReqData is null");
            }

            throw new NotSupportedException("DELETE is not supported");
        }

        /// <summary>
        /// Sends a request with the given form data to the specified URL using the given HTTP method (POST by default).
        /// </summary>
        /// <param name="url">The URL to send the request to.</param>
        /// <param name="attributes">The form data attributes.</param>
        /// <param name="headers">The HTTP headers.</param>
        /// <param name="method">The request type.</param>
        /// <returns>Response data.</returns>
        public async Task<HttpRespData> SendFormUlr(string url, IDictionary<string, string> attributes, IDictionary<string, string> headers = null, CookieContainer cookieContainer = null, string method = "POST")
        {
            // There is no argument check here. A bad url or method fails inside try, and this
            // empty object is returned.
            HttpRespData httpRespData = new HttpRespData();
            HttpClient httpClient = null;

            try
            {
                // With a container, the handler sends the container's cookies and stores cookies
                // set by the response into it, so the caller's container is updated in place.
                if (cookieContainer != null)
                {
                    HttpClientHandler httpClientHandler = new HttpClientHandler();
                    httpClientHandler.CookieContainer = cookieContainer;

                    httpClient = new HttpClient(httpClientHandler);
                }
                else
                {
                    httpClient = new HttpClient();
                }

                List<KeyValuePair<string, string>> paraList = new List<KeyValuePair<string, string>>();
                // A null or empty attributes dictionary still produces a form body, just an empty
                // one.
                if (attributes != null && attributes.Count > 0)
                {
                    foreach (var item in attributes.Keys)
                    {
                        paraList.Add(new KeyValuePair<string, string>(item, attributes[item]));
                    }
                }

                // FormUrlEncodedContent escapes keys and values and sets Content-Type to
                // application/x-www-form-urlencoded.
                HttpContent httpContent = new FormUrlEncodedContent(paraList);

                if (headers != null)
                {
                    foreach (string key in headers.Keys)
                    {
                        // Subject to the same header validation as in Get; a rejected header ends
                        // in the catch.
                        httpClient.DefaultRequestHeaders.Add(key, headers[key]);
                    }
                }

                // The method text is used as given, for example "PUT" or "PATCH". An invalid
                // token, such as one containing a space, throws here and is swallowed.
                HttpMethod httpMethod = new HttpMethod(method);

                using (HttpRequestMessage request = new HttpRequestMessage(httpMethod, url))
                {
                    // Disposing the request also disposes this content.
                    request.Content = httpContent;

                    using (HttpResponseMessage response = await httpClient.SendAsync(request))
                    {
                        // The fresh object replaces the empty one only once an answer arrives. On
                        // failure, CookieContainer stays null in the result even when a container
                        // was passed.
                        httpRespData = new HttpRespData();
                        httpRespData.CookieContainer = cookieContainer;
                        httpRespData.HttpStatusCode = response.StatusCode;
                        httpRespData.Body = await response.Content.ReadAsStringAsync();
                    }
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                if (httpClient != null)
                {
                    // Disposing the client also disposes the handler it created. The caller's
                    // CookieContainer is untouched and keeps its cookies.
                    httpClient.Dispose();
                    httpClient = null;
                }
            }

            return httpRespData;
        }
    }
}

/*
 * Result of a request; a status left at its default of 0 means no usable answer came, and only
 * some methods fill Headers or CookieContainer.
 */
using System.Collections.Generic;
using System.Net;

namespace calriVio.Internet.NetworkToolkit.HttpBase.Model
{
    public class HttpRespData
    {
        public string Body { get; set; }

        public HttpStatusCode HttpStatusCode { get; set; }

        public IDictionary<string, string> Headers { get; set; }

        public CookieContainer CookieContainer { get; set; }
    }
}

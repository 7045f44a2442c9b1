/*
 * Input for the request methods: the URL, query Parameters, headers, and either a text Body for
 * Post or raw Bytes for PostBytes.
 */
using System.Collections.Generic;

namespace calriVio.Internet.NetworkToolkit.HttpBase.Model
{
    public class HttpReqData
    {
        public IDictionary<string, string> Headers { get; set; }

        public IDictionary<string, string> Parameters { get; set; }

        public string Url { get; set; }

        public string Body { get; set; }
        public byte[] Bytes { get; set; }
    }
}

/*
 * Wraps HttpUtility URL encoding and decoding, and returns null or empty input unchanged.
 */
using System.Web;

namespace calriVio.Internet.NetworkToolkit.Utilities
{
    public static class HttpUtilityTools
    {
        public static string RequestUrlEncode(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            // Encodes the whole string, so ":" and "/" in a full URL are escaped and spaces become
            // "+".
            return HttpUtility.UrlEncode(url);
        }

        public static string RequestUrlDecodee(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            return HttpUtility.UrlDecode(url);
        }
    }
}

/*
 * Appends query parameters to a URL by concatenation, leaving keys and values unescaped.
 */
using System.Collections.Generic;
using System.Text;

namespace calriVio.Internet.NetworkToolkit.HttpBase.util
{
    public class UrlUtil
    {
        public static string WrapUlr(string requestUri, IDictionary<string, string> paramDic)
        {
            if (paramDic == null || paramDic.Count == 0)
            {
                return requestUri;
            }

            StringBuilder sbTemp = new StringBuilder();
            sbTemp.Append(requestUri);

            if (paramDic != null && paramDic.Count > 0)
            {
                sbTemp.Append("?");

                foreach (string key in paramDic.Keys)
                {
                    sbTemp.Append(key);
                    sbTemp.Append("=");
                    sbTemp.Append(paramDic[key]);
                    sbTemp.Append("&");
                }
            }

            string url = sbTemp.ToString();
            // Removes the "&" left after the last pair. The empty case returned early, so at least
            // one pair is present here.
            url = url.Substring(0, url.Length - 1);

            return url;
        }
    }
}

/*
 * Bridges a WPF WebBrowser and its page script. WebViewControl sets an instance as the browser's
 * scripting object, so page code can reach its public methods through window.external. The
 * GetLinkToHtml overloads go the other way: they call the page's getlinkWithWin function, with or
 * without one argument. Script failures are only traced, never rethrown.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace AppTrans.Theme.Default.Controls
{
    using System.Diagnostics;
    using Utilities;


    [ComVisible(true)]
    public class ReceiveWeb
    {
        WebBrowser _webBrowser;

        public ReceiveWeb(WebBrowser webBrowser)
        {
            _webBrowser = webBrowser;
        }
        
        /// <summary>
        /// 获取Coupon Code
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetCode(string url)
        {
            // Collects the characters after "&coupon=" up to the next '&' or space, or to the end
            // of the string. For example, "x?a=1&coupon=AB12&b=2" yields "AB12". If the key is
            // absent, the loop starts at index -1 and the indexer throws, so the catch returns
            // null; a null url returns null the same way.
            try
            {
                string keyStr = "&coupon=";

                int beginIndex = url.IndexOf(keyStr);
                if (beginIndex >= 0)
                {
                    beginIndex = beginIndex + keyStr.Length;
                }

                string code = "";
                for (int i = beginIndex; i < url.Length; i++)
                {
                    char c = url[i];

                    if (c == '&' || c == ' ')
                    {
                        break;
                    }

                    code = code + c;

                }

                return code;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public void ReceiveLinkMsg(string msg)
        {
        }

        public void GetLinkToHtml()
        {
            try
            {
                _webBrowser.InvokeScript("getlinkWithWin");
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("CouponShareControl GetLinkToHtml 1 Exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// 调用页面copy link 按钮方法
        /// </summary>
        public void GetLinkToHtml(string idx)
        {
            try
            {
                // The argument goes in a one-element object array because InvokeScript passes
                // script arguments positionally.
                object[] o = new object[1];
                o[0] = idx;
                dynamic doc = _webBrowser;
                var activeElement = doc.Document.activeElement;
                doc.InvokeScript("getlinkWithWin", o);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("CouponShareControl GetLinkToHtml Exception: " + ex.ToString());
            }
        }

    }
}

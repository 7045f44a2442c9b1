using System;
using System.Diagnostics;

namespace calriVio.Utilities.TWeb
{
    public static class WebTool
    {
        /// <summary>
        /// Opens url in the user's default browser. An empty address or a failure to start the
        /// browser is logged, never thrown.
        /// </summary>
        public static void OpenWebPage(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                Trace.TraceWarning("OpenWebPage: no address given.");
                return;
            }
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("OpenWebPage <{0}> failed: {1}", url, ex.Message));
            }
        }
    }
}

/*
 * Holds an app's key, names, location path, version and file length, with a cancellation token
 * source, as plain settable properties.
 */
using System.Threading;

namespace calriVio.Core.iTunesSupport.Application
{
    public class AppModel
    {
        public string AppKey { get; set; }

        public string AppName { get; set; }

        public string ItemName { get; set; }

        public string LocationPath { get; set; }

        public string AppVersion { get; set; }

        public long FileLength { get; set; }

        public CancellationTokenSource tokenSource { get; set; }
    }

}

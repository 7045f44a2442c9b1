/*
 * Stands in for calriVio.Miniblink, the browser control over the Miniblink engine that AppTrans.Shell's brand
 * guide (SelectBrandView) hosts in a WindowsFormsHost, which cannot be had here: only the members
 * that view uses, written from it. The framework's own WinForms WebBrowser loads and shows the
 * pages; its Navigated and DocumentCompleted events are raised to the view as UrlChanged (with the
 * page's address) and DocumentReady.
 */
using System;
using System.Windows.Forms;

namespace calriVio.Miniblink
{
    public class MiniblinkBrowser : WebBrowser
    {
        /// <summary>The browser went to another address.</summary>
        public event EventHandler<UrlChangedEventArgs> UrlChanged;

        /// <summary>The page has loaded.</summary>
        public event EventHandler<DocumentReadyEventArgs> DocumentReady;

        protected override void OnNavigated(WebBrowserNavigatedEventArgs e)
        {
            base.OnNavigated(e);
            UrlChanged?.Invoke(this, new UrlChangedEventArgs(e.Url?.ToString()));
        }

        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            base.OnDocumentCompleted(e);
            DocumentReady?.Invoke(this, new DocumentReadyEventArgs());
        }
    }

    public class UrlChangedEventArgs : EventArgs
    {
        public UrlChangedEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }

    public class DocumentReadyEventArgs : EventArgs
    {
    }
}

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Controls;

namespace AppTrans.Theme.Default.Utilities
{
    /// <summary>
    /// Raises NewWindow when a page in the WPF WebBrowser asks for a new window; setting Cancel keeps
    /// the browser from opening it. The browser's ActiveX object exists only once it starts to
    /// navigate, so the helper listens to its window events from the first Navigating on.
    /// </summary>
    public class WebBrowserHelper
    {
        private readonly WebBrowser _webBrowser;
        private IConnectionPoint _connectionPoint;

        /// <summary>The sender is the WebBrowser.</summary>
        public event CancelEventHandler NewWindow;

        public WebBrowserHelper(WebBrowser webBrowser)
        {
            _webBrowser = webBrowser;
            _webBrowser.Navigating += (s, e) => Connect();
        }

        private void Connect()
        {
            if (_connectionPoint != null)
            {
                return;
            }
            try
            {
                var field = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
                var container = field?.GetValue(_webBrowser) as IConnectionPointContainer;
                if (container == null)
                {
                    return;
                }
                Guid events = typeof(DWebBrowserEvents2).GUID;
                container.FindConnectionPoint(ref events, out _connectionPoint);
                _connectionPoint.Advise(new EventSink(this), out _);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("WebBrowserHelper connect failed: " + ex.Message);
            }
        }

        private bool OnNewWindow()
        {
            var args = new CancelEventArgs();
            NewWindow?.Invoke(_webBrowser, args);
            return args.Cancel;
        }

        /// <summary>
        /// The browser's event interface, with the one event used here. It and the sink are public,
        /// as COM reaches only public types.
        /// </summary>
        [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface DWebBrowserEvents2
        {
            [DispId(251)]
            void NewWindow2([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp, [In, Out] ref bool Cancel);
        }

        [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
        public class EventSink : DWebBrowserEvents2
        {
            private readonly WebBrowserHelper _helper;

            internal EventSink(WebBrowserHelper helper)
            {
                _helper = helper;
            }

            public void NewWindow2(ref object ppDisp, ref bool Cancel)
            {
                Cancel = _helper.OnNewWindow();
            }
        }
    }
}

/*
 * Hosts a WPF WebBrowser that navigates whenever the URL property takes a non-empty value. The
 * constructor wires three paths: a ReceiveWeb bound to the browser, a WebBrowserHelper whose
 * new-window requests are canceled and re-raised as EventOpenNewWeb, and a LoadCompleted hook that
 * hides scrollbars. After each navigation, script is injected into the page and the ReceiveWeb
 * becomes the scripting object reached through window.external. Navigation failures surface
 * through EventLoadError. Script-error silencing and zoom reach the browser's internal COM object
 * by reflection.
 */
using mshtml;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using AppTrans.Theme.Default.Utilities;
using System.Diagnostics;

namespace AppTrans.Theme.Default.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class WebViewControl : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// Defaults to an empty string, which URLChanged ignores. WPF only calls the callback when
        /// the value actually changes, so assigning the same URL again does not reload the page.
        /// </summary>
        public static readonly DependencyProperty URLProperty =
            DependencyProperty.Register("URL", typeof(string), typeof(WebViewControl), new PropertyMetadata("", URLChanged));

        /// <summary>
        /// Defaults to true, so scrollbars are hidden unless a caller sets this to false. It has no
        /// change callback, so a new value only takes effect at the next HideScrollBars call.
        /// </summary>
        public static readonly DependencyProperty IsNoScrolBarProperty =
            DependencyProperty.Register("IsNoScrolBar", typeof(bool), typeof(WebViewControl), new PropertyMetadata(true));

        public string URL
        {
            get { return (string)GetValue(URLProperty); }
            set { SetValue(URLProperty, value); }
        }

        /// <summary>
        /// A null or empty new value is skipped, so clearing URL leaves the current page displayed.
        /// </summary>
        private static void URLChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var url = e.NewValue?.ToString();
            if (!string.IsNullOrEmpty(url))
            {
                (d as WebViewControl)?.LoadPage(url);
            }
        }

        public bool IsNoScrolBar
        {
            get { return (bool)GetValue(IsNoScrolBarProperty); }
            set { SetValue(IsNoScrolBarProperty, value); }
        }

        /// <summary>
        /// 加载完成事件
        /// </summary>
        public event Action<object, NavigationEventArgs> EventLoadComplete;
        /// <summary>
        /// webview 加载失败
        /// </summary>
        public event Action<Exception> EventLoadError;
        /// <summary>
        /// 打开一个新窗口事件
        /// </summary>
        public event Action<string> EventOpenNewWeb;

        #endregion

        #region Private members

        ReceiveWeb _receiveWeb;

        #endregion

        #region Constructors

        public WebViewControl()
        {
            this.InitializeComponent();
            // One ReceiveWeb is created here and is assigned again as ObjectForScripting after
            // every navigation.
            _receiveWeb = new ReceiveWeb(this.WebControl);
            WebBrowserHelper _webhelper = new WebBrowserHelper(this.WebControl);
            _webhelper.NewWindow += WebBrowserOnNewWindow;
            // Runs after every page load, because each load replaces the document whose styles
            // HideScrollBars changes.
            this.WebControl.LoadCompleted += (s, e) => HideScrollBars();
        }

        #endregion

        #region Event handlers

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Scrollbars are hidden here if a document already exists, and again after each page load.
            HideScrollBars();
            // A URL set before loading has already navigated through URLChanged, so this navigates
            // to it a second time once the control is loaded.
            if (!string.IsNullOrEmpty(this.URL))
            {
                this.LoadWebPage(this.URL);
            }
            //隐藏脚本错误
            this.SuppressScriptErrors(this.WebControl, true);
        }

        /// <summary>
        /// Cancelling stops the browser from opening its own window. Subscribers get the string
        /// form of the document's active element, or null when there is none.
        /// </summary>
        private void WebBrowserOnNewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            dynamic ca = sender;
            var outValue = ca.Document.activeElement;
            e.Cancel = true;
            EventOpenNewWeb?.Invoke(outValue?.ToString());
        }

        #endregion

        #region Public methods

        public void LoadPage(string url)
        {
            this.LoadWebPage(url);
        }

        private void LoadWebPage(string url)
        {
            try
            {
                // The Uri constructor throws on relative or malformed strings. The catch traces
                // the error and raises EventLoadError, so callers never see the exception.
                this.WebControl.Navigate(new Uri(url));
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Load web page exception: " + ex.Message);

                EventLoadError?.Invoke(ex);
            }
        }

        /// <summary>
        /// Reads WebBrowser's non-public _axIWebBrowser2 field and sets Silent on that COM object.
        /// It returns quietly if the field is missing or not yet populated, and any exception is
        /// swallowed.
        /// </summary>
        public void SuppressScriptErrors(WebBrowser wb, bool Hide)
        {
            try
            {
                var fiComWebBrowser = typeof(WebBrowser).GetField("_axIWebBrowser2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                if (fiComWebBrowser == null) { return; }
                Object objComWebBrowser = fiComWebBrowser.GetValue(wb);
                if (objComWebBrowser == null)
                    return;
                objComWebBrowser.GetType().InvokeMember("Silent", System.Reflection.BindingFlags.SetProperty, null, objComWebBrowser, new object[] { Hide });
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region Private methods

        private void HideScrollBars()
        {
            if (!IsNoScrolBar)
            {
                return;
            }
            try
            {
                // Document is null before any page has loaded, so the call from Loaded does
                // nothing until a document exists.
                HTMLDocument doc = this.WebControl.Document as HTMLDocument;
                if (doc != null)
                {
                    doc.documentElement.style.overflow = "hidden";
                    doc.body.setAttribute("scroll", "no");
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Hide scrollbar failed: " + ex.Message);
            }
        }

        /// <summary>
        /// 屏蔽网页右键菜单
        /// </summary>
        /// <param name="pEvtObj"></param>
        /// <returns></returns>
        private bool H3_oncontextmenu(IHTMLEventObj pEvtObj)
        {
            //这里不想打开IE右键菜单，所以返回false；
            //如果返回true则出现原有的右键菜单；
            return false;
        }

        private void WebControl_Navigated(object sender, NavigationEventArgs e)
        {
            try
            {
                // 设置脚本环境
                IHTMLWindow2 window = ((IHTMLDocument2)(WebControl.Document)).parentWindow as IHTMLWindow2;
                // Replaces confirm so every confirmation in the page returns true without a
                // dialog. It also defines openwindow, which forwards its argument to
                // window.external.ReceiveAlertMsg. The scripting object is assigned after the
                // injection, and any failure is logged as an error instead of being thrown.
                string js = "";
                js += "function confirm() {";
                js += "return true;";
                js += "}";

                js += "function openwindow(str)";
                js += "{";
                js += "window.external.ReceiveAlertMsg(str);";
                js += "}";
                window.execScript(js, "javascript");

                WebControl.ObjectForScripting = _receiveWeb;
            }
            catch (Exception ex)
            {
                Trace.TraceError("set javascript failed: " + ex.Message);
            }
        }

        #endregion
        const int LOGPIXELSX = 88;    /* Logical pixels/inch in X                 */
        const int LOGPIXELSY = 90;    /* Logical pixels/inch in Y                 */

        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(
        IntPtr hdc, // handle to DC
        int nIndex // index of capability
       );

        [DllImport("user32.dll")]
        public static extern bool SetProcessDPIAware();

        [DllImport("User32.dll")]
        private static extern IntPtr GetDC(IntPtr ptr);

        [DllImport("User32.dll")]
        public static extern IntPtr ReleaseDC(
        IntPtr hWnd, // handle to window
        IntPtr hDc // handle to device context
       );

        /// <summary>
        /// SetProcessDPIAware runs first so that GetDeviceCaps reports the real screen DPI; this
        /// changes DPI awareness for the whole process. Each axis is divided by 96, so 144 DPI
        /// gives a scale of 1.5. If an exception is thrown, (1,1) is returned.
        /// </summary>
        private PointF GetCurrentDIPScale()
        {
            PointF currentDpi = new PointF(1, 1);
            try
            {
                SetProcessDPIAware();
                IntPtr screenDC = GetDC(IntPtr.Zero);
                int dpiX = GetDeviceCaps(screenDC, LOGPIXELSX);
                int dpiY = GetDeviceCaps(screenDC, LOGPIXELSY);

                currentDpi.X = dpiX / 96f;
                currentDpi.Y = dpiY / 96f;
                // The screen device context from GetDC(IntPtr.Zero) must be released with the same
                // null window handle.
                ReleaseDC(IntPtr.Zero, screenDC);
                return currentDpi;
            }
            catch (Exception ex)
            {
            }
            return currentDpi;


        }

        //设置网页显示比例
        private void SetZoom(WebBrowser webbrowser, int zoom)
        {
            try
            {
                if (null == webbrowser)
                {
                    return;
                }
                // Uses the same internal COM object as SuppressScriptErrors. ExecWB with
                // OLECMDID_OPTICAL_ZOOM takes zoom as a percentage, so 100 means normal size.
                System.Reflection.FieldInfo fieldInfo = webbrowser.GetType().GetField("_axIWebBrowser2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                if (null != fieldInfo)
                {
                    Object objComWebBrowser = fieldInfo.GetValue(webbrowser);
                    if (null != objComWebBrowser)
                    {
                        Object[] objArgs = new Object[] { OLECMDID_OPTICAL_ZOOM, OLECMDEXECOPT_DODEFAULT, zoom, IntPtr.Zero };
                        objComWebBrowser.GetType().InvokeMember("ExecWB", System.Reflection.BindingFlags.InvokeMethod, null, objComWebBrowser, objArgs);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private bool isZoomControl = true;

        private readonly int OLECMDID_OPTICAL_ZOOM = 63;

        /// <summary>
        /// This is never assigned, so it keeps the default of 0.
        /// </summary>
        private readonly int OLECMDEXECOPT_DODEFAULT;

        /// <summary>
        /// Gives callers direct access to the hosted browser, for example for InvokeScript.
        /// </summary>
        public WebBrowser GetWebBrowser()
        {
            return WebControl;
        }

        private void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the tunneling event handled stops the matching bubbling mouse-down events
            // from reaching ordinary handlers inside this grid.
            e.Handled = true;
        }

        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Key presses are swallowed the same way before elements inside the grid see them.
            e.Handled = true;
        }
    }
}

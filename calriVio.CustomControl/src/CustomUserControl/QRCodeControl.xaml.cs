/*
 * Shows a pairing QR code that it fetches from the singleton Wi-Fi monitor, and reacts to that
 * monitor's events. On load it requests the code on a background task and shows the P_Animation
 * check box as a busy marker. It then puts either the returned image or a placeholder with a
 * refresh button into P_CodeIMG. The monitor's invalid-code event swaps in the placeholder, its
 * connecting event starts a spinning ring and a four-frame Wi-Fi loop, and its error event stops
 * them. Handlers are attached on Loaded and removed on Unloaded, and UI changes from background
 * work go through FunctionInvoke.InvokeByMainThread.
 */
using calriVio.AndroidCore.Android.MonitorDevice;
using calriVio.AndroidCore.Android.Model;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.Photo;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace calriVio.CustomControl.CustomUserControl
{
    /// <summary>
    /// QRCodeControl.xaml 的交互逻辑
    /// </summary>
    public partial class QRCodeControl : UserControl
    {
        /// <summary>
        /// Checks for expiry every 180 seconds once created, and is null whenever no timer is
        /// running, which UnRegisterTimer relies on.
        /// </summary>
        private DispatcherTimer timer;
        private ImageSource[] connectingIMG;
        /// <summary> 控件是否已经被加载 </summary>
        private bool loaded = false;

        public static readonly DependencyProperty IsShowConnectTipProperty = DependencyProperty.Register
            ("IsShowConnectTip", typeof(bool), typeof(QRCodeControl), new PropertyMetadata(false, OnConnectTipChanged));

        public bool IsShowConnectTip
        {
            get { return (bool)GetValue(IsShowConnectTipProperty); }
            set { SetValue(IsShowConnectTipProperty, value); }
        }

        /// <summary>
        /// Only a new value of exactly true shows the tip panel; any other value collapses it, so
        /// it takes no layout space.
        /// </summary>
        private static void OnConnectTipChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = d as QRCodeControl;
            if (null != source) source.P_ConnectTipPanel.Visibility = true.Equals(e.NewValue) ? Visibility.Visible : Visibility.Collapsed;
        }

        public QRCodeControl()
        {
            InitializeComponent();
            if (null == connectingIMG) connectingIMG = new ImageSource[4];
            // Frames are read once per instance by resource key, and the slot order here is the
            // order the connecting animation steps through.
            connectingIMG[0] = calriVio.Utilities.WPF.ResourcesContorler.ResourceManager.GetImageSourceValue("WiFiConnecting_WiFi1");
            connectingIMG[1] = calriVio.Utilities.WPF.ResourcesContorler.ResourceManager.GetImageSourceValue("WiFiConnecting_WiFi2");
            connectingIMG[2] = calriVio.Utilities.WPF.ResourcesContorler.ResourceManager.GetImageSourceValue("WiFiConnecting_WiFi3");
            connectingIMG[3] = calriVio.Utilities.WPF.ResourcesContorler.ResourceManager.GetImageSourceValue("WiFiConnecting_WiFi4");
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once when the control is re-parented, so each load
            // requests a fresh code and re-attaches the handlers that Unloaded detached.
            CreateQRCode();
            loaded = true;
            var monitor = ARMonitorHttpWifiDevice.getInstance();
            // The monitor is a singleton that outlives this control, so without the matching
            // removals in UserControl_Unloaded it would keep calling into an unloaded control and
            // holding it.
            monitor.ARConnectingWifiEvent += QRCodeControl_ARConnectingWifiEvent;
            monitor.ARWifiQRInvalidEvent += WifiConnect_ARWifiQRInvalidEvent;
            monitor.ARConnectErrorWifiEvent += WifiConnect_ARConnectErrorWifiEvent;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            UnRegisterTimer();
            var monitor = ARMonitorHttpWifiDevice.getInstance();
            monitor.ARConnectingWifiEvent -= QRCodeControl_ARConnectingWifiEvent;
            monitor.ARWifiQRInvalidEvent -= WifiConnect_ARWifiQRInvalidEvent;
            monitor.ARConnectErrorWifiEvent -= WifiConnect_ARConnectErrorWifiEvent;
            // Also ends the background frame loop, which would otherwise keep waking every 600 ms
            // after the control is gone.
            StopWiFiConnectingAnimation();
        }

        #region WiFi连接错误
        /// <summary> Wifi连接失败 </summary>
        private void WifiConnect_ARConnectErrorWifiEvent(ARDeviceInfo deviceInfo, int statusCode)
        {
            StopWiFiConnectingAnimation();
        }

        /// <summary> 二维码是否已经过期 </summary>
        private void WifiConnect_ARWifiQRInvalidEvent(bool isInvalid)
        {
            // The event may arrive off the UI thread, so the check and update are marshalled
            // first. IsLoaded is the framework flag, and Timer_Tick is reused only for its
            // placeholder-and-refresh effect because it ignores its arguments.
            FunctionInvoke.InvokeByMainThread(() =>
            {
                // 控件被加载后，才进行二维码刷新
                if (IsLoaded && true == isInvalid) Timer_Tick(null, null);
            });
        }
        #endregion

        #region WiFi连接成功
        /// <summary>
        /// 正在连接wifi
        /// </summary>
        /// <param name="deviceInfo"></param>
        private void QRCodeControl_ARConnectingWifiEvent(ARDeviceInfo deviceInfo)
        {
            AnimationWiFiConnecting();
        }
        #endregion

        #region 获取二维码
        /// <summary>
        /// 查询设备是否连接Wifi（发送二维码创建请求）
        /// </summary>
        private void CreateQRCode()
        {
            // Resets to the busy state: the image, refresh button and connecting panel are hidden,
            // and the P_Animation check box is shown checked until the fetch returns.
            P_QRCodeRefresh.Visibility = Visibility.Collapsed;
            P_ConnectingPanel.Visibility = Visibility.Collapsed;
            P_QRBorder.Visibility = Visibility.Collapsed;
            P_Animation.Visibility = Visibility.Visible;
            P_Animation.IsChecked = true;
            P_CodeIMG.Source = null;
            FunctionInvoke.InvokeByTaskFactory(() =>
            {
                // A null buffer is the failure case and gets the placeholder image and a visible
                // refresh button; non-null bytes become the displayed bitmap.
                var buff = ARMonitorHttpWifiDevice.getInstance().RequestQuickMarkData();
                if (null != buff)
                {
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        var bitmapsource = ImageHelper.GetBitMapSource(buff);
                        P_CodeIMG.Source = bitmapsource;
                    });
                }
                else
                {
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        P_CodeIMG.Source = calriVio.Utilities.WPF.ResourcesContorler.ResourceManager.GetImageSourceValue("NotConnect_DetaultQRCode");
                        P_QRCodeRefresh.Visibility = Visibility.Visible;
                    });
                }
                // Runs after either branch, so the busy marker is always cleared and the image
                // area shown, whether it holds the code or the placeholder.
                FunctionInvoke.InvokeByMainThread(() =>
                {
                    P_Animation.Visibility = Visibility.Collapsed;
                    P_Animation.IsChecked = false;
                    P_QRBorder.Visibility = Visibility.Visible;
                });
            }, 500);
        }

        /// <summary>
        /// 设别二维码过期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshCode_Click(object sender, RoutedEventArgs e)
        {
            CreateQRCode();
        }
        #endregion

        #region 计时器
        /// <summary>
        /// 创建计时器检测二维码是否过期
        /// </summary>
        private void CreateTimer()
        {
            // Drops any existing timer first so that only one is ever ticking.
            UnRegisterTimer();
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(180);
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        /// <summary>
        /// 关闭计时器
        /// </summary>
        private void UnRegisterTimer()
        {
            if (null != timer)
            {
                // The handler is removed before stopping and nulling, so a dropped timer cannot
                // reach Timer_Tick.
                timer.Tick -= Timer_Tick;
                timer.Stop();
                timer = null;
            }
        }

        /// <summary>
        /// 计时器3分钟
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Expiry is one-shot: the timer is released here, and a new code comes only from
            // CreateQRCode through the refresh button.
            UnRegisterTimer();
            P_CodeIMG.Source = calriVio.Utilities.WPF.ResourcesContorler.ResourceManager.GetImageSourceValue("NotConnect_DetaultQRCode");
            P_QRCodeRefresh.Visibility = Visibility.Visible;
        }
        #endregion

        #region WiFi连接中动画
        private void AnimationWiFiConnecting()
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                P_Tip_Connect.Visibility = Visibility.Collapsed;
                P_Tip_Connecting.Visibility = Visibility.Visible;
                P_ConnectingPanel.Visibility = Visibility.Visible;
                DoubleAnimation rotateAnimation = new DoubleAnimation();
                rotateAnimation.To = 360;
                rotateAnimation.Duration = TimeSpan.FromSeconds(3);
                rotateAnimation.RepeatBehavior = RepeatBehavior.Forever;
                // No From is set, so each 3-second pass turns the ring from its base angle to 360
                // degrees, repeating until StopWiFiConnectingAnimation removes the animation.
                P_CircleIMG_TT.BeginAnimation(RotateTransform.AngleProperty, rotateAnimation);
            });
            // Cleared before the loop starts; the loop exits once StopWiFiConnectingAnimation
            // sets it true or a newer loop has started, and both are checked after each 600 ms sleep.
            isStopAnimation = false;
            int generation = Interlocked.Increment(ref animationGeneration);
            FunctionInvoke.InvokeByTaskFactory(() =>
            {
                while (true)
                {
                    Thread.Sleep(600);
                    if (true == isStopAnimation || generation != Thread.VolatileRead(ref animationGeneration)) break;
                    // Frames advance every 600 ms. Starting from 0, the index goes 1, 2, 3, and
                    // then the reset below makes it -1, so the next step shows 0, giving the cycle
                    // 1, 2, 3, 0.
                    imageIndex++;
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        // The lambda reads the shared field when it runs on the UI thread,
                        // possibly after the reset to -1; the clamp and Math.Max keep the index
                        // within 0 to 3.
                        if (imageIndex >= connectingIMG.Length) imageIndex = connectingIMG.Length - 1;
                        P_WiFiIMG.Source = connectingIMG[Math.Max(imageIndex, 0)];
                    });
                    if (imageIndex > 2) imageIndex = -1;
                }
            });
        }
        private int imageIndex = 0;
        private bool isStopAnimation = false;
        private int animationGeneration = 0;
        /// <summary>
        /// 停止Wifi连接中动画
        /// </summary>
        private void StopWiFiConnectingAnimation()
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                // Setting the flag ends the background loop at its next check, and resetting the
                // index and frame makes the next connection start from frame 0.
                isStopAnimation = true;
                imageIndex = 0;
                P_WiFiIMG.Source = connectingIMG[0];
                // Passing null removes the rotation animation, so the angle falls back to its base
                // value.
                P_CircleIMG_TT.BeginAnimation(RotateTransform.AngleProperty, null);
                P_ConnectingPanel.Visibility = Visibility.Collapsed;
                P_Tip_Connect.Visibility = Visibility.Visible;
                P_Tip_Connecting.Visibility = Visibility.Collapsed;
            });
        }
        #endregion
    }
}

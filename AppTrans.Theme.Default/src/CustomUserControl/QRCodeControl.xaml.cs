/*
 * Fetches a QR code image off the UI thread, shows a loading indicator meanwhile, and reacts to
 * connection events from the shared DeviceConnection instance. Loading the control starts the
 * fetch and subscribes to the connecting and failed events. Unloading removes those handlers and
 * stops the timer and the connecting animation. A connecting event starts a rotating circle plus a
 * background loop that cycles four Wi-Fi images every 600 ms. A timeout stops that animation, an
 * expired-scan error swaps in the default QR image with a refresh button, and the refresh button
 * runs the fetch again.
 */
using calriVio.Service.MobileDeviceMonitor.Services.Android;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.Photo;
using calriVio.Utilities.WPF.ResourcesContorler;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace AppTrans.Theme.Default.CustomUserControl
{
    /// <summary>
    /// QRCodeControl.xaml 的交互逻辑
    /// </summary>
    public partial class QRCodeControl : UserControl
    {
        /// <summary>
        /// Defaults to false. Its callback shows or collapses P_ConnectTipPanel to match the new
        /// value.
        /// </summary>
        public static readonly DependencyProperty IsShowConnectTipProperty =
          DependencyProperty.Register("IsShowConnectTip", typeof(bool), typeof(QRCodeControl), new PropertyMetadata(false, OnConnectTipChanged));
        public bool IsShowConnectTip
        {
            get { return (bool)GetValue(IsShowConnectTipProperty); }
            set { SetValue(IsShowConnectTipProperty, value); }
        }

        static void OnConnectTipChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var uc = d as QRCodeControl;
            if (uc != null)
            {
                uc.P_ConnectTipPanel.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The four frames are loaded in the order the animation loop shows them, index 0 to 3;
        /// StopWiFiConnectingAnimation goes back to frame 0.
        /// </summary>
        public QRCodeControl()
        {
            this.InitializeComponent();

            if (connectingIMG == null)
            {
                connectingIMG = new ImageSource[4];
            }
            connectingIMG[0] = ResourceManager.GetImageSourceValue("WiFiConnecting_WiFi1");
            connectingIMG[1] = ResourceManager.GetImageSourceValue("WiFiConnecting_WiFi2");
            connectingIMG[2] = ResourceManager.GetImageSourceValue("WiFiConnecting_WiFi3");
            connectingIMG[3] = ResourceManager.GetImageSourceValue("WiFiConnecting_WiFi4");

        }
        #region 动画 timer

        DispatcherTimer timer;
        ImageSource[] connectingIMG;
        /// <summary>
        /// Shared by the background loop, which advances it, and by UI-thread code, which reads it
        /// to pick a frame and resets it on stop.
        /// </summary>
        int imageIndex;
        bool isStopAnimation;
        /// <summary>
        /// Incremented each time an animation starts. A loop keeps running only while its captured
        /// number still matches, so a restart ends the previous loop even though isStopAnimation
        /// has been set back to false.
        /// </summary>
        int animationGeneration;

        #endregion

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CreateQRCode();

            // UserControl_Unloaded removes these same handlers, so each Loaded/Unloaded pair
            // leaves no subscription behind on the shared instance.
            DeviceConnection.Instance.DeviceConnectFailedEvent += Instance_DeviceConnectFailedEvent;
            DeviceConnection.Instance.DeviceConnectingEvent += Instance_DeviceConnectingEvent;
        }



        private bool Instance_DeviceConnectingEvent(ConnectModel arg)
        {
            AnimationWiFiConnecting();
            return true;
        }

        private bool Instance_DeviceConnectFailedEvent(ConnectErrorModel arg)
        {
            switch (arg.ErrorType)
            {
                case ConnectErrorType.ConnectTimeOut:
                    StopWiFiConnectingAnimation();
                    break;
                case ConnectErrorType.ScanCodeExpired:
                    // Runs on the UI thread, and only while the control is loaded. Calling
                    // Timer_Tick directly clears any timer and shows the default image with the
                    // refresh button.
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        if (IsLoaded)
                        {
                            Timer_Tick(null, null);
                        }
                    });
                    break;
            }
            return true;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            UnRegisterTimer();

            DeviceConnection.Instance.DeviceConnectFailedEvent -= Instance_DeviceConnectFailedEvent;
            DeviceConnection.Instance.DeviceConnectingEvent -= Instance_DeviceConnectingEvent;

            StopWiFiConnectingAnimation();
        }

        #region Func

        // 创建二维码

        // 刷新二维码

        private void CreateQRCode()
        {
            // Puts the control back into the loading state: the refresh button, connecting panel
            // and QR border are hidden, P_Animation is shown and checked, and the previous image
            // is cleared.
            P_QRCodeRefresh.Visibility = Visibility.Collapsed;
            P_ConnectingPanel.Visibility = Visibility.Collapsed;
            P_QRBorder.Visibility = Visibility.Collapsed;
            P_Animation.Visibility = Visibility.Visible;
            P_Animation.IsChecked = true;
            P_CodeIMG.Source = null;

            FunctionInvoke.InvokeByTaskFactory(() =>
            {
                // This runs off the UI thread, so every control change below goes back through
                // InvokeByMainThread.
                var qrCodeBytes = DeviceConnection.Instance.GetQRCode();
                if (qrCodeBytes != null)
                {
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        P_CodeIMG.Source = ImageHelper.GetBitMapSource(qrCodeBytes);
                    });
                }
                else
                {
                    // A null result means no code is available. The default image is shown with
                    // the refresh button, and clicking that button calls CreateQRCode again.
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        P_CodeIMG.Source = ResourceManager.GetImageSourceValue("NotConnect_DetaultQRCode");
                        P_QRCodeRefresh.Visibility = Visibility.Visible;
                    });
                }
                // Runs on both paths, ending the loading state and showing the bordered image.
                FunctionInvoke.InvokeByMainThread(() =>
                {
                    P_Animation.Visibility = Visibility.Collapsed;
                    P_Animation.IsChecked = false;
                    P_QRBorder.Visibility = Visibility.Visible;
                });
            }, 500);
        }

        #endregion

        private void RefreshCode_Click(object sender, RoutedEventArgs e)
        {
            CreateQRCode();
        }

        #region timer

        private void UnRegisterTimer()
        {
            if (timer != null)
            {
                // Detaches and stops the timer before dropping the reference. A second call finds
                // null and does nothing, so Timer_Tick and Unloaded can both call this.
                timer.Tick -= Timer_Tick;
                timer.Stop();
                timer = null;
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            UnRegisterTimer();

            P_CodeIMG.Source = ResourceManager.GetImageSourceValue("NotConnect_DetaultQRCode");
            P_QRCodeRefresh.Visibility = Visibility.Visible;
        }
        #endregion

        #region WiFi Connecting Animation

        // 开始动画  停止动画
        // P_WiFiIMG  imageIndex
        private void AnimationWiFiConnecting()
        {
            // Begin
            FunctionInvoke.InvokeByMainThread(() =>
            {
                P_Tip_Connect.Visibility = Visibility.Collapsed;
                P_Tip_Connecting.Visibility = Visibility.Visible;

                P_ConnectingPanel.Visibility = Visibility.Visible;

                DoubleAnimation circleRotateTransform = new DoubleAnimation();//旋转动画类
                circleRotateTransform.To = 360;
                circleRotateTransform.Duration = TimeSpan.FromSeconds(3);
                circleRotateTransform.RepeatBehavior = RepeatBehavior.Forever;
                P_CircleIMG_TT.BeginAnimation(RotateTransform.AngleProperty, circleRotateTransform);
            });

            // Start Animation

            isStopAnimation = false;
            // Interlocked.Increment returns this start's own number. The loop below captures it
            // and compares it with the field after each sleep.
            int generation = System.Threading.Interlocked.Increment(ref animationGeneration);

            // A background loop steps the Wi-Fi image every 600 ms until isStopAnimation is set or
            // a newer loop has started. Both are only checked after each sleep, so up to one more
            // frame may be drawn after a stop.
            FunctionInvoke.InvokeByTaskFactory(() =>
            {
                while (true)
                {
                    System.Threading.Thread.Sleep(600);

                    if (isStopAnimation || generation != System.Threading.Thread.VolatileRead(ref animationGeneration))
                    {
                        break;
                    }
                    imageIndex++;
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        // imageIndex is read when this lambda runs, and by then the loop may
                        // already have reset it to -1. The clamp and Math.Max keep the index
                        // within 0 to 3.
                        if (imageIndex >= connectingIMG.Length)
                        {
                            imageIndex = connectingIMG.Length - 1;
                        }
                        P_WiFiIMG.Source = connectingIMG[Math.Max(imageIndex, 0)];
                    });
                    // Traced from 0, the loop shows frames 1, 2 and 3, then sets -1 after frame 3.
                    // The next increment shows frame 0, and the cycle repeats.
                    if (imageIndex > 2)
                    {
                        imageIndex = -1;
                    }
                }
            }, 0);
        }

        private void StopWiFiConnectingAnimation()
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                // Resetting imageIndex and the image to frame 0 makes the next start count 1, 2, 3
                // again. Passing null to BeginAnimation removes the running rotation on the angle.
                isStopAnimation = true;
                imageIndex = 0;
                P_WiFiIMG.Source = connectingIMG[0];

                P_CircleIMG_TT.BeginAnimation(RotateTransform.AngleProperty, null);
                P_ConnectingPanel.Visibility = Visibility.Collapsed;

                P_Tip_Connect.Visibility = Visibility.Visible;
                P_Tip_Connecting.Visibility = Visibility.Collapsed;
            });
        }


        #endregion
    }
}

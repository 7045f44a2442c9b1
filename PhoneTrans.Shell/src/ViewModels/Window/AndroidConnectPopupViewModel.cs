/*
 * Drives the Android connection pop-up. Choosing a tab shows the USB, Wi-Fi or radar panel, slides
 * an underline under that tab, and starts or stops a radar scan. While a scan runs, a timer adds
 * an expanding ring every 800 ms. Each Android phone the scan manager reports becomes a button
 * placed on one of eleven fixed anchor margins in the AnimationPanel grid. Clicking a button sends
 * a connect request, and the manager's allow or refuse answer either hands the phone to the Wi-Fi
 * monitor or shows a short tooltip. Every view lookup depends on the view captured in OnLoaded,
 * and the anchor, occupied-margin and device-id collections are cleared whenever scanning stops.
 */
using calriVio.AndroidCore.Android;
using calriVio.AndroidCore.Android.Driver;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.MonitorDevice;
using calriVio.MsgModel;
using calriVio.Utilities;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF;
using calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Shell.Enums;
using PhoneTrans.Shell.Utilities;
using PhoneTrans.Shell.Views.Window;
using AppTrans.Shell.Views.Dialog;
using Prism.Commands;
using Prism.Events;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace PhoneTrans.Shell.ViewModels.Window
{
    public class AndroidConnectPopupViewModel : PopupWindowViewModelBase
    {
        /// <summary>
        /// Set in OnLoaded from the event source. Every FindName call in this class goes through
        /// it, so nothing that touches the view may run before Loaded.
        /// </summary>
        private AndroidConnectPopupView _androidConnectPopupView;
        /// <summary>
        /// Filled from the dialog parameters in DialogOpened and used only when opening the driver
        /// installer.
        /// </summary>
        private string _deviceName;
        private string _vpid;
        /// <summary>
        /// Backing field for AndroidConnectType. The setter writes it last, so code that runs
        /// during the setter still sees the previous tab.
        /// </summary>
        private AndroidConnectType androidConnectType;
        /// <summary>
        /// Adds a new radar ring on each 800 ms tick. StartScanDevice replaces it each time and
        /// StopAnimation stops it.
        /// </summary>
        private DispatcherTimer timer1;
        /// <summary>
        /// Starting diameter of every radar ring, which EllipseControl grows to 240 over three
        /// seconds.
        /// </summary>
        private double fromWidth = 20;
        //The allowed radar points down the margin
        private List<Thickness> allowMargin = new List<Thickness>();
        //Points that have been previously added down the margin
        private Dictionary<string, Button> adedDevice = new Dictionary<string, Button>();
        //Points that have been previously added down the margin
        private List<Thickness> existMargin = new List<Thickness>();
        /// <summary>
        /// Guards against handling a second click while one is in progress. Click_Device returns
        /// when the count exceeds one and resets it to zero when it finishes.
        /// </summary>
        private int clickCount = 0;
        /// <summary>
        /// Looked up once from application resources. TryFindResource returns null when the key is
        /// absent, and the tooltips then get no style.
        /// </summary>
        private Style styleToolTip;

        /// <summary>
        /// Wires the commands and builds the eleven anchors before any scan can place a device. It
        /// subscribes to connection messages on the UI thread so the handler can close the dialog
        /// directly.
        /// </summary>
        public AndroidConnectPopupViewModel(IEventAggregator eventAggregator)
        {
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);
            CloseCommand = new DelegateCommand(OnClose);
            HelpCommand = new DelegateCommand(OnHelp);
            OpenUsbDebugCommand = new DelegateCommand(OnOpenUsbDebug);
            OpenMTPCommand = new DelegateCommand(OnOpenMTP);
            InstallDriverCommand = new DelegateCommand(OnInstallDriver);
            OtherInstalCommand = new DelegateCommand(OnOtherInstall);
            styleToolTip = Application.Current.TryFindResource("StyleQuickStartToolTip") as Style;

            CreateDefaultMargin();

            eventAggregator.GetEvent<PubSubEvent<DeviceConnectMsg>>().Subscribe(DeviceConnectEvent, ThreadOption.UIThread);
        }

        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; }
        public DelegateCommand CloseCommand { get; }
        public DelegateCommand HelpCommand { get; }
        public DelegateCommand OpenUsbDebugCommand { get; }
        public DelegateCommand OpenMTPCommand { get; }
        public DelegateCommand InstallDriverCommand { get; }
        public DelegateCommand OtherInstalCommand { get; }

        /// <summary>
        /// Any Android connection message closes the pop-up with a false result, whether or not
        /// that phone came from the radar.
        /// </summary>
        private void DeviceConnectEvent(DeviceConnectMsg msg)
        {
            //Close the pop-up once an Android device is connected
            if (msg.DeviceType == DeviceType.Android)
                CloseDialog(false);
        }

        private void OnOtherInstall()
        {
            // Opens the official-app install pop-up with no parameters and no callback.
            base.DialogService.Show(PopupWindowType.InstallOfficalApp, null, null);
        }

        /// <summary>Installing usb drivers</summary>
        private void OnInstallDriver()
        {
            // The installer receives the main window's native handle together with the device name
            // and vpid. Both stay null if DialogOpened got no parameters.
            var handle = new WindowInteropHelper(Application.Current.MainWindow).Handle;
            InstallDriverTool.getInstence().OpenInstallDriverWindow(handle, _deviceName, _vpid, false);
        }

        /// <summary>Open the MTP file transfer switch</summary>
        private void OnOpenMTP()
        {
            base.DialogService.Show(PopupWindowType.OpenMTP, null, null);
        }

        /// <summary>Open Debugging Instructions</summary>
        private void OnOpenUsbDebug()
        {
            // Shows the web-based debugging guide when an internet connection is available and the
            // offline guide otherwise.
            if (SoftwareInfo.VerifyInternetConnected())
                base.DialogService.Show(PopupWindowType.OpenUsbDebugWeb, null, null);
            else
                base.DialogService.Show(PopupWindowType.OpenUsbDebug, null, null);
        }

        /// <summary>/support</summary>
        private void OnHelp()
        {
            // The support page address carries the product version resource and the current
            // culture name as query values.
            string FullUrl = string.Format("https://support.example/support/create_ticket.php?signature=pht_win_{0}&lang={1}", GetResourceValue("Product_Version"),
                LanguageSwitchTool.Instance.GetCurrentCultureName());
            WebTool.OpenWebPage(FullUrl);
        }

        private void OnClose()
        {
            // Stops scanning before closing so the timer and the scan manager's handler are
            // released.
            StopScanDevice();
            CloseDialog(false);
        }

        private void OnLoaded(RoutedEventArgs obj)
        {
            // Store the view before AndroidConnectType is set, because the setter finds its panels
            // through it and would throw on a null view.
            _androidConnectPopupView = (AndroidConnectPopupView)obj.OriginalSource;

            //Setting the default connection mode
            AndroidConnectType = AndroidConnectType.USB;
            //When the connection pop-up window is loaded, take the initiative to stop scanning the radar device
            StopScanDevice();
        }

        /// <summary>
        /// 'USB| Wi-Fi|Scan radar' options
        /// </summary>
        public AndroidConnectType AndroidConnectType
        {
            get { return androidConnectType; }
            // Shows only the chosen mode's panel and slides the underline. RADAR starts a scan,
            // while USB and Wi-Fi stop one. An unrecognised value changes no panel but is still
            // stored.
            set
            {
                // These lookups are cast without a null check, so the view must contain elements
                // named Wifi_Panel, USB_Panel and LeiDa_Panel.
                var wifiViewPanel = (FrameworkElement)_androidConnectPopupView.FindName("Wifi_Panel");
                var usbViewPanel = (FrameworkElement)_androidConnectPopupView.FindName("USB_Panel");
                var radaViewPanel = (FrameworkElement)_androidConnectPopupView.FindName("LeiDa_Panel");
                switch (value)
                {
                    case AndroidConnectType.WIFI:
                        BottomLineAnimation((FrameworkElement)_androidConnectPopupView.FindName("WiFi"));
                        wifiViewPanel.Visibility = Visibility.Visible;
                        usbViewPanel.Visibility = Visibility.Collapsed;
                        radaViewPanel.Visibility = Visibility.Collapsed;
                        StopScanDevice();
                        //No animation
                        break;
                    case AndroidConnectType.USB:
                        BottomLineAnimation((FrameworkElement)_androidConnectPopupView.FindName("USB"));
                        wifiViewPanel.Visibility = Visibility.Collapsed;
                        usbViewPanel.Visibility = Visibility.Visible;
                        radaViewPanel.Visibility = Visibility.Collapsed;
                        StopScanDevice();
                        //No animation
                        break;
                    case AndroidConnectType.RADAR:
                        BottomLineAnimation((FrameworkElement)_androidConnectPopupView.FindName("LeiDa"));
                        wifiViewPanel.Visibility = Visibility.Collapsed;
                        usbViewPanel.Visibility = Visibility.Collapsed;
                        radaViewPanel.Visibility = Visibility.Visible;
                        // StartScanDevice does not stop an earlier scan itself. Only switching
                        // away from RADAR, loading or closing calls StopScanDevice.
                        StartScanDevice();
                        //Radar connection animation
                        break;
                    default:
                        break;
                }
                // SetProperty raises the change notification only when the value differs from the
                // stored one.
                SetProperty(ref androidConnectType, value);
            }
        }

        /// <summary>
        /// Starts the manager with OnFindDeviceEvent as its found-device callback, subscribes to
        /// connect answers and starts the rings. StopScanDevice undoes all three.
        /// </summary>
        private void StartScanDevice()
        {
            //Radar scanning of devices
            var findManager = FindDeviceManager.Instence();
            findManager.Start(OnFindDeviceEvent);//ios And android devices are here。
            findManager.EventAllowConnectDevice += DeviceManager_EventAllowConnectDevice;
            Animation();
        }

        /// <summary>
        /// Scan for device events
        /// </summary>
        /// <param name="device"></param>
        private void OnFindDeviceEvent(ConnectData device)
        {
            //Radar Filtering android device
            if (device.platform != "Android")
                return;
            
            // Wraps the scan result in the model that becomes the button's DataContext and is read
            // back in Click_Device.
            var scanModel = new RadarScanModel();
            scanModel.IsAndroidDevice = true;
            scanModel.DeviceName = device.deviceName;
            scanModel.ConnectDevice = device;

            //Locate the specific anchor point for the device
            SetCurrentMargin(scanModel);
        }

        //The first animated ellipse
        private void Animation()
        {
            ((CheckBox)_androidConnectPopupView.FindName("AnimationCB")).IsChecked = true;
            // The first ring is drawn at once and the timer adds the rest every 800 ms. Each ring
            // lasts 3 seconds, so about four overlap at a time (3000 / 800 = 3.75).
            var ellipse = new EllipseControl((Grid)_androidConnectPopupView.FindName("AnimationPanel"));
            ellipse.AniamtionEllipse(fromWidth, 1, 3);

            //The remaining animated ellipse
            timer1 = new DispatcherTimer();
            timer1.Interval = new TimeSpan(0, 0, 0, 0, 800);
            timer1.Tick += new EventHandler(Timer_Elapsed1);//Here is where you trigger the next oneset of elliptical animation.
            timer1.Start();
        }
        
        /// <summary>
        /// Make 11 anchors
        /// </summary>
        private void CreateDefaultMargin()
        {
            //1
            allowMargin.Add(new Thickness(18, 18, 0, 0));
            //2
            allowMargin.Add(new Thickness(80, 0, 0, 0));
            //3
            allowMargin.Add(new Thickness(150, 14, 0, 0));
            //4
            allowMargin.Add(new Thickness(-10, 80, 0, 0));
            //5
            allowMargin.Add(new Thickness(46, 110, 0, 0));
            //6
            allowMargin.Add(new Thickness(-4, 160, 0, 0));
            //7
            allowMargin.Add(new Thickness(196, 74, -20, 0));
            //8
            allowMargin.Add(new Thickness(140, 96, 0, 0));
            //9
            allowMargin.Add(new Thickness(56, 190, 0, -8));
            //10
            allowMargin.Add(new Thickness(188, 156, -8, 0));
            //11
            allowMargin.Add(new Thickness(120, 180, 0, -34));
        }

        /// <summary>
        /// Determine the exact point of radar
        /// </summary>
        /// <param name="scanModel"></param>
        private void SetCurrentMargin(RadarScanModel scanModel)
        {
            // All placement runs through the main-thread invoker because it edits the grid's
            // children.
            FunctionInvoke.InvokeByMainThread(() =>
            {
                //If this device previously existed, delete the previous display first
                if (adedDevice.ContainsKey(scanModel.ConnectDevice.deviceId))
                {
                    // When a device is reported again, its old button is removed and its anchor
                    // freed, so each device id has at most one button on the radar.
                    var tempStackPanel = adedDevice[scanModel.ConnectDevice.deviceId];
                    var parent = tempStackPanel.Parent as Grid;
                    if (parent != null)
                    {
                        parent.Children.Remove(tempStackPanel);
                        // Thickness compares by value, so this frees the occupied entry that
                        // equals the button's margin.
                        existMargin.Remove(tempStackPanel.Margin);
                    }
                }

                //Compares the location of the current allowed spot margin with the existing spot if there is an existing spot that is inconsistent, it is drawn.
                int index;
                // Draws random anchors until it finds a free one. FirstOrDefault returns an
                // all-zero Thickness when no occupied margin matches, and no anchor is all zero,
                // so that result means the anchor is free. For example, with anchors 1 and 5
                // occupied, drawing index 4 repeats the loop and drawing index 2 ends it. When all
                // eleven are occupied, the method returns without drawing the device.
                do
                {
                    //Every anchor is already taken
                    if (existMargin.Count == allowMargin.Count)
                        return;
                    var random = new Random();
                    index = random.Next(0, allowMargin.Count);
                }
                //When there is an existing
                while (existMargin.Count != 0 && existMargin.FirstOrDefault(p => allowMargin[index] == p) != new Thickness(0, 0, 0, 0));

                //variable exists
                existMargin.Add(allowMargin[index]);

                //Define a button to store datacontext Attribute names
                Button stackPanel = new Button();
                // Left alignment makes the margin's left value act as an x offset from the grid's
                // left edge.
                stackPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                stackPanel.VerticalContentAlignment = VerticalAlignment.Top;
                // OnFindDeviceEvent only passes Android models, so the Tag set here is always
                // empty.
                stackPanel.Tag = scanModel.IsAndroidDevice ? "" : "ios";
                stackPanel.DataContext = scanModel;
                stackPanel.Margin = allowMargin[index];
                // A click starts a connect request, and leaving with the mouse closes and discards
                // any tooltip on this button.
                stackPanel.Click += Click_Device;
                stackPanel.MouseLeave += Button_MouseLeave;
                //Add it to the added point dictionary set
                adedDevice[scanModel.ConnectDevice.deviceId] = stackPanel;
                //Add the set of currently allowed points to
                var parentGrid = (Grid)_androidConnectPopupView.FindName("AnimationPanel");
                // Rings insert themselves at index 0 of this same grid, so device buttons stay
                // drawn above them.
                parentGrid.Children.Add(stackPanel);
            });
        }
       
        /// <summary>
        /// Closes the tooltip, detaches its placement callback and clears btn.ToolTip. The next
        /// SetButtonTooltip then builds a fresh tooltip, so the callback is never attached twice.
        /// </summary>
        private void Button_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var btn = sender as Button;
            if (btn != null)
            {
                var toolTip = btn.ToolTip as ToolTip;
                if (toolTip != null)
                {
                    toolTip.IsOpen = false;
                    toolTip.CustomPopupPlacementCallback -= PlacementCallback_NewGuide;
                    btn.ToolTip = null;
                }
            }
        }

        //Clicking on a spot to connect to this device
        private void Click_Device(object sender, RoutedEventArgs e)
        {
            // The count is raised before the check, so a click arriving while another is still
            // being handled sees a value over one and returns.
            clickCount++;
            if (clickCount > 1) return;
            var btn = (Button)sender;
            // The check below accepts app version 3.5.7 or later. A version string that fails to
            // parse makes Version.TryParse set version to null, which also passes, so the initial
            // 1.0.1 is always overwritten.
            var scanModel = (RadarScanModel)btn.DataContext;

            //Determine if this device is already connected
            if (scanModel.IsAlreadyConnected)
            {
                // A model already marked as connected only gets a tooltip, and the guard is reset
                // before returning.
                SetButtonTooltip(btn, ResourceManager.GetResourceValue("ConnectDevice_LeiDa_DeviceAlreadyConnected"));
                clickCount = 0;
                return;
            }

            //Radar connection application request
            Version version = new Version(1, 0, 1);
            //Only app versions from 3.5.7 support radar connections
            if ((Version.TryParse(scanModel.ConnectDevice.version,out version) && version>= new Version(3, 5, 7))|| version == null)
            {
                //Make an application
                if (scanModel.ConnectDevice.connected == 1)
                {
                    // A connected flag of 1 from the scan data gets the already-connected tooltip
                    // instead of a request.
                    SetButtonTooltip(btn, ResourceManager.GetResourceValue("ConnectDevice_LeiDa_DeviceAlreadyConnected"));
                }
                else
                {
                    // The request is sent before the tip is shown. The phone's answer arrives
                    // later through DeviceManager_EventAllowConnectDevice.
                    FindDeviceManager.Instence().ConnectDevice(scanModel.ConnectDevice);
                    SetButtonTooltip(btn, ResourceManager.GetResourceValue("ConnectDevice_LeiDa_AllowTip"));
                }
            }
            else
            {
                SetButtonTooltip(btn, ResourceManager.GetResourceValue("ConnectDevice_LeiDa_AppVersionNotSupport"));
            }
            // Resets the guard on every path that reaches the end, so the next click is handled.
            clickCount = 0;
        }

        /// <summary>
        /// Since the width of the border side is uncertain when it expands, it's taken to hand-draw the radar-animated boxes within the cs code.。
        /// Unity7 Setting the radar animation to draw circles without borders
        /// </summary>
        private void Timer_Elapsed1(object sender, EventArgs e)
        {
            // Each tick adds one more ring with the same growth from 20 to 240 over 3 seconds. The
            // ring removes itself when it finishes.
            var ellipse = new EllipseControl((Grid)_androidConnectPopupView.FindName("AnimationPanel"));
            ellipse.AniamtionEllipse(fromWidth, 1, 3);
        }

        #region Radar Scanning
        /// <summary>
        /// stop scanning
        /// </summary>
        private void StopScanDevice()
        {
            // Runs on load, on every non-radar tab and on close, so it also runs when no scan was
            // ever started. timer1 is null-checked for that case.
            var findManager = FindDeviceManager.Instence();
            findManager.Stop();
            findManager.EventAllowConnectDevice -= DeviceManager_EventAllowConnectDevice;
            StopAnimation();
        }

        //device allowed / denied connect event
        private void DeviceManager_EventAllowConnectDevice(ConnectData device, string result)
        {
            // Answers are matched by substring. A result containing "allow" hands the device to
            // the Wi-Fi monitor's radar connect, one containing "refuse" shows a tooltip, and
            // anything else is ignored.
            if (device != null && !string.IsNullOrEmpty(result))
            {
                if (result.Contains("allow"))
                {
                    //android device
                    if (device != null)
                    {
                        ARMonitorHttpWifiDevice.getInstance().RadarConnect(device);
                    }
                }
                else if (result.Contains("refuse"))
                {
                    var message = ResourceManager.GetResourceValue("ConnectDevice_LeiDa_DeviceRefused");
                    // A refusal shows a tooltip only if the device still has a button on the
                    // radar.
                    if (adedDevice.ContainsKey(device.deviceId))
                    {
                        SetButtonTooltip(adedDevice[device.deviceId], message);
                        var btn = adedDevice[device.deviceId];
                        //The radar prompt is hidden after 800 milliseconds
                        FunctionInvoke.InvokeByTaskFactory(() =>
                        {
                            // After the delay, closing the tooltip goes back through the main
                            // thread because it touches the button.
                            FunctionInvoke.InvokeByMainThread(() =>
                            {
                                var toolTip = btn.ToolTip as ToolTip;
                                if (toolTip != null)
                                {
                                    toolTip.IsOpen = false;
                                    btn.ToolTip = null;
                                }
                            });
                        }, 800);
                    }
                }
            }
        }


        /// <summary>
        /// Removes device buttons and clears the radar bookkeeping. Rings are not Buttons, so they
        /// are left to finish and remove themselves.
        /// </summary>
        private void StopAnimation()
        {
            //Remove radar animation at stop scan point
            FunctionInvoke.InvokeByMainThread(() =>
            {
                var tempTopPanel = (Grid)_androidConnectPopupView.FindName("AnimationPanel");
                // Steps i back after each removal so the child that shifts into the same index is
                // not skipped. For children [ring, A, B], removing A at i=1 sets i to 0, and the
                // next pass checks B at i=1.
                for (int i = 0; i < tempTopPanel.Children.Count; i++)
                {
                    var radarUc = tempTopPanel.Children[i] as Button;
                    if (radarUc != null)
                    {
                        tempTopPanel.Children.Remove(radarUc);
                        i--;
                    }
                }
            });
            // Emptying both collections means a later scan starts with all eleven anchors free and
            // no known devices.
            existMargin.Clear();
            adedDevice.Clear();

            if (timer1 != null)
            {
                // Unhooking the tick and stopping the timer ends ring creation, while rings
                // already running play out.
                timer1.Tick -= Timer_Elapsed1;
                timer1.Stop();
            }
        }

        /// <summary>
        /// Reuses the button's existing tooltip by closing and reopening it so the new text shows.
        /// Otherwise it builds one with the quick-start style and custom placement and opens it at
        /// once.
        /// </summary>
        private void SetButtonTooltip(Button btn, string message)
        {
            FunctionInvoke.InvokeByMainThread(() =>
            {
                var toolTip = btn.ToolTip as ToolTip;
                if (toolTip != null)
                {
                    toolTip.IsOpen = false;
                    toolTip.Content = message;
                    toolTip.IsOpen = true;
                }
                else
                {
                    toolTip = new ToolTip();
                    toolTip.Style = styleToolTip;
                    toolTip.Placement = PlacementMode.Custom;
                    toolTip.PlacementTarget = btn;
                    toolTip.CustomPopupPlacementCallback += PlacementCallback_NewGuide;
                    toolTip.Content = message;
                    btn.ToolTip = toolTip;
                    toolTip.IsOpen = true;
                }
            });
        }

        //设置tooltip显示位置
        private System.Windows.Controls.Primitives.CustomPopupPlacement[] PlacementCallback_NewGuide(Size popupSize, Size targetSize, Point offset)
        {
            // Centres the tooltip horizontally above the button with a 10 px overlap. For a 100x30
            // tooltip on a 40-wide button, the point is (-30, -20).
            return new System.Windows.Controls.Primitives.CustomPopupPlacement[]
            {
                new CustomPopupPlacement(new Point(-(popupSize.Width - targetSize.Width)/2, -popupSize.Height+10), PopupPrimaryAxis.None)
            };
        }

        #endregion

        #region USB,Wifi,Radar slide animation
        /// <summary>
        /// Slides SlideBorder's left margin to the clicked tab's x position in ButtonPanel over 500
        /// ms with a sine ease in-out.
        /// </summary>
        private void BottomLineAnimation(FrameworkElement fr)
        {
            //Guide the underline dynamic move to the user specified location

            //Sliding bottom border animation is required
            //It's not a common problem that ellipses can't be coded on the xaml page
            Thickness newMargin = new Thickness();
            // The switch reads AndroidConnectType, which still holds the previous tab because the
            // setter stores the new value after this call. Each case targets the left edge of fr,
            // and only the Wi-Fi case replaces a zero result with 101. A previous value outside
            // the three cases leaves the target margin at zero.
            switch (AndroidConnectType)
            {
                case AndroidConnectType.WIFI:
                    newMargin = new System.Windows.Thickness(GetButtonLeft(fr), 0, 0, 0);
                    if (newMargin == new System.Windows.Thickness(0, 0, 0, 0))
                    {
                        newMargin = new System.Windows.Thickness(101, 0, 0, 0);
                    }
                    break;
                case AndroidConnectType.USB:
                    newMargin = new System.Windows.Thickness(GetButtonLeft(fr), 0, 0, 0);
                    break;
                case AndroidConnectType.RADAR:
                    newMargin = new System.Windows.Thickness(GetButtonLeft(fr), 0, 0, 0);
                    break;
                default:
                    break;
            }

            var ease = new SineEase { EasingMode = EasingMode.EaseInOut };
            //Animation table with various animations within it
            new Storyboard();
            var access = new ThicknessAnimation();
            var slideBorder = (FrameworkElement)_androidConnectPopupView.FindName("SlideBorder");
            // Starting from the current margin lets a slide interrupted mid-way continue from
            // where the border is.
            access.From = slideBorder.Margin;
            access.To = newMargin;
            access.EasingFunction = ease;
            access.Duration = TimeSpan.FromMilliseconds(500);
            slideBorder.BeginAnimation(FrameworkElement.MarginProperty, access);
        }

        private double GetButtonLeft(FrameworkElement rb)
        {
            var parentGrid = (FrameworkElement)_androidConnectPopupView.FindName("ButtonPanel");
            // Returns the element's left edge in ButtonPanel coordinates; a tab 101 px from the
            // panel's left gives 101.
            return rb.TranslatePoint(new System.Windows.Point(0, 0), parentGrid).X;
        }
        #endregion

        /// <summary>
        /// Reads deviceName and vpid for the driver installer. A null parameter set leaves both
        /// fields as they were.
        /// </summary>
        public override void DialogOpened(IDialogParameters parameters)
        {
            if (parameters != null)
            {
                _deviceName = parameters.GetValue<string>("deviceName");
                _vpid = parameters.GetValue<string>("vpid");
            }
        }

        /// <summary>
        /// Calls OnClose so scanning and the timer stop however the dialog ends, including when the
        /// connection message closes it.
        /// </summary>
        public override void DialogClosed()
        {
            base.DialogClosed();
            OnClose();
        }
    }
}

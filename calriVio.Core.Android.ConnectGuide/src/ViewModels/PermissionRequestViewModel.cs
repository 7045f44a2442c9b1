/*
 * Drives the dialog that asks the user to grant the companion app's permission on the phone.
 * DialogOpened reads the Android version and device IP from the dialog parameters. When the view
 * loads, OnLoaded picks the guide image by version and starts a background countdown. The
 * countdown shows the remaining seconds on the OK button and enables the button at the end. OK
 * closes with true, Close closes with false, and the app-info command opens the app's info screen
 * on the device at the stored IP.
 */
using calriVio.DeviceConnectionManage;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using Prism.Commands;
using Prism.Events;
using Prism.Services.Dialogs;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace calriVio.Core.Android.ConnectGuide.ViewModels
{
    public class PermissionRequestViewModel : PopupWindowViewModelBase
    {
        #region constructor
        private string _deviceIp;

        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; }
        public DelegateCommand CloseCommand { get; }
        public DelegateCommand OkCommand { get; }
        public DelegateCommand ToAppInfoCommand { get; }
        public PermissionRequestViewModel(IEventAggregator eventAggregator)
        {
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);
            CloseCommand = new DelegateCommand(OnClose);
            OkCommand = new DelegateCommand(OnOkCommand);
            ToAppInfoCommand = new DelegateCommand(OnToAppInfoCommand);
        }

        #endregion

        #region 事件

        private void OnToAppInfoCommand()
        {
            DeviceManager.Instance.EnterAndroidApplicationInfo(_deviceIp);
        }

        private void OnOkCommand()
        {
            this.CloseDialog(true);
        }

        private void OnClose()
        {
            this.CloseDialog(false);
        }

        /// <summary>
        /// The 7.0.0 default holds only until DialogOpened. TryParse overwrites it there, setting
        /// it to null when the string can't be parsed.
        /// </summary>
        private Version androidVersion = new Version(7, 0, 0);
        public override void DialogOpened(IDialogParameters parameters)
        {
            Version.TryParse(parameters.GetValue<string>(PopupWindowParameter._androidVersion),out androidVersion);
            _deviceIp = parameters.GetValue<string>(PopupWindowParameter._androidIp);
        }

        private void OnLoaded(RoutedEventArgs obj)
        {
            // A null version makes the lifted comparison false, so it gets the newer image.
            // Versions 6 and below get the "_low" image.
            if (androidVersion?.Major <= 6)
            {
                PermissionImg = calriVio.Utilities.WPF.ResourcesContorler.ResourceManager.GetImageSourceValue("Allow_Apk_PermissionImg_low");
            }
            else
            {
                PermissionImg = calriVio.Utilities.WPF.ResourcesContorler.ResourceManager.GetImageSourceValue("Allow_Apk_PermissionImg");
            }
            WaitFiveSeconds();
        }
        int waitTime = 10;
        void WaitFiveSeconds()
        {
            // The countdown is 3 seconds, set here before the thread copies it.
            waitTime = 3;
            Thread thread = new Thread(() =>
            {
                int index = 0;
                int freeTime = waitTime;
                var btnContent = calriVio.Utilities.WPF.ResourcesContorler.ResourceManager.GetResourceValue("Button_Ok");
                // With waitTime 3 the button reads "( 3 )", "( 2 )" and "( 1 )", one second apart.
                // The loop then ends at index 3, the plain label is restored and the button is
                // enabled. OKEnabled starts false, so OK can't be pressed before then.
                while (index != waitTime)
                {
                    // Stops when there is no current application; the ?. below then skips the
                    // final update too.
                    if (Application.Current == null)
                        break;
                    // Property updates go through the UI dispatcher because this loop runs on its
                    // own thread.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        OK = $"{btnContent} ( {freeTime} )";
                    });
                    Thread.Sleep(1000);
                    index++;
                    freeTime -= 1;
                }
                Application.Current?.Dispatcher.Invoke(() =>
                {
                    OK = btnContent;
                    this.OKEnabled = true;
                });
            });
            thread.Name = "WaitThread";
            thread.Start();
        }

        #endregion


        #region PermissionImg
        private ImageSource permissionImg;

        /// <summary>
        /// 展示图片链接
        /// </summary>
        public ImageSource PermissionImg
        {
            get { return permissionImg; }
            set { SetProperty(ref permissionImg, value); }
        }
        #endregion    


        #region
        private string oK;
        /// <summary>
        /// 确认按钮名称：OK 或 倒计时
        /// </summary>
        public string OK
        {
            get { return oK; }
            set { SetProperty(ref oK, value); }
        }

        private bool oKEnabled;
        /// <summary>
        /// 确认按钮是否可用
        /// </summary>
        public bool OKEnabled
        {
            get { return oKEnabled; }
            set { SetProperty(ref oKEnabled, value); }
        }

        #endregion
    }
}

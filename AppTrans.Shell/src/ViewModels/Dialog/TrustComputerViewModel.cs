/*
 * Shows a trust prompt for an iOS device and closes once the device reports that it trusts the
 * computer. DialogOpened chooses a device image by UI language, takes the NeedTrustEventArgs from
 * the dialog parameters, shows its device name as the title and starts a background poll on that
 * shared object. OK closes with true directly. Cancel sets IsContinue to false on the args, sets
 * the cancel flag that stops the poll and closes with false.
 */
using calriVio.Service.MobileDeviceMonitor.Services.Apple.Events;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Threading;
using System.Windows.Media;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Shell.Utilities;

namespace AppTrans.Shell.ViewModels.Dialog
{
    public class TrustComputerViewModel: PopupWindowViewModelBase
    {
        private ImageSource _deviceImage;
        public ImageSource DeviceImage
        {
            get
            {
                return _deviceImage;
            }
            set
            {
                SetProperty(ref _deviceImage, value);
            }
        }
        private string _title;
        public string WindowTitle
        {
            get
            {
                return _title;
            }
            set
            {
                SetProperty(ref _title, value);
            }
        }
        public DelegateCommand OKCommand { private set; get; }
        public DelegateCommand CancelCommand { private set; get; }
        /// <summary>
        /// Set in DialogOpened; Cancel dereferences it, so Cancel must not run before the dialog
        /// has opened.
        /// </summary>
        private NeedTrustEventArgs _deviceArgs = null;
        /// <summary>
        /// Written on the UI thread by Cancel and read by the polling thread; volatile keeps the
        /// loop from missing that write.
        /// </summary>
        private volatile bool _isCancelled = false;
        public TrustComputerViewModel()
        {
            OKCommand = new DelegateCommand(OnOKCommand);
            CancelCommand = new DelegateCommand(OnCancelCommand);
        }

        private void OnCancelCommand()
        {
            // IsContinue is cleared on the same args object the poll reads, before the flag stops
            // the loop.
            _deviceArgs.IsContinue = false;
            _isCancelled = true;
            base.CloseDialog(false);
        }

        private void OnOKCommand()
        {
            base.CloseDialog(true);
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            SetImage();
            _deviceArgs = parameters.GetValue<NeedTrustEventArgs>(PopupWindowParameter.iOSTrustArg);
            WindowTitle = _deviceArgs.DeviceName;
            base.DialogOpened(parameters);
            // Polls every 300 ms on another thread until the device reports trust, then closes
            // with true; Cancel ends the loop without closing the dialog again.
            FunctionInvoke.InvokeByThread(() =>{
                while (!_deviceArgs.IsPassed && !_isCancelled)
                {
                    Thread.Sleep(300);
                }
                // A cancel that arrives after IsPassed has become true still prevents this second
                // close.
                if (!_isCancelled)
                    base.CloseDialog(true);
                return;
            });
        }

        private void SetImage()
        {
            string key = "";
            // zh and en share the key with no suffix, and ja maps to the _jp suffix; a language
            // not listed here keeps the empty initial key.
            switch (LanguageSwitchTool.Instance.GetLanguageType())
            {
                case LanguageType.zh:
                case LanguageType.en:
                    key = "TrustWindow_DeviceImg";
                    break;
                case LanguageType.fr:
                    key = "TrustWindow_DeviceImg_fr";
                    break;
                case LanguageType.de:
                    key = "TrustWindow_DeviceImg_de";
                    break;
                case LanguageType.es:
                    key = "TrustWindow_DeviceImg_es";
                    break;
                case LanguageType.ar:
                    key = "TrustWindow_DeviceImg_ar";
                    break;
                case LanguageType.ja:
                    key = "TrustWindow_DeviceImg_jp";
                    break;
            }
            DeviceImage = GetImageSourceValue(key);
        }
    }
}

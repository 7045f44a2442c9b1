/*
 * Drives the trust-this-computer prompt. On opening it picks a language-specific device image,
 * titles the window with the device name and starts polling the DeviceEventArgs passed in. It
 * closes the dialog with true once the ConnectResultType leaves TrustComputer. CancelCommand
 * closes with false and sets _closed so the poll does not close the dialog again; OKCommand closes
 * with true. DeviceImage and WindowTitle raise change notifications through SetProperty for
 * binding.
 */
using calriVio.DeviceInfrastructure.Events;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Threading;
using System.Windows.Media;

namespace PhoneTrans.Shell.ViewModels.Window
{
    public class TrustComputerViewModel: PopupWindowViewModelBase
    {
        private ImageSource _deviceImage;
        private string _title;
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
        public DelegateCommand OKCommand { get; }
        public DelegateCommand CancelCommand { get; }
        public TrustComputerViewModel()
        {
            OKCommand = new DelegateCommand(OnOKCommand);
            CancelCommand = new DelegateCommand(OnCancelCommand);
        }

        private void OnCancelCommand()
        {
            _closed = true;
            CloseDialog(false);
        }

        private void OnOKCommand()
        {
            CloseDialog(true);
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            // The image is chosen before the parameters are read, so it does not depend on the
            // device; the title needs _deviceArgs and so must come after GetValue.
            SetImage();
            _deviceArgs = parameters.GetValue<DeviceEventArgs>("DeviceEventArgs");
            WindowTitle = _deviceArgs.DeviceName;
            base.DialogOpened(parameters);

            FunctionInvoke.InvokeByThread(() =>
            {
                // Polls every 300 ms until the shared DeviceEventArgs changes state or Cancel sets
                // _closed.
                while (_deviceArgs.ConnectResultType == ConnectResultType.TrustComputer && !_closed)
                {
                    Thread.Sleep(300);
                }                

                if (!_closed)
                    CloseDialog(true);
            });
        }

        private void SetImage()
        {
            var key = "";
            // Maps the current UI language to an image resource key: en and zh share the base key,
            // the other listed languages get a suffix, and ja uses the _jp suffix. Any language
            // not listed keeps key as initialized.
            switch (Shell.Utilities.LanguageSwitchTool.Instance.GetLanguageType())
            {
                case Utilities.LanguageType.en:
                case Utilities.LanguageType.zh:
                    key = "TrustWindow_DeviceImg";
                    break;
                case Utilities.LanguageType.fr:
                    key = "TrustWindow_DeviceImg_fr";
                    break;
                case Utilities.LanguageType.de:
                    key = "TrustWindow_DeviceImg_de";
                    break;
                case Utilities.LanguageType.es:
                    key = "TrustWindow_DeviceImg_es";
                    break;
                case Utilities.LanguageType.ar:
                    key = "TrustWindow_DeviceImg_ar";
                    break;
                case Utilities.LanguageType.ja:
                    key = "TrustWindow_DeviceImg_jp";
                    break;
                default:
                    break;
            }
            DeviceImage = GetImageSourceValue(key);
        }

        DeviceEventArgs _deviceArgs;
        volatile bool _closed;
    }
}

/*
 * Shows the steps for turning off Find My iPhone on a connected iOS device. DialogOpened looks up
 * the device from the identity parameter. It sets a title with the device name and a third step
 * with the feature name, then picks step images by iOS version. A missing device closes the dialog
 * at once with false. OK returns true and Cancel returns false.
 */
using calriVio.DeviceConnectionManage;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums;
using PhoneTrans.Enums.PopupWindow;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Windows.Media;

namespace PhoneTrans.Module.Base.ViewModel.Window.iOS
{
    public class CloseFindMyiPhoneViewModel : PopupWindowViewModelBase
    {
        private string _title;
        private string _step3;
        private ImageSource _stepImage2;
        private ImageSource _stepImage3;

        public DelegateCommand OKCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }
        public string Step3
        {
            get { return _step3; }
            set { SetProperty(ref _step3, value); }
        }

        public ImageSource StepImage2
        {
            get { return _stepImage2; }
            set
            {
                SetProperty(ref _stepImage2, value);
            }
        }
        public ImageSource StepImage3
        {
            get { return _stepImage3; }
            set
            {
                SetProperty(ref _stepImage3, value);
            }
        }
        public CloseFindMyiPhoneViewModel() : base()
        {
            OKCommand = new DelegateCommand(OnOKCommand);
            CancelCommand = new DelegateCommand(OnCancelCommand);
        }

        private void OnCancelCommand()
        {
            CloseDialog(false);
        }

        private void OnOKCommand()
        {
            CloseDialog(true);
        }
        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);

            var deviceId = parameters.GetValue<string>(PopupWindowParameter._deviceIdentity);

            DeviceBox device = DeviceManager.Instance.GetDevice(deviceId);
            if (device != null)
            {
                Title = GetResourceValue("Recovery_View_Tips1").Format(device.DeviceName);
                Step3 = GetResourceValue("CloseiCloud_id_5").Format(GetResourceValue("FindMyiPhone_Tips"));

                // Version 12 or later gets the StepImg12 images. If IPod is null, the lifted
                // comparison null >= 12 is false, so the older images are used.
                if (device.IPod?.iPhoneObject.Device_VERSION.Major >= 12)
                {
                    StepImage2 = GetImageSourceValue("FindMyiPhone_StepImg12_1");
                    StepImage3 = GetImageSourceValue("FindMyiPhone_StepImg12_2");
                }
                else
                {
                    StepImage2 = GetImageSourceValue("FindMyiPhone_StepImg_2");
                    StepImage3 = GetImageSourceValue("FindMyiPhone_StepImg_3");
                }
            }
            else
            {
                // The caller gets false, the same result as Cancel.
                CloseDialog(false);
            }
        }
    }
}

/*
 * Asks the user to turn off iCloud sync for one data category before a transfer. DialogOpened
 * reads the device identity and a MenuItemCategory, turns the category into a localized name, and
 * formats it into the title and the third step. It also loads the step images. If the device can't
 * be found, the dialog closes at once with false. OK closes with true and Cancel with false, so
 * the caller decides what to do next.
 */
using calriVio.DeviceConnectionManage;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.PopupWindow;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Windows.Media;

namespace PhoneTrans.Module.Base.ViewModel.Window.iOS
{
    public class CloseCloudViewModel : PopupWindowViewModelBase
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
        public CloseCloudViewModel() : base()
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
            var category = parameters.GetValue<MenuItemCategory>(PopupWindowParameter.Catelog);
            // Only Contact, Calendar and Bookmark have names; any other category puts an empty
            // string into both the title and step 3.
            string categoryName = "";
            switch (category)
            {
                case MenuItemCategory.Contact:
                    categoryName = GetResourceValue("BackupData_Contacts");
                    break;
                case MenuItemCategory.Calendar:
                    categoryName = GetResourceValue("BackupData_Calendar");
                    break;
                case MenuItemCategory.Bookmark:
                    categoryName = GetResourceValue("BackupData_Bookmarks");
                    break;
                default:
                    break;
            }
            // The title is built before the device check; when no device matches, the name
            // argument is null, string.Format writes it as empty, and the dialog then closes
            // below.
            Title = string.Format(GetResourceValue("iCloud_TransWarning_Tip"), DeviceManager.Instance.GetDevice(deviceId)?.DeviceName, categoryName);
            DeviceBox device = DeviceManager.Instance.GetDevice(deviceId);
            if (device != null)
            {
                // Step 3 reuses the same category name, so the title and the instructions refer to
                // the same data.
                Step3 = GetResourceValue("CloseiCloud_Close_5").Format(categoryName);

                if (device.IPod?.iPhoneObject.Device_VERSION.Major >= 12)
                {
                    StepImage2 = GetImageSourceValue("icloud_close_step2");
                    StepImage3 = GetImageSourceValue("icloud_close_step3");
                }
                else
                {
                    StepImage2 = GetImageSourceValue("icloud_close_step2");
                    StepImage3 = GetImageSourceValue("icloud_close_step3");
                }
            }
            else
            {
                // Closing from inside DialogOpened returns false to the caller before the user
                // sees any instructions.
                CloseDialog(false);
            }
        }
    }
}

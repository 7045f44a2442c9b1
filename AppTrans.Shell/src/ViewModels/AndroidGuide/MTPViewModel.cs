/*
 * Supplies three guide images to a popup and lets the user dismiss it. When the view's loaded
 * event fires, LoadedCommand runs OnLoaded, which picks a language code and sets the three image
 * properties from resource keys built from that code. SetProperty raises change notification, so
 * images bound to these properties refresh. OnlyScanCommand closes the dialog with a false result,
 * and no other result is produced in this class.
 */
using System.Windows;
using System.Windows.Media;
using AppTrans.Shell.ViewModels;
using Prism.Commands;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Events;
using Prism.Services;
using calriVio.Utilities.WPF.ResourcesContorler;

namespace AppTrans.Shell.ViewModels.AndroidGuide
{
    public class MTPViewModel: PopupWindowViewModelBase
    {

        /// <summary>
        /// Backing field for the first guide image; it stays null until OnLoaded assigns it.
        /// </summary>
        private ImageSource openMTPModelImage1;

        public ImageSource OpenMTPModelImage1
        {
            get { return openMTPModelImage1; }
            set { SetProperty(ref openMTPModelImage1, value); }
        }
        private ImageSource openMTPModelImage2;
        public ImageSource OpenMTPModelImage2
        {
            get { return openMTPModelImage2; }
            set { SetProperty(ref openMTPModelImage2, value); }
        }
        private ImageSource openMTPModelImage3;
        public ImageSource OpenMTPModelImage3
        {
            get { return openMTPModelImage3; }
            set { SetProperty(ref openMTPModelImage3, value); }
        }
        

        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; private set; }
        public DelegateCommand OnlyScanCommand { get; private set; }

        public MTPViewModel()
        {
            // The loaded event arguments are passed to OnLoaded, which does not read them.
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);
            OnlyScanCommand = new DelegateCommand(OnOnlyScan);
        }

        private void OnOnlyScan()
        {
            // Closes with a false result; this is the only place the view model itself closes the
            // dialog.
            this.CloseDialog(false);
        }

       
        private void OnLoaded(RoutedEventArgs obj)
        {
            // With lang set to en, only the en case runs; the other cases show which key suffix
            // each code maps to.
            string lang = "en";
            switch (lang)
            {
                case "en":
                    OpenMTPModelImage1 = ResourceManager.GetImageSourceValue("OpenMTPModelImage1_en");
                    OpenMTPModelImage2 = ResourceManager.GetImageSourceValue("OpenMTPModelImage2_en");
                    OpenMTPModelImage3 = ResourceManager.GetImageSourceValue("OpenMTPModelImage3_en");
                    break;
                case "ar":
                    OpenMTPModelImage1 = ResourceManager.GetImageSourceValue("OpenMTPModelImage1_ar");
                    OpenMTPModelImage2 = ResourceManager.GetImageSourceValue("OpenMTPModelImage2_ar");
                    OpenMTPModelImage3 = ResourceManager.GetImageSourceValue("OpenMTPModelImage3_ar");
                    break;
                // The suffix does not always match the code: zh loads keys ending in _ch and es
                // loads keys ending in _sp, for example OpenMTPModelImage1_sp.
                case "zh":
                    OpenMTPModelImage1 = ResourceManager.GetImageSourceValue("OpenMTPModelImage1_ch");
                    OpenMTPModelImage2 = ResourceManager.GetImageSourceValue("OpenMTPModelImage2_ch");
                    OpenMTPModelImage3 = ResourceManager.GetImageSourceValue("OpenMTPModelImage3_ch");
                    break;
                case "de":
                    OpenMTPModelImage1 = ResourceManager.GetImageSourceValue("OpenMTPModelImage1_de");
                    OpenMTPModelImage2 = ResourceManager.GetImageSourceValue("OpenMTPModelImage2_de");
                    OpenMTPModelImage3 = ResourceManager.GetImageSourceValue("OpenMTPModelImage3_de");
                    break;
                case "fr":
                    OpenMTPModelImage1 = ResourceManager.GetImageSourceValue("OpenMTPModelImage1_fr");
                    OpenMTPModelImage2 = ResourceManager.GetImageSourceValue("OpenMTPModelImage2_fr");
                    OpenMTPModelImage3 = ResourceManager.GetImageSourceValue("OpenMTPModelImage3_fr");
                    break;
                case "ja":
                    OpenMTPModelImage1 = ResourceManager.GetImageSourceValue("OpenMTPModelImage1_ja");
                    OpenMTPModelImage2 = ResourceManager.GetImageSourceValue("OpenMTPModelImage2_ja");
                    OpenMTPModelImage3 = ResourceManager.GetImageSourceValue("OpenMTPModelImage3_ja");
                    break;
                case "es":
                    OpenMTPModelImage1 = ResourceManager.GetImageSourceValue("OpenMTPModelImage1_sp");
                    OpenMTPModelImage2 = ResourceManager.GetImageSourceValue("OpenMTPModelImage2_sp");
                    OpenMTPModelImage3 = ResourceManager.GetImageSourceValue("OpenMTPModelImage3_sp");
                    break;
                // A code that is not listed leaves all three images as they were, which is null on
                // the first load.
                default:
                    break;
            }
        }
    }
}

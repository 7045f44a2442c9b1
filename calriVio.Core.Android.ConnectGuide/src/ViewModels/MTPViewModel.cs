/*
 * Supplies the three step images of the MTP guide and lets the user leave it. Once LoadedCommand
 * runs, OnLoaded picks a language code and sets three image properties from resource keys carrying
 * that language's suffix, each assignment going through SetProperty. OnlyScanCommand ends the
 * dialog through the base class.
 */
using System.Windows;
using calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Mvvm;

namespace calriVio.Core.Android.ConnectGuide.ViewModels
{
    public class MTPViewModel : PopupWindowViewModelBase
    {
        public MTPViewModel()
        {
            // Typed on RoutedEventArgs so it can receive the event arguments; OnLoaded ignores
            // them.
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);
            OnlyScanCommand = new DelegateCommand(OnOnlyScan);

        }
        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; }
        public DelegateCommand OnlyScanCommand { get; }

        private void OnOnlyScan()
        {
            // Closes with false, like the close command of the install screen.
            CloseDialog(false);
        }

        private void OnLoaded(RoutedEventArgs obj)
        {
            // Only the branch matching this code runs; with "en" the images come from the _en
            // keys.
            string lang = "en";

            // Suffixes mostly repeat the code, but "zh" reads _ch keys and "es" reads _sp keys, so
            // the key names differ from the codes there.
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
                // An unknown code leaves all three images as they were, which is null on first
                // load.
                default:
                    break;
            }
        }

        /// <summary>
        /// Image for step one; null until OnLoaded assigns it.
        /// </summary>
        private System.Windows.Media.ImageSource openMTPModelImage1;
        public System.Windows.Media.ImageSource OpenMTPModelImage1
        {
            get { return openMTPModelImage1; }
            // Goes through SetProperty so the change can be announced to bindings.
            set { SetProperty(ref openMTPModelImage1, value); }
        }

        /// <summary>
        /// Image for step two, loaded together with the others.
        /// </summary>
        private System.Windows.Media.ImageSource openMTPModelImage2;
        public System.Windows.Media.ImageSource OpenMTPModelImage2
        {
            get { return openMTPModelImage2; }
            set { SetProperty(ref openMTPModelImage2, value); }
        }

        /// <summary>
        /// Image for step three; every language branch sets all three images together.
        /// </summary>
        private System.Windows.Media.ImageSource openMTPModelImage3;
        public System.Windows.Media.ImageSource OpenMTPModelImage3
        {
            get { return openMTPModelImage3; }
            set { SetProperty(ref openMTPModelImage3, value); }
        }
    }
}

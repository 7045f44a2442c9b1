using Prism.Commands;
using calriVio.Utilities.WPF.ViewModelVBase;
using System;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.TWeb;

namespace PhoneTrans.Shell.ViewModels
{
    public class AboutWindowViewModel : PopupWindowViewModelBase
    {
        public AboutWindowViewModel()
        {
            Homepage = GetResourceValue("URL_calriVioHome");
            Overview = GetResourceValue("URL_Product");
            OpenHomepageCommand = new DelegateCommand(OpenHomepage);
            OpenOverviewCommand = new DelegateCommand(OpenOpenOverview);
            AboutCopyright = GetResourceValue("about_copyright").Format(DateTime.Now.Year.ToString());
        }
        /// <summary>
        /// Re-reads the resource instead of using Homepage, so changing that property does not
        /// change where the command goes; the same holds for the overview command.
        /// </summary>
        private void OpenHomepage()
        {
            WebTool.OpenWebPage(GetResourceValue("URL_calriVioHome"));
        }
        private void OpenOpenOverview()
        {
            WebTool.OpenWebPage(GetResourceValue("URL_Product"));
        }
        private string _homepage;
        public string Homepage
        {
            get { return _homepage; }
            set { this.SetProperty(ref _homepage, value); }
        }

        private string _overview;
        public string Overview
        {
            get { return _overview; }
            set { this.SetProperty(ref _overview, value); }
        }

        private string _aboutCopyright;
        /// <summary>
        /// Plain property without change notification; it is only set in the constructor.
        /// </summary>
        public string AboutCopyright { get => _aboutCopyright; set => _aboutCopyright = value; }

        public DelegateCommand OpenHomepageCommand { get; set; }

        public DelegateCommand OpenOverviewCommand { get; set; }
    }
}

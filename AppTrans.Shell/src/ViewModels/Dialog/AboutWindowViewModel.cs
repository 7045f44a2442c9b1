using AppTrans.Interactive.Enums;
using calriVio.Utilities;
using PTApplication = calriVio.Utilities.PTApplication;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using System;

namespace AppTrans.Shell.ViewModels.Dialog
{
    public class AboutWindowViewModel : PopupWindowViewModelBase
    {
        private string _homepage;

        private string _overview;

        private string _aboutCopyright;
        public AboutWindowViewModel()
        {
            Homepage = GetResourceValue("URL_calriVioHome");
            Overview = GetResourceValue("URL_Product");
            OpenHomepageCommand = new DelegateCommand(OpenHomepage);
            OpenOverviewCommand = new DelegateCommand(OpenOpenOverview);

            HomePageCommand= new DelegateCommand(this.OnHomePage);
            ProductListCommand = new DelegateCommand(this.OnProductList);
            
            // The year is the only format argument, so it is fixed when the dialog is constructed.
            AboutCopyright = string.Format(GetResourceValue("about_copyright"), DateTime.Now.Year.ToString());
        }

        private void OnProductList()
        {
            WebTool.OpenWebPage(this.GetResourceValue("URL_Product"));
        }

        private void OnHomePage()
        {
            WebTool.OpenWebPage(this.GetResourceValue("URL_calriVioHome"));
        }

        private void OpenHomepage()
        {
            WebTool.OpenWebPage(GetResourceValue("URL_calriVioHome"));
        }

        private void OpenOpenOverview()
        {
            // Free editions get URL_Product_Free. Every other version kind falls back to
            // URL_Product, the same page ProductListCommand opens.
            if (PTApplication.SoftwareInfo.VersionKind == AppMainInfo.VersionKinds.Free)
            {
                WebTool.OpenWebPage(this.GetResourceValue("URL_Product_Free"));
            }
            else
            {
                WebTool.OpenWebPage(GetResourceValue("URL_Product"));
            }
        }

        public string Homepage
        {
            get => this._homepage;
            set => this.SetProperty(ref this._homepage, value, "Homepage");
        }

        public string Overview
        {
            get => _overview;
            set => SetProperty(ref _overview, value, nameof(Overview));
        }

        public string AboutCopyright
        {
            get => _aboutCopyright;
            // This setter skips SetProperty, so assigning it after construction raises no change
            // notification through it.
            set => _aboutCopyright = value;
        }

        // Commands
        public DelegateCommand OpenHomepageCommand { get; set; }

        public DelegateCommand OpenOverviewCommand { get; set; }

        /// <summary>
        /// Getter-only commands, so they can be assigned only in the constructor.
        /// </summary>
        public DelegateCommand HomePageCommand { get; }
        public DelegateCommand ProductListCommand { get; }
    }
}

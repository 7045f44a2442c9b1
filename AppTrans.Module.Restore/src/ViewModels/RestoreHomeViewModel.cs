/*
 * Runs the restore home screen, where the user picks one of three restore sources: an AppTrans
 * backup, an iTunes backup or Google. Each choice is a command whose handler logs a click to
 * analytics and builds a RestoreParameter for that source with IsLimit false. The handler then
 * stores it in NavigationParameters, calls OnNext, navigates to the source's page and points the
 * shared buy-link manager at that source's document. Arriving at this page sets the screen name
 * and resets the buy link before the base navigation logic runs.
 */
namespace AppTrans.Module.Restore.ViewModels
{
    using calriVio.Analysis.GoogleTracing;
    using Prism.Commands;
    using AppTrans.Module.Restore.Enums;
    using AppTrans.Module.Restore.Parameter;
    using AppTrans.Module.Base;
    using Prism.Regions;
    using calriVio.Utilities.BuyLink;

    public class RestoreHomeViewModel : ModuleBase
    {
        private readonly calriVio.Service.AppQuery.IQueryApp _queryApp;

        public RestoreHomeViewModel(calriVio.Service.AppQuery.IQueryApp queryApp)
        {
            this._queryApp = queryApp;
            // The commands are built once here, and the get-only properties below never change
            // afterwards.
            NextAppTransCommand = new DelegateCommand(OnNextAppTrans);
            NextiTunesCommand = new DelegateCommand(OnNextiTunes);
            NextGoogleCommand = new DelegateCommand(OnNextGoogle);
        }

        private void OnNextGoogle()
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.RestoreGoogle, EventAction.On_Restore_Google, "By:Click");
            NavigationParameters parameters = new NavigationParameters();
            // The "RestoreParameter" key carries the source choice. Only the source type differs
            // between the three handlers.
            parameters.Add("RestoreParameter", new RestoreParameter() { RestoreSourcetType = RestoreSourcetTypeEnum.Google, IsLimit = false });
            // The parameters are stored on the inherited property before OnNext, and that same
            // object is passed to ToNextPage.
            this.NavigationParameters = parameters;
            this.OnNext();
            this.ToNextPage("Main_Restore_Google_Login", this.NavigationParameters);
            // The buy link is switched only after navigation has been requested. Returning home
            // resets it.
            BuyModelLinkManager.GetInstance().BuyModelLinks = calriVio.Utilities.BuyLink.BuyModelLinks.doc_restore_google;
        }

        private void OnNextiTunes()
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.RestoreiTunes, EventAction.On_Restore_ITunes, "By:Click");
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("RestoreParameter", new RestoreParameter() { RestoreSourcetType = RestoreSourcetTypeEnum.iTunes, IsLimit = false });
            this.NavigationParameters = parameters;
            this.OnNext();
            this.ToNextPage("Main_Restore_iTunes_BackList", this.NavigationParameters);
            BuyModelLinkManager.GetInstance().BuyModelLinks = calriVio.Utilities.BuyLink.BuyModelLinks.doc_restore_itunes;
        }

        private void OnNextAppTrans()
        {
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.RestoreAppTrans, EventAction.On_Restore_AppT, "By:Click");
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("RestoreParameter", new RestoreParameter() { RestoreSourcetType = RestoreSourcetTypeEnum.AppTrans, IsLimit = false });
            this.NavigationParameters = parameters;
            this.OnNext();
            this.ToNextPage("Main_Restore_AppTrans_BackList", this.NavigationParameters);
            BuyModelLinkManager.GetInstance().BuyModelLinks = calriVio.Utilities.BuyLink.BuyModelLinks.doc_restore_apptrans;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            CommonInfo.GetInstance().ScreenName = "Hompage Show";
            // Resetting the singleton to unkonwn means a link chosen by an earlier source
            // selection does not stay active on the home page.
            calriVio.Utilities.BuyLink.BuyModelLinkManager.GetInstance().BuyModelLinks = calriVio.Utilities.BuyLink.BuyModelLinks.unkonwn;
            base.OnNavigatedTo(navigationContext);
        }

        /// <summary>
        /// These are created with only an execute delegate, so Prism reports them as always
        /// executable.
        /// </summary>
        public DelegateCommand NextAppTransCommand { get; }

        public DelegateCommand NextiTunesCommand { get; }

        public DelegateCommand NextGoogleCommand { get; }
    }
}

/*
 * Drives the success page shown after a file restore finishes, navigating within the "Main"
 * region. On arrival it keeps the restore parameter, which later decides where Back returns.
 * Loading sets up the success animation and hides Retry, so the retry and check-reason handlers do
 * nothing.
 */
using AppTrans.Module.Base.View.Animation;
using AppTrans.Module.Base.ViewModel;
using AppTrans.Module.Restore.Parameter;
using Prism.Regions;
using System.Windows;

namespace AppTrans.Module.Restore.ViewModels
{
    public class FileCompletedViewModel : CompleteBaseViewModel
    {
        private RestoreParameter _restoreParameter;

        public override AppTrans.Theme.Default.Controls.Step CurrentStep { get; }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            // The key is checked on NavigationParameters, but the value is read from the incoming
            // context; when the key is absent, _restoreParameter keeps its earlier value, which is
            // null on a first visit.
            if (NavigationParameters.ContainsKey(nameof(RestoreParameter)))
            {
                _restoreParameter = navigationContext.Parameters.GetValue<RestoreParameter>(nameof(RestoreParameter));
            }
        }

        public override void OnCheckReasonCommand()
        {
            //nothing.
        }

        public override void OnRetryCommand()
        {
            //nothing.
        }

        public override void OnBackCommand()
        {
            RegionManager.RequestNavigate("Main", "Main_Restore_Home");
        }

        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home", null, false);
        }

        public override void OnBack()
        {
            base.OnBack();
            // Export-document restores go back to the social detail page and all others go to the
            // file manager app list; the return stops a second navigation request.
            if (_restoreParameter != null && _restoreParameter.IsExportDoc)
            {
                RegionManager.RequestNavigate("Main", "Main_Restore_SocialDetail", NavigationParameters);
                return;
            }
            RegionManager.RequestNavigate("Main", "Main_Restore_AppList_FileManager", NavigationParameters);
        }

        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            base.OnLoaded(routedEventArgs);
            ResultRightButton = GetResourceValue("Button_Ok");
            CompletedAnimation = new ACompletedSuccess();
            RetryVisibility = Visibility.Collapsed;
        }
    }
}

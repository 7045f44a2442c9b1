using calriVio.Service.AppQuery;
using calriVio.Service.BackupQuery;
using AppTrans.Module.Restore.ViewModels.iTunes;
using Prism.Regions;
using calriVio.Analysis.GoogleTracing;

namespace AppTrans.Module.Restore.ViewModels.FromAppTrans
{
    /// <summary>
    /// The app list of one of the program's own backups: the same page as an iTunes backup's app
    /// list, under the title of this source.
    /// </summary>
    public class AppTransAppDataListViewModel : iTunesAppDataListViewModel
    {
        public AppTransAppDataListViewModel(IBackupQuery backupQuery, IQueryApp queryApp) : base(backupQuery, queryApp)
        {
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            HomeTitle = "R_Main_App_Title";
            CommonInfo.GetInstance().ScreenName = "AppTrans Backup Restore -> App List";
        }
    }
}

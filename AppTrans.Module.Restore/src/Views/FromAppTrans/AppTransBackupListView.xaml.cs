using System.Windows;
using System.Windows.Controls;
using AppTrans.Module.Restore.ViewModels.FromAppTrans;

namespace AppTrans.Module.Restore.Views.FromAppTrans
{
    /// <summary>
    /// The program's own backups, to restore from.
    /// </summary>
    public partial class AppTransBackupListView : UserControl
    {
        public AppTransBackupListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as AppTransBackupListViewModel)?.LoadedCommand.Execute(e);
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using AppTrans.Module.Restore.ViewModels.Google;

namespace AppTrans.Module.Restore.Views.Google
{
    /// <summary>
    /// The WhatsApp backups of the Google account: downloaded ones and ones still in the cloud.
    /// </summary>
    public partial class GoogleBackupListView : UserControl
    {
        public GoogleBackupListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the view's events to the view model's commands.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as GoogleBackupListViewModel)?.LoadedCommand.Execute(e);
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (DataContext as GoogleBackupListViewModel)?.SelectionChangeCommand.Execute(e);
        }
    }
}

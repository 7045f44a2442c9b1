using System.Windows;
using System.Windows.Controls;
using AppTrans.Module.Restore.ViewModels.iTunes;

namespace AppTrans.Module.Restore.Views.iTunes
{
    /// <summary>
    /// The iTunes backups on this computer, to restore from.
    /// </summary>
    public partial class iTunesBackupListView : UserControl
    {
        public iTunesBackupListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as iTunesBackupListViewModel)?.LoadedCommand.Execute(e);
        }
    }
}

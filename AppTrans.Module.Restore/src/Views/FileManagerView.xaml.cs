using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppTrans.Module.Restore.ViewModels;

namespace AppTrans.Module.Restore.Views
{
    /// <summary>
    /// Browses one app's files in a backup and picks some for export.
    /// </summary>
    public partial class FileManagerView : UserControl
    {
        public FileManagerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as FileManagerViewModel)?.LoadedCommand.Execute(e);
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (DataContext as FileManagerViewModel)?.SelectionChangedCommand.Execute(LB_Files.SelectedItems);
        }

        private void ListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (DataContext as FileManagerViewModel)?.OpenFolderCommand.Execute(e);
        }
    }
}

using AppTrans.Module.Base;
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Backup.Views
{
    /// <summary>
    /// The backup module's home page (navigation key Main_Backup_Home); its view model is
    /// BackupHomeViewModel, found by name.
    /// </summary>
    public partial class BackupHomeView : UserControl
    {
        public BackupHomeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the Loaded event to the view model's LoadedCommand.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as StepModuleBase)?.LoadedCommand.Execute(e);
        }
    }
}

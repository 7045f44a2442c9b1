using System.Windows.Controls;

namespace AppTrans.Module.Backup.Views
{
    /// <summary>
    /// The apps to back up (navigation key AppBackup_AppDataList): AppTrans.Module.Base's app list with the button
    /// that starts the backup.
    /// </summary>
    public partial class AppDatalistView : UserControl
    {
        public AppDatalistView()
        {
            InitializeComponent();
        }
    }
}

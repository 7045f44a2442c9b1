using System.Windows.Controls;

namespace AppTrans.Module.Restore.Views
{
    /// <summary>
    /// The apps of the backup to restore to the chosen device; the app list hands on its Loaded
    /// event itself.
    /// </summary>
    public partial class ConfirmAppDataListView : UserControl
    {
        public ConfirmAppDataListView()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace AppTrans.Module.Backup.Views
{
    /// <summary>
    /// The backup's progress and result (navigation key AppBackup_Transfer): AppTrans.Module.Base's transfer page.
    /// </summary>
    public partial class TransferView : UserControl
    {
        public TransferView()
        {
            InitializeComponent();
        }
    }
}

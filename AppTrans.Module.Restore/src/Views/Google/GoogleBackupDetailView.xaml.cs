using System.Windows.Controls;

namespace AppTrans.Module.Restore.Views.Google
{
    /// <summary>
    /// The details page of a downloaded Google WhatsApp backup.
    /// </summary>
    public partial class GoogleBackupDetailView : UserControl
    {
        public GoogleBackupDetailView()
        {
            InitializeComponent();
        }
    }
}

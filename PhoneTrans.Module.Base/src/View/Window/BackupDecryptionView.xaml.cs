using System.Windows.Controls;

namespace PhoneTrans.Module.Base.View.Window
{
    public partial class BackupDecryptionView : UserControl
    {
        public BackupDecryptionView()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace AppTrans.Module.Restore.Views.Google
{
    /// <summary>
    /// The guide page for an encrypted Google WhatsApp backup, reached from the Android device
    /// step.
    /// </summary>
    public partial class EncryptWhatsAppGuiderView : UserControl
    {
        public EncryptWhatsAppGuiderView()
        {
            InitializeComponent();
        }
    }
}

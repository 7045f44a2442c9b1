namespace AppTrans.Module.Transfer.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// The guide that prepares WhatsApp on the Android phone(s) of a chat transfer.
    /// </summary>
    public partial class WhatsAppStepView : UserControl
    {
        public WhatsAppStepView()
        {
            InitializeComponent();
        }
    }
}

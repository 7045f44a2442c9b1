namespace AppTrans.Module.Transfer.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// The transfer module's home page: phone to phone, or phone to computer.
    /// </summary>
    public partial class TransferHomeView : UserControl
    {
        public TransferHomeView()
        {
            InitializeComponent();
        }
    }
}

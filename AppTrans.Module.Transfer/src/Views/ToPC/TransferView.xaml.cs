namespace AppTrans.Module.Transfer.Views.ToPC
{
    using System.Windows.Controls;

    /// <summary>
    /// The transfer to the computer in progress and its result (the panel is the base module's).
    /// </summary>
    public partial class TransferView : UserControl
    {
        public TransferView()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace AppTrans.Module.Install.Views
{
    /// <summary>
    /// Install progress and result: AppTrans.Module.Base's transfer page shows TransferAppViewModel
    /// </summary>
    public partial class TransferAppView : UserControl
    {
        public TransferAppView()
        {
            InitializeComponent();
        }
    }
}

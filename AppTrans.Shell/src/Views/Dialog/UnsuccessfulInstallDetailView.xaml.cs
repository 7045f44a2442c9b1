using System.Windows.Controls;

namespace AppTrans.Shell.Views.Dialog
{
    /// <summary>
    /// The install packages that could not be installed (UnsuccessfulInstallDetailViewModel).
    /// </summary>
    public partial class UnsuccessfulInstallDetailView : UserControl
    {
        public UnsuccessfulInstallDetailView()
        {
            InitializeComponent();
        }
    }
}

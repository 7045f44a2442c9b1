using System.Windows.Controls;

namespace AppTrans.Module.Install.Views
{
    /// <summary>
    /// Start page of the install flow (InstallHomeViewModel, by name)
    /// </summary>
    public partial class InstallHomeView : UserControl
    {
        public InstallHomeView()
        {
            InitializeComponent();
        }
    }
}

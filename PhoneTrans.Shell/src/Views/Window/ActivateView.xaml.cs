using System.Windows.Controls;

namespace PhoneTrans.Shell.Views.Window
{
    /// <summary>
    /// The activation window (ActivateViewModel), also held by the upgrade and trial-limit
    /// windows: the activation form of AppTrans.Shell (RegisterView).
    /// </summary>
    public partial class ActivateView : UserControl
    {
        public ActivateView()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Animation
{
    /// <summary>
    /// The result picture of a finished transfer (AppTrans.Module.Transfer, AppTrans.Module.Install, AppTrans.Module.Restore); code-behind only loads its XAML.
    /// </summary>
    public partial class ACompletedFailed : UserControl
    {
        public ACompletedFailed()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Animation
{
    /// <summary>
    /// The result picture of a finished transfer (007, 018, 091); code-behind only loads its XAML.
    /// </summary>
    public partial class ACompletedSuccess : UserControl
    {
        public ACompletedSuccess()
        {
            InitializeComponent();
        }
    }
}

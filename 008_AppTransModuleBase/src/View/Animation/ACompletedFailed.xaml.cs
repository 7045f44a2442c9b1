using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Animation
{
    /// <summary>
    /// ACompletedFailed.xaml 的交互逻辑
    /// </summary>
    public partial class ACompletedFailed : UserControl
    {
        /// <summary>
        /// Animation control; code-behind only loads its XAML.
        /// </summary>
        public ACompletedFailed()
        {
            InitializeComponent();
        }
    }
}

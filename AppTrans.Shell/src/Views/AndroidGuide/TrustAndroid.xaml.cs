/*
 * Code-behind for the trust step of the Android guide, loading only its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Shell.Views.AndroidGuide
{
    /// <summary>
    /// TrustAndroid.xaml 的交互逻辑
    /// </summary>
    public partial class TrustAndroid : UserControl
    {

        public TrustAndroid()
        {
            InitializeComponent();
        }
    }
}

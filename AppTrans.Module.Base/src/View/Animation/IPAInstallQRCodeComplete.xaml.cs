using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Animation
{
    /// <summary>
    /// The result picture of an Android-to-iPhone app transfer, shown beside the QR code of the
    /// install page (AppTrans.Module.Transfer); code-behind only loads its XAML.
    /// </summary>
    public partial class IPAInstallQRCodeComplete : UserControl
    {
        public IPAInstallQRCodeComplete()
        {
            InitializeComponent();
        }
    }
}

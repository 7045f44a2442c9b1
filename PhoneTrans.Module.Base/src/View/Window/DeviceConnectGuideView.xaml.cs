using System.Windows.Controls;

namespace PhoneTrans.Module.Base.View.Window
{
    public partial class DeviceConnectGuideView : UserControl
    {
        public DeviceConnectGuideView()
        {
            InitializeComponent();
        }
    }
}

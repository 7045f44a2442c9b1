using System.Windows.Controls;

namespace PhoneTrans.Module.Base.View.Window.Android
{
    public partial class DeviceConnectionLostView : UserControl
    {
        public DeviceConnectionLostView()
        {
            InitializeComponent();
        }
    }
}

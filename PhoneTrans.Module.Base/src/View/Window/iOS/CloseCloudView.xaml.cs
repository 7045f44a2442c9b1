using System.Windows.Controls;

namespace PhoneTrans.Module.Base.View.Window.iOS
{
    public partial class CloseCloudView : UserControl
    {
        public CloseCloudView()
        {
            InitializeComponent();
        }
    }
}

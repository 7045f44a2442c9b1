using System.Windows.Controls;

namespace PhoneTrans.Module.Base.View.Window.iOS
{
    public partial class CloseFindMyiPhoneView : UserControl
    {
        public CloseFindMyiPhoneView()
        {
            InitializeComponent();
        }
    }
}

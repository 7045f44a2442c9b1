using System.Windows.Controls;

namespace PhoneTrans.Module.Base.View.Window.Android
{
    public partial class AppClosedView : UserControl
    {
        public AppClosedView()
        {
            InitializeComponent();
        }
    }
}

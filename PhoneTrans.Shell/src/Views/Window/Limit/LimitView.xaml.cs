using System.Windows.Controls;

namespace PhoneTrans.Shell.Views.Window.Limit
{
    /// <summary>
    /// The upgrade window (LimitViewModel): what the free and the full version do, buy, and the
    /// activation form.
    /// </summary>
    public partial class LimitView : UserControl
    {
        public LimitView()
        {
            InitializeComponent();
        }
    }
}

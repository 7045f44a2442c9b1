using System.Windows.Controls;

namespace PhoneTrans.Shell.Views.Window
{
    /// <summary>
    /// The feedback window (FeedBackViewModel): name, e-mail and message, and send.
    /// </summary>
    public partial class FeedBackView : UserControl
    {
        public FeedBackView()
        {
            InitializeComponent();
        }
    }
}

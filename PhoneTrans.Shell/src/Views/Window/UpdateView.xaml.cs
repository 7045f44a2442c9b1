using System.Windows.Controls;

namespace PhoneTrans.Shell.Views.Window
{
    /// <summary>
    /// Downloads the new version and starts its installation (UpdateViewModel).
    /// </summary>
    public partial class UpdateView : UserControl
    {
        public UpdateView()
        {
            InitializeComponent();
        }
    }
}

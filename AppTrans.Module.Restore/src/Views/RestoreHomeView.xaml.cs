using System.Windows.Controls;

namespace AppTrans.Module.Restore.Views
{
    /// <summary>
    /// The restore start page: one button for each restore source.
    /// </summary>
    public partial class RestoreHomeView : UserControl
    {
        public RestoreHomeView()
        {
            InitializeComponent();
        }
    }
}

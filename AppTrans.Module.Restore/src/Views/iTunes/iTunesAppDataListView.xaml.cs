using System.Windows.Controls;

namespace AppTrans.Module.Restore.Views.iTunes
{
    /// <summary>
    /// The apps of the chosen backup; the app list hands on its Loaded event itself.
    /// </summary>
    public partial class iTunesAppDataListView : UserControl
    {
        public iTunesAppDataListView()
        {
            InitializeComponent();
        }
    }
}

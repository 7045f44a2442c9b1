namespace AppTrans.Module.Transfer.Views.ToPhone
{
    using System.Windows.Controls;

    /// <summary>
    /// The apps of the source phone to move to the target phone (the list is the base module's).
    /// </summary>
    public partial class AppDataListView : UserControl
    {
        public AppDataListView()
        {
            InitializeComponent();
        }
    }
}

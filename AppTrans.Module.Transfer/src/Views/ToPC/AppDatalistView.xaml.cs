namespace AppTrans.Module.Transfer.Views.ToPC
{
    using System.Windows.Controls;

    /// <summary>
    /// The apps of the phone to save on the computer (the list is the base module's).
    /// </summary>
    public partial class AppDatalistView : UserControl
    {
        public AppDatalistView()
        {
            InitializeComponent();
        }
    }
}

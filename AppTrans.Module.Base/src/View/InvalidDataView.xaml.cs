using System.Windows.Controls;

namespace AppTrans.Module.Base.View
{
    /// <summary>
    /// The list of apps whose data can't be moved (InvalidDataViewModel); code-behind only loads
    /// its XAML.
    /// </summary>
    public partial class InvalidDataView : UserControl
    {
        public InvalidDataView()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace PhoneTrans.Shell.Views.Window.Limit
{
    /// <summary>
    /// The trial-limit window (HarassmentViewModel): why the trial stops, buy, continue and the
    /// activation form.
    /// </summary>
    public partial class HarassmentView : UserControl
    {
        public HarassmentView()
        {
            InitializeComponent();
        }
    }
}

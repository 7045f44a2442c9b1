using System.Windows.Controls;

namespace PhoneTrans.Shell.Views
{
    /// <summary>
    /// The language window (SelectLanguageViewModel): one choice per language, and save.
    /// </summary>
    public partial class SelectLanguage : UserControl
    {
        public SelectLanguage()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace AppTrans.Theme.Default.Controls
{
    /// <summary>
    /// The text box of the theme's input fields; AppTrans.Module.Restore's Google sign-in selects its text when it gets
    /// the focus.
    /// </summary>
    public class CustomTextBox : TextBox
    {
    }
}

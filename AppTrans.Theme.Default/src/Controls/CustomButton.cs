using System.Windows.Controls;

namespace AppTrans.Theme.Default.Controls
{
    /// <summary>
    /// The button of AppDataItem's template (CB_Vertify), which the item hands its VertifyCommand.
    /// </summary>
    public class CustomButton : Button
    {
    }
}

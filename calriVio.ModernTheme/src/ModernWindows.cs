/*
 * The window base of the program's windows: the shell's MainWindow and the dialog host derive from
 * it. They use nothing beyond a WPF window (content, data context, owner, showing, closing and
 * their events), so it adds nothing to one.
 */
using System.Windows;

namespace calriVio.ModernTheme
{
    public class ModernWindows : Window
    {
    }
}

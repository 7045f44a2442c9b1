/*
 * Code-behind for the account view; its only active handler writes the image's new size to the
 * console on each resize.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PhoneTrans.Shell.Views.Window.Account
{
    /// <summary>
    /// AccountView.xaml 的交互逻辑
    /// </summary>
    public partial class AccountView : UserControl
    {
        public AccountView()
        {
            InitializeComponent();
        }

        private void StackPanel_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Attached to the ImageLay image in the markup, not to G_Root; it prints sizes such as
        /// 120x80.
        /// </summary>
        private void G_Root_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Console.WriteLine($"{e.NewSize.Width}x{e.NewSize.Height}");
        }
    }
}

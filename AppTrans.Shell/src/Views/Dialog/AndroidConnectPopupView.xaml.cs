using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using AppTrans.Shell.ViewModels.Dialog;
using Prism.Events;
using AppTrans.Interactive.EventMessage;
using AppTrans.Interactive.Enums;

namespace AppTrans.Shell.Views.Dialog
{
    /// <summary>
    /// AndroidConnectPopupView.xaml 的交互逻辑
    /// </summary>
    public partial class AndroidConnectPopupView : UserControl
    {
        public AndroidConnectPopupView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model is the shell's (PhoneTrans.Shell), which this part does not reference: the chosen way
        /// (the radio button's Tag) and the loaded view reach it by the names of its members.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            var property = DataContext?.GetType().GetProperty("AndroidConnectType");
            property?.SetValue(DataContext, Enum.Parse(property.PropertyType, (string)((FrameworkElement)sender).Tag));
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext?.GetType().GetProperty("LoadedCommand")?.GetValue(DataContext) as ICommand)?.Execute(e);
        }

        private void OtherInstal_Click(object sender, RoutedEventArgs e)
        {
        }

        private void HelpBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        private void InstallDriver_Click(object sender, RoutedEventArgs e)
        {
        }

        private void OpenMTP_Click(object sender, RoutedEventArgs e)
        {
        }

        private void OpenUSBDebug_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The StackPanel sizes to its content. Copying its height onto the control lets the popup
        /// grow or shrink as panels show or hide. Only the height follows; the width stays as the
        /// host sets it.
        /// </summary>
        private void StackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.Height = e.NewSize.Height;
        }
    }
}

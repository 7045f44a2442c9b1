using AppTrans.Localize.Localization;
using AppTrans.Localize.Model;
using AppTrans.Module.AppTransBase.Common;
using AppTrans.Shell.SystemInteraction;
using AppTrans.Shell.Views;
using AppTrans.Shell.Views.Controls;
using AppTrans.Shell.Views.Window;
using calriVio.Modern.Controls.Logic;
using calriVio.Modern.View.Controls;
using calriVio.Service.MobileDeviceMonitor.Common;
using calriVio.Service.MobileDeviceMonitor.iPhoneConversion;
using IniParserNew;
using Prism.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace AppTrans.Shell.Views.Dialog
{
    public partial class iOSConnectGuideView : UserControl
    {
        /// <summary>
        /// Code-behind for the iPhone connection guide. It only loads the XAML layout: three
        /// wrapped text blocks separated by disabled one-pixel splitters, with a centred OK button
        /// in the last row.
        /// </summary>
        public iOSConnectGuideView()
        {
            InitializeComponent();
        }
    }
}

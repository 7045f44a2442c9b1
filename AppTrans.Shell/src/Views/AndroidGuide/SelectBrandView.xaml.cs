/*
 * Code-behind for the brand-selection page. It hosts a web view and forwards the view's URL-change
 * and document-ready events to the SelectBrandViewModel found in the DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AppTrans.Interactive.EventMessage;
using AppTrans.Shell.ViewModels.AndroidGuide;
using calriVio.Miniblink;
using Prism.Events;

namespace AppTrans.Shell.Views.AndroidGuide
{
    /// <summary>
    /// SelectBrandView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectBrandView : UserControl
    {
        public SelectBrandView()
        {
            InitializeComponent();
            // Host is forced left-to-right, independent of any right-to-left flow inherited from
            // parent elements.
            Host.FlowDirection = FlowDirection.LeftToRight;
        }

        private void Web_UrlChanged(object sender, UrlChangedEventArgs e)
        {
            SelectBrandViewModel viewmodel = this.DataContext as SelectBrandViewModel;
            if (viewmodel != null)
            {
                Console.WriteLine("ActualURL: " + e.Url);
                // Leaving the stored brand-list URL triggers BrandDetail, and returning to that
                // exact URL triggers SelectBrand; the string comparison is exact, so any
                // difference counts as leaving.
                if (viewmodel._selectbrandurl != e.Url)
                {
                    viewmodel.BrandDetail();
                }
                else
                {
                    viewmodel.SelectBrand();
                } 
            }
        }

        private void Web_DocumentReady(object sender, DocumentReadyEventArgs e)
        {
            SelectBrandViewModel viewmodel = this.DataContext as SelectBrandViewModel;
            if (viewmodel != null)
            {
                // When the page finishes loading, the loading state clears and the brand panel is
                // shown; nothing happens if the DataContext is another type.
                viewmodel.IsLoad = false;
                viewmodel.SelectBrandVisibility = Visibility.Visible;
            }
        }
    }
}

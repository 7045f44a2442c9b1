/*
 * Shows a list of CompareApplModel items passed under the Descrption key. OK closes the dialog
 * with true and a new list built from the displayed items; Cancel closes with false.
 */
using AppTrans.Interactive.Enums.PopupWindow;
using calriVio.Interactive.Models;
using calriVio.Utilities.WPF.ViewModelVBase;
using AppTrans.Module.Base.Model;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using Prism.Services.Dialogs;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace AppTrans.Module.Base.ViewModel.Window
{
    public class CompareAppVersionViewModel : PopupWindowViewModelBase
    {
        public ObservableCollection<CompareApplModel> CompareAppList { get; } = new ObservableCollection<CompareApplModel>();
        private List<CompareApplModel> compateApp;
        public DelegateCommand OKCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }

        public CompareAppVersionViewModel()
        {
            OKCommand = new DelegateCommand(OK);
            CancelCommand = new DelegateCommand(Cancel);
        }
        void OK()
        {
            // The stored list is cleared, but the result passed next is a separate list made by
            // ToList from CompareAppList, so it keeps every item.
            compateApp.Clear();
            this.CloseDialog(true, CompareAppList.ToList());
        }
        void Cancel()
        {
            this.CloseDialog(false);
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            compateApp = new List<CompareApplModel>();
            // Clearing first means a reopened dialog shows only the items passed this time.
            CompareAppList.Clear();
            compateApp = parameters.GetValue<List<CompareApplModel>>(ConfirmationWindowTextType.Descrption);
            compateApp.ForEach((j) =>
            {
                CompareAppList.Add(j);
            });
        }
    }
}

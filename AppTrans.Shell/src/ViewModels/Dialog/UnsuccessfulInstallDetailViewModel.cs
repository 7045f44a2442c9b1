/*
 * Shows the file names of packages that failed to install. DialogOpened takes a list of path
 * strings from the dialog parameters and reduces each one to its part after the last backslash. It
 * wraps each name in a Filelist so the view can bind to PackFile, and OK closes the dialog with
 * true.
 */
using System;
using System.Collections.Generic;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Events;
using Prism.Services;
using Prism.Services.Dialogs;
using AppTrans.Interactive.Enums.PopupWindow;

namespace AppTrans.Shell.ViewModels.Dialog
{
    public class Filelist
    {
        public string PackFile
        {
            get; set;
        }
    }

    public class UnsuccessfulInstallDetailViewModel : PopupWindowViewModelBase
    {
        private List<Filelist> _packFilelist;
        private string _detailsTitle;
        public List<Filelist> PackFilelist
        {
            get { return _packFilelist; }
            set { SetProperty(ref _packFilelist, value); }

        }
        public string DetailsTitle
        {
            get { return _detailsTitle; }
            set { SetProperty(ref _detailsTitle, value); }
        }
        public DelegateCommand ClickOkCommand { get; private set; }
        public UnsuccessfulInstallDetailViewModel()
        {
            ClickOkCommand = new DelegateCommand(OnClickOk);
        }

        private void OnClickOk()
        {
            CloseDialog(true);
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);
            // The list is replaced on each open, so names from an earlier opening do not carry
            // over.
            PackFilelist = new List<Filelist>();

            if (parameters != null)
            {
                var parameter = parameters.GetValue<List<string>>(PopupWindowParameter.UnsuccessfulInstallDetail);

                foreach (var item in parameter)
                {
                    // With no backslash, LastIndexOf returns -1 and Substring(0) keeps the whole
                    // string; C:\pkg\a.apk becomes a.apk.
                    var index = item.LastIndexOf('\\');
                    var fileName = item.Substring(index + 1);
                    PackFilelist.Add(new Filelist { PackFile = fileName });
                }
            }
        }
    }
}

/*
 * Fills a failure-detail popup from the shared result list when it opens, and closes it through
 * CancelCommand. DialogOpened maps each result's FailedLocation to a row holding the item name and
 * an error text. Failure types not listed in the switch add no row.
 */
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.WPF;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using AppTrans.Module.Base.Model;

namespace AppTrans.Module.Base.ViewModel.Window
{
    /// <summary>
    /// Error Detail
    /// </summary>
    public class ErrorDetailViewModel : PopupWindowViewModelBase
    {
        /// <summary>
        /// Gets or sets the failed application list.
        /// </summary>
        /// <value>The failed application list.</value>
        public ObservableCollection<FailedList> FailAppList { get; set; } = new ObservableCollection<FailedList>();

        /// <summary>
        /// Gets or sets the CancelCommand.
        /// </summary>
        /// <value>The CancelCommand.</value>
        public DelegateCommand CancelCommand { get; set; }

        #region Constructor

        public ErrorDetailViewModel()
        {
            CancelCommand = new DelegateCommand(Cancel);
        }

        #endregion

        #region Method
        private void OK()
        {
            FailAppList.Clear();
            this.CloseDialog(true);
        }

        private void Cancel()
        {
            // Closes with a true result and leaves the rows in place.
            this.CloseDialog(true);
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            // Reads the shared ResultDataManager instance, so the rows reflect whatever results
            // were recorded before the popup opened; they are appended to FailAppList as it
            // stands.
            List<ResultModel> resultlist = ResultDataManager.Instance.ResultList;

            foreach (ResultModel result in resultlist)
            {
                TransmissionType transmissionType = result.FailedLocation;
                switch (transmissionType)
                {
                    case TransmissionType.App_iOS_Export:
                        // This case uses a fixed literal message rather than a resource string,
                        // and it uses the item's ToString directly with no fallback for an empty
                        // name.
                        FailAppList.Add(new FailedList() { Name = result.TransferItem.ToString(), Errorinfo = "导出应用失败!" });
                        break;
                    case TransmissionType.App_LocalPath:
                        // A null or empty item name shows as "Unkonw"; the reason text comes from
                        // the Reason_NoInternet resource.
                        FailAppList.Add(new FailedList() { Name = string.IsNullOrEmpty(result.TransferItem?.ToString()) ? "Unkonw" : result.TransferItem?.ToString(), Errorinfo = GetResourceValue("Reason_NoInternet") });
                        break;
                    case TransmissionType.App_Android_Install:
                        // string.Format receives only the resource text, with no arguments.
                        FailAppList.Add(new FailedList() { Name = string.IsNullOrEmpty(result.TransferItem?.ToString()) ? "Unkonw" : result.TransferItem?.ToString(), Errorinfo = string.Format(GetResourceValue("Result_InstallApp_Faild_Title")) });
                        break;
                    case TransmissionType.App_Unzip:
                        FailAppList.Add(new FailedList() { Name = string.IsNullOrEmpty(result.TransferItem?.ToString()) ? "Unkonw" : result.TransferItem?.ToString(), Errorinfo = string.Format(GetResourceValue("Reason_UnzipError1")) });
                        break;
                    default:
                        break;
                }

            }

        }

        #endregion
    }
}

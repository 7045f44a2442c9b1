/*
 * Backs a popup that shows a title, a tip and a list of app items taken from dialog parameters;
 * Yes closes the dialog with true and No with false. DialogOpened clears the list before refilling
 * it, so a reused instance never mixes in rows from an earlier opening.
 */
using AppTrans.Module.Base.Model;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AppTrans.Module.Base.ViewModel
{
    /// <summary>
    /// Invalid data
    /// </summary>
    public class InvalidDataViewModel : PopupWindowViewModelBase
    {
        #region field
        private string _invalidDataTitle;
        private string _invalidDataTip;
        /// <summary>
        /// Kept as one instance for the view model's lifetime and only its contents change, so
        /// bindings to it stay valid.
        /// </summary>
        public ObservableCollection<AppItemModel> InvalidDataList { get; } = new ObservableCollection<AppItemModel>();
        #endregion

        public InvalidDataViewModel()
        {
            YesCommand = new DelegateCommand(YesCommandExcute);
            NoCommand = new DelegateCommand(NoCommandExcute);
        }
        #region method
        private void NoCommandExcute()
        {
            CloseDialog(false);
        }
        private void YesCommandExcute()
        {
            CloseDialog(true);
        }

        #region Override
        public override void DialogOpened(IDialogParameters parameters)
        {
            InvalidDataList.Clear();
            // Title and tip use the same parameter keys as the confirmation popup; the items come
            // from the DataList key as a List of AppItemModel.
            InvalidDataTitle = parameters.GetValue<string>(AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowTextType.Title);
            InvalidDataTip = parameters.GetValue<string>(AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowTextType.Descrption);
            InvalidDataList.AddRange(parameters.GetValue<List<AppItemModel>>(AppTrans.Interactive.Enums.PopupWindow.ConfirmationWindowTextType.DataList));
        }
        #endregion

        #endregion

        #region property
        public string InvalidDataTitle { get => _invalidDataTitle; set => SetProperty(ref _invalidDataTitle, value); }
        public string InvalidDataTip { get => _invalidDataTip; set => SetProperty(ref _invalidDataTip, value); }

        public DelegateCommand YesCommand { get; }
        public DelegateCommand NoCommand { get; }

        #endregion
    }
}

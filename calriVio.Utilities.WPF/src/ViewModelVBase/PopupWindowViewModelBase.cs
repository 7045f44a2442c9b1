/*
 * Base of the view models of the popup dialogs that the dialog service shows. It is the dialog
 * service's IDialogAware: opening, closing and the close check are handed to the virtual
 * DialogOpened, DialogClosed and CanClose. CloseDialog asks the service to close the window with
 * OK (true) or Cancel (false) and hands its parameter back to the opener under
 * "_popupWindowResult" (PopupWindowParameter._popupWindowResult). It can open further dialogs
 * (DialogWindowBase) and read the application's resources.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using CommonServiceLocator;
using calriVio.Utilities.WPF.Dialog;
using calriVio.Utilities.WPF.ResourcesContorler;
using Prism.Events;
using Prism.Services.Dialogs;

namespace calriVio.Utilities.WPF.ViewModelVBase
{
    /// <summary>
    /// 弹出窗口ViewModel基类
    /// </summary>
    public class PopupWindowViewModelBase : DialogWindowBase, IDialogAware
    {
        private const string PopupWindowResult = "_popupWindowResult";

        public event Action<IDialogResult> RequestClose;

        protected IEventAggregator EventAggregator => ServiceLocator.Current.GetInstance<IEventAggregator>();

        /// <summary>
        /// The window that shows this dialog: the dialog service makes the view model its DataContext.
        /// </summary>
        protected Window ParentWindow => Application.Current?.Windows.OfType<Window>().FirstOrDefault(w => w.DataContext == this);

        /// <summary>
        /// 关闭窗口，result为true时返回OK，parameter带回给打开窗口的一方
        /// </summary>
        protected void CloseDialog(bool result = false, object parameter = null)
        {
            var parameters = new DialogParameters();
            parameters.Add(PopupWindowResult, parameter);
            RequestClose?.Invoke(new DialogResult(result ? ButtonResult.OK : ButtonResult.Cancel, parameters));
        }

        public virtual void DialogOpened(IDialogParameters parameters)
        {
        }

        public virtual void DialogClosed()
        {
        }

        /// <summary>
        /// 窗口关闭之前，返回false时窗口不关闭
        /// </summary>
        public virtual bool CanClose()
        {
            return true;
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            DialogOpened(parameters);
        }

        public void OnDialogClosed()
        {
            DialogClosed();
        }

        public bool CanCloseDialog()
        {
            return CanClose();
        }

        #region 资源相关

        public string GetResourceValue(string rescourceKey)
        {
            return ResourceManager.GetResourceValue(rescourceKey);
        }

        public object GetResourceObject(string rescourceKey)
        {
            return ResourceManager.GetResourceObject(rescourceKey);
        }

        public ImageSource GetImageSourceValue(string rescourceKey)
        {
            return ResourceManager.GetImageSourceValue(rescourceKey);
        }

        public Brush GetBrushValue(string rescourceKey)
        {
            return ResourceManager.GetBrushValue(rescourceKey);
        }

        #endregion
    }
}

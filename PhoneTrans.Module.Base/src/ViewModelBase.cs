/*
 * Base of the program's page view models (the step, data-selection, transfer and result pages, and
 * the shell's main window). It is a region navigation target, opens dialogs (DialogWindowBase),
 * reads the application's resources, holds the event aggregator and the region manager, sets the
 * module the buy links are tracked under, and writes log lines prefixed
 * with the page's type name. OpenConfirmationWindow fills the confirmation dialog's parameters
 * (ConfirmationViewModel reads them) and opens it under PopupWindowType.PopupWindow.
 */
using System.Diagnostics;
using System.Windows.Media;
using CommonServiceLocator;
using calriVio.Utilities.WPF.Dialog;
using calriVio.Utilities.WPF.ResourcesContorler;
using PhoneTrans.Enums.PopupWindow;
using Prism.Events;
using Prism.Regions;

namespace PhoneTrans.Module.Base
{
    public abstract class ViewModelBase : DialogWindowBase, INavigationAware
    {
        protected IEventAggregator EventAggregator => ServiceLocator.Current.GetInstance<IEventAggregator>();

        protected IRegionManager RegionManager => ServiceLocator.Current.GetInstance<IRegionManager>();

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

        #region 导航

        /// <summary>
        /// The module the buy links are tracked under from now on (URLManager).
        /// </summary>
        protected void SetURLTracking(Enums.URLTrackingEnum module)
        {
            Utilities.URLManager.Instance.SelectModuleChanged(module);
        }

        public virtual bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public virtual void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public virtual void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        #endregion

        #region 弹窗相关

        /// <summary>
        /// 打开确认弹窗，按钮文字为资源key，返回是否点击了确认
        /// </summary>
        protected bool OpenConfirmationWindow(string title, object description, ConfirmationWindowButtonType buttonType, string yesButtonKey = "", string noButtonKey = "")
        {
            AddDialogWindowParameter(ConfirmationWindowTextType.Title, title);
            AddDialogWindowParameter(ConfirmationWindowTextType.Descrption, description);
            AddDialogWindowParameter(ConfirmationWindowTextType.ButtonType, buttonType);
            AddDialogWindowParameter(ConfirmationWindowTextType.YesButtonContent, yesButtonKey);
            AddDialogWindowParameter(ConfirmationWindowTextType.NoButtonContent, noButtonKey);
            return OpenDialogWindow(PopupWindowType.PopupWindow);
        }

        protected bool OpenConfirmationWindow(object description, ConfirmationWindowButtonType buttonType, string yesButtonKey = "", string noButtonKey = "")
        {
            return OpenConfirmationWindow("", description, buttonType, yesButtonKey, noButtonKey);
        }

        #endregion

        #region 日志相关

        public void WriteWarning(string msg)
        {
            Trace.TraceWarning(GetType().Name + ": " + msg);
        }

        #endregion
    }
}

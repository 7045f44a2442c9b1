/*
 * Lets view models open Prism dialogs by view key from any thread. Parameters arrive in one of two
 * ways: they are collected with AddDialogWindowParameter before an open, or a DialogParameters is
 * passed directly. Every overload ends in OpenDialogWindowNew, which shows the dialog through the
 * main-thread invoker and turns the close callback into an OK flag plus the returned parameters.
 * Collected parameters last for a single open only.
 */
using CommonServiceLocator;
using calriVio.Utilities.ThreadInvoke;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace calriVio.Utilities.WPF.Dialog
{
    /// <summary>
    /// mvvm自定义弹出窗口操作类
    /// </summary>
    public class DialogWindowBase : BindableBase
    {
        protected IDialogService DialogService;
        protected DialogParameters _dialogParameter;
        public DialogWindowBase()
        {
            // Resolved from the service locator at construction, so the container must be set up
            // before any subclass is created.
            DialogService = ServiceLocator.Current.GetInstance<IDialogService>();
        }

        /// <summary>
        /// 添加弹出窗口参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddDialogWindowParameter(string key, object value)
        {
            if (_dialogParameter == null)
            {
                _dialogParameter = new DialogParameters();
            }

            _dialogParameter.Add(key, value);
        }

        /// <summary>
        /// 执行弹出窗口对话框
        /// </summary>
        /// <param name="viewKey">vie名称</param>
        public bool OpenDialogWindow(string viewKey)
        {
            var result = OpenDialogWindowNew(viewKey, _dialogParameter);
            return result.Item1;
        }

        /// <summary>
        /// 执行弹出窗口对话框
        /// </summary>
        /// <param name="viewKey">vie名称</param>
        /// <param name="parameter"></param>
        public bool OpenDialogWindow(string viewKey, DialogParameters parameter)
        {
            var result = OpenDialogWindowNew(viewKey, parameter);
            return result.Item1;
        }

        /// <summary>
        /// 执行弹出窗口对话框,返回带回来的参数
        /// </summary>
        /// <param name="viewKey">vie名称</param>
        public (bool, IDialogParameters) OpenDialogWindowNew(string viewKey)
        {
            return OpenDialogWindowNew(viewKey, _dialogParameter);
        }

        /// <summary>
        /// 执行弹出窗口对话框,返回带回来的参数
        /// </summary>
        /// <param name="viewKey">vie名称</param>
        /// <param name="parameter"></param>
        public (bool, IDialogParameters) OpenDialogWindowNew(string viewKey, DialogParameters parameter)
        {
            (bool, IDialogParameters) result = (false, null);
            FunctionInvoke.InvokeByMainThread(() =>
            {
                DialogService.ShowDialog(viewKey,
                        parameter, (IDialogResult dialogResult) =>
                        {
                            // Filled in by the close callback; the flag is true only when the
                            // dialog closed with OK.
                            result.Item1 = dialogResult != null && dialogResult.Result == ButtonResult.OK;
                            result.Item2 = dialogResult.Parameters;
                        });
            });
            // Cleared after every open, even when an explicit parameter object was passed, so
            // parameters added earlier are never carried into the next dialog.
            _dialogParameter = null;
            return result;
        }
    }
}

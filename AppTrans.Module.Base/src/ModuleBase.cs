/*
 * Serves as the navigation-aware base for the application's pages, built on Prism regions and the
 * event aggregator. It wraps region navigation with published transition events and reads the
 * navigation journal to learn the previous page. It opens confirmation and unlock dialogs through
 * DialogWindowBase parameters. Registration and usage-count checks are asked of whichever
 * subscriber answers the published callbacks. It also adds resource lookups and logging helpers
 * that prefix each message with the concrete type name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;
using AppTrans.Interactive.EventMessage;
using AppTrans.Interactive.EventMessage.Models;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Theme.Default.Enum;
using CommonServiceLocator;
using calriVio.Utilities;
using calriVio.Utilities.WPF.Dialog;
using calriVio.Utilities.WPF.ResourcesContorler;
using ResourcesContorler = calriVio.Utilities.WPF.ResourcesContorler;
using Prism.Events;
using Prism.Regions;

namespace AppTrans.Module.Base
{
    public abstract class ModuleBase : DialogWindowBase, INavigationAware
    {
        /// <summary>
        /// OnNext publishes the left transition and OnBack the right one.
        /// </summary>
        protected static string _leftTransition = "LeftTransition";
        protected static string _rightTransition = "RightTransition";

        public ModuleBase()
        {
            // Both services are resolved before the subscription below, which depends on
            // EventAggregator being set.
            this.EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            this.RegionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            // ThreadOption.UIThread makes language changes reach OnSwitchLangaugeEvent on the UI
            // thread whatever thread publishes them.
            EventAggregator.GetEvent<LanguageChangedPubSubEvent>().Subscribe(OnSwitchLangaugeEvent, ThreadOption.UIThread);
        }

        protected virtual void OnSwitchLangaugeEvent()
        {
        }

        #region 导航页

        /// <summary>
        /// 上一个导航页
        /// </summary>
        public string PreviousRegionName { get; set; }

        protected IRegionManager RegionManager { get; }

        protected IEventAggregator EventAggregator { get; }


        /// <summary>
        /// Order matters here: the transition is published first, unless isDefault is false. Then
        /// the derived page's callback runs, such as DeviceModuleBase stopping monitoring. Finally
        /// the "Main" region navigates to region, with parameters only when they are given.
        /// </summary>
        protected void ToNextPage(string region, NavigationParameters parameters = null, bool isDefault = true)
        {
            if (isDefault)
                OnNext();
            ToNextPageCallback();
            if (parameters == null)
                RegionManager.RequestNavigate("Main", region);
            else RegionManager.RequestNavigate("Main", region, parameters);
        }

        #endregion

        #region 导航日志

        /// <summary>
        /// Set in OnNavigatedTo and used by OnBack, so OnBack with isDefault relies on the page
        /// having been navigated to first.
        /// </summary>
        protected IRegionNavigationJournal Journal { get; private set; }
        protected NavigationParameters NavigationParameters { get; set; }

        #endregion

        #region 资源相关

        /// <summary>
        /// Each resource helper passes the key to the shared ResourceManager and returns whatever
        /// it returns.
        /// </summary>
        public string GetResourceValue(string rescourceKey)
        {
            return ResourcesContorler.ResourceManager.GetResourceValue(rescourceKey);
        }

        public object GetResourceObject(string rescourceKey)
        {
            return ResourcesContorler.ResourceManager.GetResourceObject(rescourceKey);
        }

        public ImageSource GetImageSourceValue(string rescourceKey)
        {
            return ResourcesContorler.ResourceManager.GetImageSourceValue(rescourceKey);
        }

        public Brush GetBrushValue(string rescourceKey)
        {
            return ResourcesContorler.ResourceManager.GetBrushValue(rescourceKey);
        }

        #endregion


        /// <summary>
        /// Returning true lets Prism reuse the existing page instance for any navigation request to
        /// this view.
        /// </summary>
        public virtual bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public virtual void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        protected virtual void ToNextPageCallback()
        {
        }

        /// <summary>
        /// The same info object is read after Publish, and the loop spins until some subscriber
        /// sets IsHanlded on it. If no subscriber ever sets it, the call does not return. Only
        /// after that does the journal step back, when isDefault is true.
        /// </summary>
        public virtual void OnBack(bool isDefault = true)
        {
            var info = new SetTransitionInfo { Transition = _rightTransition };
            EventAggregator.GetEvent<RegionSwitchEvent>().Publish(info);
            while (!info.IsHanlded)
            {
            }
            if (isDefault)
                Journal.GoBack();
        }

        /// <summary>
        /// Like OnBack, this blocks until a RegionSwitchEvent subscriber marks the info handled,
        /// but it performs no navigation itself.
        /// </summary>
        public virtual void OnNext()
        {
            var info = new SetTransitionInfo { Transition = _leftTransition };
            EventAggregator.GetEvent<RegionSwitchEvent>().Publish(info);
            while (!info.IsHanlded)
            {
            }
        }

        public Stack<IRegionNavigationJournalEntry> BackStacks { get; set; }

        public virtual void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The journal's private "backStack" field is read through reflection to find the page
            // navigated away from. Its top entry's original URI string becomes PreviousRegionName.
            // When the stack is empty, PreviousRegionName keeps its earlier value.
            Journal = navigationContext.NavigationService.Journal;
            if (Journal != null)
            {
                var m_backStackField = typeof(RegionNavigationJournal).GetField("backStack",
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance);
                BackStacks = (Stack<IRegionNavigationJournalEntry>)m_backStackField?.GetValue(Journal);
                if (BackStacks.Any())
                {
                    PreviousRegionName = BackStacks.Peek().Uri.OriginalString;
                }
            }
            NavigationParameters = navigationContext.Parameters;
        }

        public bool CanGoBack { get; }

        public bool CanGoForward { get; }

        public IRegionNavigationJournalEntry CurrentEntry { get; }

        public INavigateAsync NavigationTarget { get; set; }

        #region 弹窗相关

        /// <summary>
        /// Every text and button setting is added as a dialog parameter before the dialog opens.
        /// Empty button keys are still passed. The method returns the result of OpenDialogWindow.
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
            // The overload without a title passes an empty string as the title.
            return OpenConfirmationWindow("", description, buttonType, yesButtonKey, noButtonKey);
        }

        #endregion

        #region 骚扰免费版相关

        /// <summary>
        /// 检查骚扰是否已注册
        /// </summary>
        public bool CheckIsRegisted(bool isNeedOpenHassWindow, bool mustActivate, HarassFreeType harassFreeType)
        {
            // The subscriber is handed a callback that receives the registration check as a
            // function. isRegist stays false unless a subscriber invokes that callback before
            // Publish returns.
            bool isRegist = false;
            EventAggregator.GetEvent<CheckRegistedPubSubEvent>().Publish(callback =>
            {
                isRegist = callback();
            });
            // When the user is unregistered and a window is allowed, the unlock window opens once.
            // The check then repeats with isNeedOpenHassWindow false, so the recursion goes at
            // most one level deep.
            if (!isRegist & isNeedOpenHassWindow)
            {
                OpenHassWindow(mustActivate, harassFreeType);
                isRegist = CheckIsRegisted(false, mustActivate, harassFreeType);
            }

            return isRegist;
        }

        /// <summary>
        /// 检查骚扰是否已注册且可用
        /// </summary>
        public bool CheckIsHasAvailableCount(string number, bool isNeedOpenHassWindow, HarassFreeType harassFreeType, bool mustActivate = false)
        {
            // A registered result is then replaced by the answer for the given number. An
            // unregistered result stays false without querying the count.
            bool isHasCount = CheckIsRegisted(isNeedOpenHassWindow, mustActivate, harassFreeType);
            if (isHasCount)
            {
                EventAggregator.GetEvent<CheckHasAvailableCountPubSubEvent>().Publish(callback =>
                {
                    isHasCount = callback(number);
                });
            }
            return isHasCount;
        }

        /// <summary>
        /// 打开骚扰激活窗口
        /// </summary>
        public void OpenHassWindow(bool isMustActivate, HarassFreeType harassFreeType)
        {
            // The free version passes the harass-free type to its unlock dialog, while the full
            // version opens a different dialog with no parameter. Any other version kind opens
            // nothing.
            switch (calriVio.Utilities.PTApplication.SoftwareInfo.VersionKind)
            {
                case Interactive.Enums.AppMainInfo.VersionKinds.Free:
                    {
                        AddDialogWindowParameter(PopupWindowParameter.HarassFreeType, harassFreeType);
                        OpenDialogWindow(PopupWindowType.AppTransferFreeUnlock);
                        break;
                    }
                case Interactive.Enums.AppMainInfo.VersionKinds.Full:
                    {
                        OpenDialogWindow(PopupWindowType.AppTansferUnlock);
                        break;
                    }
            }
        }

        #endregion

        #region 日志相关

        public void WriteInfo(string msg)
        {
            // The Trace helpers use ": " after the type name, so a derived page named MainPage
            // logs "MainPage: msg". The Debuger helpers use ":" with no space.
            Trace.TraceInformation(GetType().Name + ": " + msg);
        }

        public void WriteDebugInfo(string msg)
        {
            Debuger.WriteInfo(GetType().Name+":" + msg);
        }

        public void WriteError(string msg)
        {
            Trace.TraceError(GetType().Name + ": " + msg);
        }

        public void WriteDebugError(string msg)
        {
            Debuger.WriteError(GetType().Name + ":" + msg);
        }

        public void WriteWarning(string msg)
        {
            Trace.TraceWarning(GetType().Name + ": " + msg);
        }

        public void WriteDebugWarning(string msg)
        {
            Debuger.WriteWarning(GetType().Name + ":" + msg);
        }

        #endregion
    }
}

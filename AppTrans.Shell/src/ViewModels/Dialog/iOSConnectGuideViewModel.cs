/*
 * Shows the iOS connection help dialog, which closes itself as soon as the device monitor reports
 * a normal connection. The constructor resolves the Apple device monitor from the service locator,
 * subscribes to its notification and logs an analytics view event. Both the notification handler
 * and Close unsubscribe before closing with false, so the monitor no longer holds a reference to
 * this view model. The help command opens a support web page that carries the product version and
 * a short language code.
 */
using AppTrans.Interactive.Enums.PopupWindow;
using calriVio.Analysis.GoogleTracing;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Service.MobileDeviceMonitor.Services.Apple.Events;
using calriVio.Utilities.Config;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System;

namespace AppTrans.Shell.ViewModels.Dialog
{
    public class iOSConnectGuideViewModel : PopupWindowViewModelBase
    {
        public DelegateCommand CloseCommand { get; }

        public DelegateCommand MoreHelpCommand { get; }

        private readonly IAppleDeviceMonitor _deviceMonitor;

        public iOSConnectGuideViewModel()
        {
            CloseCommand = new DelegateCommand(OnClose);
            MoreHelpCommand = new DelegateCommand(OnMoreHelp);

            _deviceMonitor = CommonServiceLocator.ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();

            _deviceMonitor.NormalConnectionNotification += OnNormalConnectionNotification;

            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Dialogs, EventAction.view, "Page: " + CommonInfo.GetInstance().ScreenName, null, false);
        }

        private void OnMoreHelp()
        {
            var language = ConfigTool.Instance.GetValueOfSecondNode<string>(CRootKey.General, CSecondNodeKey.CurCulture);

            if (!string.IsNullOrEmpty(language))
            {
                // The stored culture is reduced to one of six codes by substring checks in this
                // fixed order. For example, "fr-FR" yields "fr", while "zh-CN" matches none of
                // them and falls back to "en".
                if (language.Contains("ja"))
                    language = "ja";
                else if (language.Contains("fr"))
                    language = "fr";
                else if (language.Contains("de"))
                    language = "de";
                else if (language.Contains("es"))
                    language = "es";
                else if (language.Contains("ar"))
                    language = "ar";
                else
                    language = "en";
            }
            else
            {
                // An empty or missing setting also falls back to English.
                language = "en";
            }

            WebTool.OpenWebPage(string.Format("https://my.calrivio.com/support/create_ticket.php?signature=pht_win_{0}&lang={1}", GetResourceValue("Product_Version"), language));
        }

        private void OnNormalConnectionNotification(object sender, object args)
        {
            _deviceMonitor.NormalConnectionNotification -= OnNormalConnectionNotification;
            CloseDialog(false);
        }

        private void OnClose()
        {
            _deviceMonitor.NormalConnectionNotification -= OnNormalConnectionNotification;
            CloseDialog(false);
        }
    }
}

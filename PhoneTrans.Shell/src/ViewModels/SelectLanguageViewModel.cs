/*
 * Language picker dialog: lists the available languages ordered by LIndex, and on save applies the
 * first selected one if it differs from the current culture. After switching, it publishes
 * LanguageChangedPubSubEvent through the event aggregator so subscribed views can refresh their
 * text. The dialog closes whether or not anything changed.
 */
using calriVio.MsgModel;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Shell.Utilities;
using Prism.Commands;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Events;
using CommonServiceLocator;
using LanguageChangedPubSubEvent = AppTrans.Interactive.EventMessage.LanguageChangedPubSubEvent;

namespace PhoneTrans.Shell.ViewModels
{
    public class SelectLanguageViewModel : PopupWindowViewModelBase
    {
        public DelegateCommand CommandSave { get; }

        public ObservableCollection<LanguageModel> DataList { get; }

        public SelectLanguageViewModel()
        {
            DataList = new ObservableCollection<LanguageModel>(LanguageSwitchTool.Instance.languageList.OrderBy(p => p.LIndex).ToList());
            CommandSave = new DelegateCommand(CommandSaveExcute);
        }

        private void CommandSaveExcute()
        {
            // Only the first entry with IsSelected counts; when none is selected, save just
            // closes.
            var data = DataList.FirstOrDefault(p => p.IsSelected);
            if (data != null)
            {
                if (data.LKey != LanguageSwitchTool.Instance.Culture)
                {
                    LanguageSwitchTool.Instance.SetLanguage(data.LKey);
                    //切换完语言
                    ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<LanguageChangedPubSubEvent>().Publish();
                }
            }

            CloseDialog(false);
        }
    }
}

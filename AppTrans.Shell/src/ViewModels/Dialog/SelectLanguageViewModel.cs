/*
 * Shows the available languages ordered by LIndex and, on save, applies the selected one when it
 * differs from the current culture. The change is then announced through
 * LanguageChangedPubSubEvent for other subscribers. The dialog closes with false whether or not
 * the language changed.
 */
using AppTrans.Interactive.EventMessage;
using AppTrans.Shell.Utilities;
using CommonServiceLocator;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Events;
using System.Collections.ObjectModel;
using System.Linq;

namespace AppTrans.Shell.ViewModels.Dialog
{
    //语言选择窗口
    public class SelectLanguageViewModel : PopupWindowViewModelBase
    {

        public ObservableCollection<LanguageModel> DataList { get; }


        public SelectLanguageViewModel() : base()
        {
            // Built once at construction as a sorted copy of the tool's language list.
            DataList = new ObservableCollection<LanguageModel>(LanguageSwitchTool.Instance.languageList.OrderBy(p => p.LIndex));
            CommandSave = new DelegateCommand(CommandSaveExcute);
        }

        private void CommandSaveExcute()
        {
            // The first selected entry wins. If none is selected, or it matches the current
            // culture, nothing is applied or published.
            LanguageModel selectModel = DataList.FirstOrDefault(p => p.IsSelected);
            if (selectModel != null && selectModel.LKey != LanguageSwitchTool.Instance.Culture)
            {

                LanguageSwitchTool.Instance.SetLanguage(selectModel.LKey);

                var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
                eventAggregator.GetEvent<LanguageChangedPubSubEvent>().Publish();
            }
            CloseDialog(false);
        }

        public DelegateCommand CommandSave { get; }
    }

}

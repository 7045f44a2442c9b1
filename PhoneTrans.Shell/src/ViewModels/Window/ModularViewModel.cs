/*
 * Bindable model of one menu entry. Its name, enabled state and checked state raise change
 * notifications, while the icon, redirect info, region name and select command are plain
 * properties set by the code that builds the menu.
 */
using calriVio.MsgModel.Models;
using Prism.Commands;
using Prism.Mvvm;
using System.Windows.Media;

namespace PhoneTrans.Shell.ViewModels.Window
{
    public class ModularViewModel : BindableBase
    {
        /// <summary>
        /// Entries start enabled.
        /// </summary>
        private bool _isEnable = true;
        public bool IsEnable
        {
            get => _isEnable;
            set => SetProperty(ref _isEnable, value);
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        public ImageSource Icon { get; set; }

        private string _modularName;
        public string ModularName
        {
            get => _modularName;
            set => SetProperty(ref _modularName, value);
        }

        public RedirectInfo RedirectInfo { get; set; } //Whether they need to jump and how they're going to jump

        public string ModularRegionName { get; set; }   

        /// <summary>
        /// The parameter type is this model, so the handler receives the selected entry.
        /// </summary>
        public DelegateCommand<ModularViewModel> ModularSelectCommand { get; set; }

        private int? _phoneBackHomeMenuIndex;

    }
}

using AppTrans.Interactive.Enums.DeviceData;
using Prism.Commands;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Windows.Media;

namespace AppTrans.Module.Base.Models
{
    /// <summary>
    /// Displayed on the iPhone,include "Cotacts"/"Message"/"PhotoStream"/"Photos"/"Music" and so on.
    /// </summary>
    public class DataItemModel : BindableBase
    {
        /// <summary>
        /// Category of the model
        /// </summary>
        public MenuItemCategory DataItemCategory { get; set; }

        private bool isShowCloud;
        /// <summary>
        /// Is Show Cloud
        /// </summary>
        public bool IsShowCloud
        {
            get
            {
                return isShowCloud;
            }
            set
            {
                SetProperty(ref isShowCloud, value);
            }
        }

        private bool _isShowCheckBox;
        /// <summary>
        /// Is show checkbox
        /// </summary>
        public bool IsShowCheckBox
        {
            get
            {
                return _isShowCheckBox;
            }
            set
            {
                SetProperty(ref _isShowCheckBox, value);
            }
        }


        public ImageSource IcoSource { get; set; }


        /// <summary>
        /// The title,for example contacts.
        /// </summary>
        private string _title;
        /// <summary>
        /// The number of files. for example 987 photos.
        /// </summary>
        private string _count;
        private bool _isSelected;

        /// <summary>
        /// Get the datas of this model
        /// </summary>
        public List<object> Datas { get; set; }

        /// <summary>
        /// The title,for example contacts.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        /// <summary>
        /// The number of files. for example 987 photos.
        /// </summary>
        public string Count
        {
            get { return _count; }
            set { SetProperty(ref _count, value); }
        }

        /// <summary>
        /// Is selected
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        private bool isLoadingData;
        /// <summary>
        /// Is Loading Data
        /// </summary>
        public bool IsLoadingData
        {
            get
            {
                return isLoadingData;
            }
            set
            {
                SetProperty(ref isLoadingData, value);
            }
        }

        private bool isHasData;
        /// <summary>
        /// Is has Data
        /// </summary>
        public bool IsHasData
        {
            get
            {
                return isHasData;
            }
            set
            {
                SetProperty(ref isHasData, value);
            }
        }

        private bool isLoadCompleted;
        /// <summary>
        /// Is Load Completed
        /// </summary>
        public bool IsLoadCompleted
        {
            get
            {
                return isLoadCompleted;
            }
            set
            {
                SetProperty(ref isLoadCompleted, value);
            }
        }

        private bool isEnabled;
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                SetProperty(ref isEnabled, value);
            }
        }

        /// <summary>
        /// Click event
        /// </summary>
        private DelegateCommand<DataItemModel> _clickCommand;
        /// <summary>
        /// Click event
        /// </summary>
        public DelegateCommand<DataItemModel> ClickCommand
        {
            get { return _clickCommand; }
            set { SetProperty(ref _clickCommand, value); }
        }
    }
}

/*
 * View model for one data category tile in the selection list. It shows the category's icon, title
 * and count, loading and availability flags, an optional iCloud notice and a checkbox, and it
 * holds the items loaded for that category. Most flags raise change notifications for binding, but
 * DataItemCategory, IcoSource and Datas are plain properties that do not.
 */
using calriVio.Utilities.WPF.ResourcesContorler;
using PhoneTrans.Enums;
using DeviceData = PhoneTrans.Enums.DeviceData;
using Prism.Commands;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Windows.Media;

namespace PhoneTrans.Module.Base.Models
{
    public class DataItemModel : BindableBase
    {
        /// <summary>
        /// 数据类型
        /// </summary>
        public DeviceData.MenuItemCategory DataItemCategory { get; set; }

        /// <summary>
        /// icon资源
        /// </summary>
        public ImageSource IcoSource { get; set; }

        private bool isShowCloud = false;

        /// <summary>
        /// 是否显示iCloud提示
        /// </summary>
        public bool IsShowCloud
        {
            get { return isShowCloud; }
            set { SetProperty(ref isShowCloud, value); }
        }

        private bool _isShowCheckBox;

        /// <summary>
        /// 是否显示CheckBox
        /// </summary>
        public bool IsShowCheckBox
        {
            get { return _isShowCheckBox; }
            set { SetProperty(ref _isShowCheckBox, value); }
        }


        private string _title;

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        private string _count;

        /// <summary>
        /// 个数情况 00/00
        /// </summary>
        public string Count
        {
            get { return _count; }
            set { SetProperty(ref _count, value); }
        }

        private bool _isSelected;

        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        /// <summary>
        /// 该数据项的数据
        /// </summary>
        public List<object> Datas { get; set; }

        bool isLoadingData;

        /// <summary>
        /// 加载中...
        /// </summary>
        public bool IsLoadingData
        {
            get { return isLoadingData; }
            set { SetProperty(ref isLoadingData, value); }
        }

        bool isHasData;

        /// <summary>
        /// 有数据
        /// </summary>
        public bool IsHasData
        {
            get { return isHasData; }
            set { SetProperty(ref isHasData, value); }
        }

        bool isLoadCompleted;

        /// <summary>
        /// 加载完成
        /// </summary>
        public bool IsLoadCompleted
        {
            get { return isLoadCompleted; }
            set { SetProperty(ref isLoadCompleted, value); }
        }


        bool isEnabled;

        /// <summary>
        /// 是否可用状态(即有内容可操作的）
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { SetProperty(ref isEnabled, value); }
        }
        /// <summary>
        /// Computed on each read and never notified. Bookmark_iOS gets the bookmark sync tip, and
        /// every other category gets the contacts iCloud tooltip, so changing DataItemCategory
        /// after binding does not refresh it.
        /// </summary>
        public string CloudTip
        {
            get
            {
                if (DataItemCategory == DeviceData.MenuItemCategory.Bookmark_iOS)
                {
                    return  ResourceManager.GetResourceValue("CH_iCloudSyncAlert_BookMarkTip");
                }
                else
                {
                    return  ResourceManager.GetResourceValue("PS_iCloudOpende_ToolTip_Contact");
                }
            }
        }

        DelegateCommand<DataItemModel> _clickCommand;
        /// <summary>
        /// Typed to receive a DataItemModel, so one command instance can serve every tile and tell
        /// them apart by its argument.
        /// </summary>
        public DelegateCommand<DataItemModel> ClickCommand
        {
            get { return _clickCommand; }
            set { SetProperty(ref _clickCommand, value); }
        }


    }
}

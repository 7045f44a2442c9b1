/*
 * Bindable row model for one app in a list, built on Prism's BindableBase so most setters raise
 * change notifications through SetProperty. Brushes, icon and visibility start from defaults and
 * are overwritten by whoever fills the list. The three commands are assigned from outside and
 * receive the item itself as parameter, and changing IsSelect runs ClickCommand the same way. Two
 * readable size strings are built lazily from byte counts and cached. The icon bytes are
 * downloaded on first read from IcoUrl and then kept.
 */
using AppTrans.Interactive.Enums.Backup;
using calriVio.Internet.NetworkToolkit;
using calriVio.Business.AppToiPhone.Models;
using calriVio.Service.AppStore.Models;
using calriVio.Utilities.UnitConversion;
using calriVio.Utilities.WPF.ResourcesContorler;
using Prism.Commands;
using Prism.Mvvm;
using System.Windows;
using System.Windows.Media;

namespace AppTrans.Module.Base.Model
{
    public class AppItemModel : BindableBase
    {
        public bool _isSelect = false;
        public bool IsSelect
        {
            get
            {
                return _isSelect;
            }
            set
            {
                // SetProperty runs SelectChange only when the new value differs from the stored
                // one, so setting true twice fires ClickCommand once; writing the public field
                // directly skips both the notification and the command.
                SetProperty(ref _isSelect, value, SelectChange);
                
            }
        }

        private void SelectChange()
        {
            // Passes the item itself to the command; when no command is assigned the
            // null-conditional call does nothing, so the selection still changes.
            ClickCommand?.Execute(this);
        }

        public string IOSVersion { get; set; }
        public bool _isCheckAble = true;
        public bool IsCheckAble
        {
            get
            {
                return _isCheckAble;
            }
            set
            {
                SetProperty(ref _isCheckAble, value);
            }
        }

        private bool _isVertify;
        /// <summary>
        /// 是否已验证
        /// </summary>
        public bool IsVertify
        {
            get
            {
                return _isVertify;
            }
            set
            {
                SetProperty(ref _isVertify, value);
            }
        }

        /// <summary>
        /// 下载链接
        /// </summary>
        public string DownLoadUrl { get; set; }

        /// <summary>
        /// Bundle标识
        /// </summary>
        public string BundleID { get; set; }

        /// <summary>
        /// Field initializers run per instance, so every new item fetches the empty-state drawing
        /// from the resources and shows it until an icon is assigned.
        /// </summary>
        private ImageSource _IcoSource = ResourceManager.GetImageSourceValue("logo_emptystateDrawingImage");
        /// <summary>
        /// 图标
        /// </summary>
        public ImageSource IcoSource
        {
            get
            {
                return _IcoSource;
            }
            set
            {
                SetProperty(ref _IcoSource, value);
            }
        }

        /// <summary>
        /// Transparent by default, as is APKLoadColor, so neither draws anything until a caller
        /// sets a brush.
        /// </summary>
        private Brush _itemBackground = Brushes.Transparent;
        /// <summary>
        /// 列表背景色
        /// </summary>
        public Brush ItemBackground
        {
            get
            {
                return _itemBackground;
            }
            set
            {
                SetProperty(ref _itemBackground, value);
            }
        }

        private Brush _aPKLoadColor = Brushes.Transparent;
        /// <summary>
        /// 遮罩背景色
        /// </summary>
        public Brush APKLoadColor
        {
            get
            {
                return _aPKLoadColor;
            }
            set
            {
                SetProperty(ref _aPKLoadColor, value);
            }
        }

        /// <summary>
        /// Both foreground brushes are fetched from application resources once, when the item is
        /// constructed, and held from then on.
        /// </summary>
        private Brush _CharForeGround = ResourceManager.GetBrushValue("Brush_Foreground_Explian");
        /// <summary>
        /// 列表说明文字前景色
        /// </summary>
        public Brush CharForeGround
        {
            get
            {
                return _CharForeGround;
            }
            set
            {
                SetProperty(ref _CharForeGround, value);
            }
        }

        private Brush _VerifyForeGround = ResourceManager.GetBrushValue("Brush_Foreground_HightLight");
        /// <summary>
        /// 可下载 前景色
        /// </summary>
        public Brush VerifyForeGround
        {
            get
            {
                return _VerifyForeGround;
            }
            set
            {
                SetProperty(ref _VerifyForeGround, value);
            }
        }

        private string _appName;
        /// <summary>
        /// 应用名
        /// </summary>
        public string AppName
        {
            get
            {
                return _appName;
            }
            set
            {
                SetProperty(ref _appName, value);
            }
        }

        private string _appSize;
        /// <summary>
        /// APP文件大小
        /// </summary>
        public string AppSizeString
        {
            get
            {
                // Builds the text only when nothing is cached and the byte count is positive; with
                // AppSize 0 the getter returns null or whatever was last set.
                if (string.IsNullOrEmpty(_appSize) && AppSize > 0)
                {
                    UnitType maxUnit = UnitType.Byte;
                    // maxUnit starts at Byte and is passed by reference, so the unit printed after
                    // the number is whichever one UnitTool leaves in it.
                    _appSize = string.Format("{0} {1}", UnitTool.GetFileSizeString(AppSize, 0, ref maxUnit),maxUnit);
                }
                // The result stays in the backing field without a notification, so a later change
                // to AppSize is not shown until AppSizeString is set to null or empty.
                return _appSize;
            }
            set
            {
                SetProperty(ref _appSize, value);
            }
        }

        /// <summary>
        /// APP文件大小
        /// </summary>
        public long AppSize { get; set; }

        private string _version;
        /// <summary>
        /// 应用版本
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                SetProperty(ref _version, value);
            }
        }

        /// <summary>
        /// AppleID地址
        /// </summary>
        public string AppleID { get; set; }

        private string _commandText;
        /// <summary>
        /// 命令提示
        /// </summary>
        public string CommandText
        {
            get
            {
                return _commandText;
            }
            set
            {
                SetProperty(ref _commandText, value);
            }
        }

        public LoginInfo loginInfo;

        /// <summary>
        /// Nothing in this class assigns ClickCommand, VerifyCommand or ViewCommand; each stays
        /// null until set from outside and expects the item as its parameter.
        /// </summary>
        private DelegateCommand<AppItemModel> _clickCommand;
        /// <summary>
        /// 点击事件
        /// </summary>
        public DelegateCommand<AppItemModel> ClickCommand
        {
            get
            {
                return _clickCommand;
            }
            set
            {
                SetProperty(ref _clickCommand, value);
            }
        }

        private DelegateCommand<AppItemModel> _verifyCommand;
        /// <summary>
        /// 验证事件
        /// </summary>
        public DelegateCommand<AppItemModel> VerifyCommand
        {
            get
            {
                return _verifyCommand;
            }
            set
            {
                SetProperty(ref _verifyCommand, value);
            }
        }

        private DelegateCommand<AppItemModel> _viewCommand;
        /// <summary>
        /// 查看详情事件
        /// </summary>
        public DelegateCommand<AppItemModel> ViewCommand
        {
            get
            {
                return _viewCommand;
            }
            set
            {
                SetProperty(ref _viewCommand, value);
            }
        }

        /// <summary>
        /// 图标字节数据
        /// </summary>
        private byte[] _icoBytes;
        /// <summary>
        /// 图标字节数据
        /// </summary>
        public byte[] IcoBytes
        {
            get
            {
                // Downloads only when no bytes are cached and IcoUrl has text; the getter waits
                // for the request to return, so the first read can stall the caller.
                if (_icoBytes==null && IcoUrl != null && !string.IsNullOrEmpty(IcoUrl))
                {
                    HttpReqNetClientExtend httpReqNetClientExtend = new HttpReqNetClientExtend();
                    _icoBytes = httpReqNetClientExtend.RequestHttpByteData(IcoUrl, 3000, "GET", "");
                }
                // A null result leaves the cache empty, so each later read tries the request
                // again; once bytes arrive they are kept even if IcoUrl changes afterwards.
                return _icoBytes;
            }
            set
            {
                // Replaces the cache without notification; setting null makes the next read
                // download again.
                _icoBytes = value;
            }
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        private AppDataType _dataType;
        /// <summary>
        /// 数据类型
        /// </summary>
        public AppDataType DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                SetProperty(ref _dataType, value);
            }
        }

        /// <summary>
        /// 图标地址
        /// </summary>
        private string _icoUrl;
        /// <summary>
        /// 图标地址
        /// </summary>
        public string IcoUrl
        {
            get
            {
                return _icoUrl;
            }
            set
            {
                // Plain assignment without notification, and it does not clear IcoBytes already
                // fetched from the previous address.
                _icoUrl = value;
            }
        }

        private bool _isApk;
        /// <summary>
        /// 是否是apk
        /// </summary>
        public bool IsApk
        {
            get
            {
                return _isApk;
            }
            set
            {
                SetProperty(ref _isApk, value);
            }
        }

        private string _errorTips;
        /// <summary>
        /// 异常时提示
        /// </summary>
        public string ErrorTips
        {
            get
            {
                return _errorTips;
            }
            set
            {
                SetProperty(ref _errorTips, value);
            }
        }

        /// <summary>
        /// 文档大小
        /// </summary>
        public long documentsize { get; set; } 
        /// <summary>
        /// 文档大小
        /// </summary>
        private string _documentSize;
        /// <summary>
        /// 文档大小
        /// </summary>
        public string DocumentSize
        {
            get
            {
                // Same lazy, cached formatting as AppSizeString, driven by the documentsize byte
                // count; a zero or negative count leaves the text unset.
                if (string.IsNullOrEmpty(_documentSize) && documentsize > 0)
                {
                    UnitType maxUnit = UnitType.Byte;
                    _documentSize = string.Format("{0} {1}", UnitTool.GetFileSizeString(documentsize, 0, ref maxUnit), maxUnit);
                }
                return _documentSize;
            }
            set
            {
                SetProperty(ref _documentSize, value);
            }
        }

        /// <summary>
        /// 本地地址
        /// </summary>
        public string LocalPath { get; set; }

        public string StoreFront { get; set; }

        /// <summary>
        /// The verify button starts hidden; nothing in this class changes it, so callers decide
        /// when it shows.
        /// </summary>
        private Visibility _VertifyButtonVisibility = Visibility.Collapsed;
        /// <summary>
        /// 验证键可见性
        /// </summary>
        public Visibility VertifyButtonVisibility
        {
            get
            {
                return _VertifyButtonVisibility;
            }
            set
            {
                SetProperty(ref _VertifyButtonVisibility, value);
            }
        }

    }
}

namespace calriVio.Business.AppToiPhone.Models
{
    public class AppSharedItemModel
    {

        #region 定义事件

        /// <summary>
        /// Handlers receive the new enabled state of the button.
        /// </summary>
        public delegate void BtnStauesChangeHandle(bool isEnabled);

        /// <summary>
        /// 按钮状态发生改变
        /// </summary>
        public event BtnStauesChangeHandle BtnStauesChangeEvent;

        #endregion

        #region 私有属性
        /// <summary>
        /// App名称
        /// </summary>
        string _appName = "";
        /// <summary>
        /// App键值
        /// </summary>
        string _appKey = "";
        /// <summary>
        /// 公司名称
        /// </summary>
        string _copyright = "";
        /// <summary>
        /// App图片
        /// </summary>
        byte[] _iconByte;
        /// <summary>
        /// 应用文档大小
        /// </summary>
        long _appDocumentSize;
        /// <summary>
        /// 应用文档大小
        /// </summary>
        string _appDocumentSizeStr = "--";

        /// <summary>
        /// App名称
        /// </summary>
        public string AppName
        {
            get
            {
                return _appName;
            }
            set
            {
                _appName = value;
            }
        }

        /// <summary>
        /// Icon
        /// </summary>
        public byte[] IconByte
        {
            get
            {
                return _iconByte;
            }
            set
            {
                _iconByte = value;
            }
        }
        /// <summary>
        /// App 键值
        /// </summary>
        public string AppKey
        {
            get
            {
                return _appKey;
            }
            set
            {
                _appKey = value;
            }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string Copyright
        {
            get
            {
                return _copyright;
            }
            set
            {
                _copyright = value;
            }
        }


        /// <summary>
        /// 应用文档大小描述
        /// </summary>
        public string AppDocumentSizeStr
        {
            // Starts as "--" and is never derived from AppDocumentSize, so whoever sets the size
            // must also set this text.
            get
            {
                return _appDocumentSizeStr;
            }
            set
            {
                _appDocumentSizeStr = value;
            }
        }

        /// <summary>
        /// 应用文档大小
        /// </summary>
        public long AppDocumentSize
        {
            get
            {
                return _appDocumentSize;
            }
            set
            {
                _appDocumentSize = value;
            }
        }

        /// <summary>
        /// 单链中首次加载
        /// </summary>
        private bool _isItemFirstLoad = true;

        /// <summary>
        /// 单链中首次加载
        /// </summary>
        public bool IsFirstLoad
        {
            get
            {
                return _isItemFirstLoad;
            }
            set
            {
                _isItemFirstLoad = value;
            }
        }

        #endregion


        #region 构造

        /// <summary>
        /// A null item throws NullReferenceException on the first read. Values are copied only
        /// here, so the wrapper reflects the item as it was at this moment.
        /// </summary>
        public AppSharedItemModel(ApplicationItemModel item)
        {
            appitem = item;
            AppKey = item.AppKey;
            IconByte = item.IconByte;
            AppName = item.AppName;
            Copyright = item.Copyright;
        }

        #endregion

        #region 公共属性
        public string serialNo;

        #endregion

        #region 内部变量

        private ApplicationItemModel appitem;
        #endregion

    }
}

namespace AppTrans.Interactive.EventMessage.Models
{
    /// <summary>
    ///  重定向需要的信息
    /// </summary>
    public class RedirectInfo
    {
        /// <summary>
        /// 选中的模块的名称
        /// </summary>
        public string SelectModularName { get; set; }

        /// <summary>
        /// 首页菜单的索引 ,为null 代表不切换
        /// </summary>
        public int? HomeMenuIndex { get; set; }

        /// <summary>
        /// 菜单模块是否可用
        /// </summary>
        public bool IsMenuModuleEnable { get; set; }

        /// <summary>
        /// 源设备序列号
        /// </summary>
        public string SourceNumber { get; set; }

        /// <summary>
        /// 是否强制加密
        /// </summary>
        public bool RequestEncrypt { get; set; }

        /// <summary>
        /// 页面索引
        /// </summary>
        public int? PageIndex { get; set; }

        /// <summary>
        /// 页面名称
        /// </summary>
        public string PageRegionName { get; set; }
    }
}

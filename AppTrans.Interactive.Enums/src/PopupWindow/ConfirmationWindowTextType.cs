namespace AppTrans.Interactive.Enums.PopupWindow
{
    /// <summary>
    /// 确认窗口的文字类型
    /// </summary>    
    public class ConfirmationWindowTextType
    {
        /// <summary>
        /// 标题
        /// </summary>
        public static string Title = "Title";

        /// <summary>
        /// 描述
        /// </summary>
        public static string Descrption = "Descrption";

        /// <summary>
        /// 按钮类型
        /// </summary>
        public static string ButtonType = "ButtonType";

        /// <summary>
        /// Yes键的显示文字
        /// </summary>
        public static string YesButtonContent = "YesButtonContent";

        /// <summary>
        /// NO键的显示文字
        /// </summary>
        public static string NoButtonContent = "NoButtonContent";

        /// <summary>
        /// 小图标
        /// </summary>
        public static string IconContent = "Icon";

        /// <summary>
        /// 列表
        /// </summary>
        public static string DataList = "DataList";
    };
}

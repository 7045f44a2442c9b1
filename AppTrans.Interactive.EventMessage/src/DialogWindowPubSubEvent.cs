using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
    public class DialogWindowPubSubEvent : PubSubEvent<DialogWindowParameter>
    {
    }

    /// <summary>
    /// WindowGuid identifies which window a subscriber should act on.
    /// </summary>
    public class DialogWindowParameter
    {
        /// <summary>
        ///  窗口唯一IID
        /// </summary>
        public string WindowGuid { get; set; }
        /// <summary>
        /// 窗口操作
        /// </summary>
        public WindowOperation Operation { get; set; }
    }

    /// <summary>
    /// Closed disposes the window's resources after closing, while Close keeps them. Subscribers
    /// must not treat the two as the same.
    /// </summary>
    public enum WindowOperation
    {
        /// <summary>
        /// 关闭后销毁资源
        /// </summary>
        Closed,
        /// <summary>
        /// 只关闭不销毁资源
        /// </summary>
        Close,

        /// <summary>
        /// 隐藏
        /// </summary>
        Hide,
        /// <summary>
        /// 显示
        /// </summary>
        Show
    }
}

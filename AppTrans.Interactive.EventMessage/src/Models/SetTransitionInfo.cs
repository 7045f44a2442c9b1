namespace AppTrans.Interactive.EventMessage.Models
{
    /// <summary>
    /// Transition is a free-form string, so sender and receiver must agree on its values.
    /// </summary>
    public class SetTransitionInfo
    {
        /// <summary>
        /// 是否操作了 翻页
        /// </summary>
        public bool IsHanlded { get; set; }

        /// <summary> 翻页方向 </summary>
        public string Transition { get; set; }
    }
}

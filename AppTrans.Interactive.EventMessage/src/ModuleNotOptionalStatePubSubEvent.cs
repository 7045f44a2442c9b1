using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
    /// <summary>
    /// 模块管理器:模块的选中状态(是否可操作:比如:传输中不可操作)
    /// </summary>
    public class ModuleNotOptionalStatePubSubEvent : PubSubEvent<bool>
    {
    }
}

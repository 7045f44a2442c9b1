using AppTrans.Interactive.EventMessage.Models;
using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
    /// <summary>
    /// 功能模块切换事件
    /// </summary>
    public class ModularSelectChangePubSubEvent : PubSubEvent<RedirectInfo>
    {
    }
}

using Prism.Events;
using System;

namespace AppTrans.Interactive.EventMessage
{
    /// <summary>
    /// 检查是否注册
    /// </summary>
    public class CheckRegistedPubSubEvent : PubSubEvent<Action<Func<bool>>>
    {

    }
}

using AppTrans.Interactive.EventMessage.Models;
using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
    /// <summary>
    /// 把界面转换的方向信息传给RegionService
    /// </summary>
    public class RegionSwitchEvent : PubSubEvent<SetTransitionInfo>
    {
    }
}

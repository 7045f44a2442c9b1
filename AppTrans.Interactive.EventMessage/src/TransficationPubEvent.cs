using AppTrans.Interactive.EventMessage.Models;
using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
    /// <summary>
    /// 传输过程UI刷新
    /// </summary>
    public class TransficationPubEvent : PubSubEvent<TransficationProgressInfo>
    {
    }
}

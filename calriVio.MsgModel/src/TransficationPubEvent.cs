/*
 * Prism event that publishes TransficationProgressInfo snapshots to all subscribers.
 */
using calriVio.MsgModel.Models;
using Prism.Events;

namespace calriVio.MsgModel
{
    public class TransficationPubEvent : PubSubEvent<TransficationProgressInfo>
    {
    }
}

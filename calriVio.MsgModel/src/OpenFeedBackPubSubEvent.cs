/*
 * Prism event without a payload, so subscribers learn only that it was published.
 */
using Prism.Events;

namespace calriVio.MsgModel
{
    public class OpenFeedBackPubSubEvent : PubSubEvent
    {
    }
}

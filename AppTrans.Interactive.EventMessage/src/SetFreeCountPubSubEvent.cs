/*
 * Prism event that delivers a plain int payload to every subscriber.
 */
using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
    public class SetFreeCountPubSubEvent : PubSubEvent<int>
    {
    }
}

/*
 * Prism event that carries a single bool flag to all subscribers.
 */
using Prism.Events;

namespace calriVio.MsgModel
{
    public class ModuleNotOptionalStatePubSubEvent : PubSubEvent<bool>
    {
    }
}

/*
 * Prism event whose payload is a callback: a subscriber invokes it, handing over its own
 * string-to-bool check.
 */
using Prism.Events;
using System;

namespace calriVio.MsgModel
{
    public class CheckHasAvailableCountPubSubEvent : PubSubEvent<Action<Func<string, bool>>>
    {
    }
}

/*
 * Prism event whose payload is a callback: a subscriber invokes it, handing over its own
 * parameterless bool check.
 */
using Prism.Events;
using System;

namespace calriVio.MsgModel
{
    public class CheckRegistedPubSubEvent : PubSubEvent<Action<Func<bool>>>
    {
    }
}

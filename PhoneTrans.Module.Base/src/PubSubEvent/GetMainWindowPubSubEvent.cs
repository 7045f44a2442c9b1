/*
 * Prism event whose payload is a callback to be handed an object.
 */
using Prism.Events;
using System;

namespace PhoneTrans.Module.Base.PubSubEvent
{
    public class GetMainWindowPubSubEvent : PubSubEvent<Action<object>>
    {
    }
}

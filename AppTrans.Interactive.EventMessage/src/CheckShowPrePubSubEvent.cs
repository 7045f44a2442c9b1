/*
 * Prism event carrying an Action<bool> callback, letting subscribers reply with a flag.
 */
using Prism.Events;
using System;

namespace AppTrans.Interactive.EventMessage
{
    public class CheckShowPrePubSubEvent : PubSubEvent<Action<bool>>
    {
    }
}

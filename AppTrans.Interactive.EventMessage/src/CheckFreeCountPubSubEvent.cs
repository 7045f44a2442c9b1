/*
 * Prism event carrying an Action<int> callback, letting subscribers reply with an integer.
 */
using Prism.Events;
using System;

namespace AppTrans.Interactive.EventMessage
{
    public class CheckFreeCountPubSubEvent : PubSubEvent<Action<int>>
    {
    }
}

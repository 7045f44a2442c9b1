/*
 * Prism event carrying a callback that subscribers invoke with an object.
 */
using System;
using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
    public class GetMainWindowPubSubEvent : PubSubEvent<Action<object>>
    {
    }
}

/*
 * Prism event whose payload is a callback that receives a string-to-bool check.
 */
using Prism.Events;
using System;

namespace AppTrans.Interactive.EventMessage
{
    public class CheckHasAvailableCountPubSubEvent : PubSubEvent<Action<Func<string, bool>>> { }
}

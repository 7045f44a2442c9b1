/*
 * Prism event whose payload lets a subscriber supply a per-serial callback that answers whether
 * going back is allowed.
 */
using Prism.Events;
using System;

namespace PhoneTrans.Module.Base.PubSubEvent
{
    public class DisDeviceMsgPubSubEvent:PubSubEvent<DisDeviceMsg>
    {
    }

    public class DisDeviceMsg
    {
        public Func<string,bool> CanBackFunc { get; set; }
    }
}

/*
 * Prism event that carries a dialog guid and a window operation. DialogWindowTool publishes Hide
 * and Show with it and reacts to Close.
 */
using PhoneTrans.Enums.PopupWindow;
using Prism.Events;

namespace PhoneTrans.Module.Base.PubSubEvent
{
    public class DialogWindowPubSubEvent : PubSubEvent<DialogWindowParameter>
    {
    }


    public class DialogWindowParameter
    {
        public string WindowGuid { get; set; }
        public WindowOperation Operation { get; set; }
    }


}

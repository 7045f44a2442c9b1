/*
 * Names four window actions, numbered from zero in the order declared.
 */
using Prism.Events;

namespace PhoneTrans.Module.Base.PubSubEvent
{
    public enum WindowOperation
    {
        Closed,
        
        Close,

        Hide,

        Show,
    }
}

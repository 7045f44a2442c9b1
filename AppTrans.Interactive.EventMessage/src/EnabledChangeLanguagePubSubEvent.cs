/*
 * Prism event that publishes a single bool flag for enabling language changes.
 */
using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
    public class EnabledChangeLanguagePubSubEvent : PubSubEvent<bool>
    {
    }
}

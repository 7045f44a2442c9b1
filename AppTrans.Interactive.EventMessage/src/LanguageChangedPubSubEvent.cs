/*
 * Prism event with no payload, published to signal a language change.
 */
using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
    public class LanguageChangedPubSubEvent : PubSubEvent { }
}

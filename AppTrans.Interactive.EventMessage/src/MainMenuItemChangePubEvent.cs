/*
 * Prism event that publishes a string payload for main menu item changes.
 */
using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
    public class MainMenuItemChangePubEvent:PubSubEvent<string>
    {
    }
}

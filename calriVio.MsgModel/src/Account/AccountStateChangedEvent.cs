/*
 * Prism event that publishes AccountChangedModel payloads to all subscribers.
 */
using calriVio.MsgModel.Models;
using Prism.Events;

namespace calriVio.MsgModel.Account
{
    public class AccountStateChangedEvent : PubSubEvent<AccountChangedModel>
    {
    }
}

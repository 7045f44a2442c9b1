/*
 * Prism event whose payload is a RedirectInfo describing which module and page to select.
 */
using calriVio.MsgModel.Models;
using Prism.Events;

namespace calriVio.MsgModel
{
    public class ModularSelectChangePubSubEvent : PubSubEvent<RedirectInfo>
    {
    }
}

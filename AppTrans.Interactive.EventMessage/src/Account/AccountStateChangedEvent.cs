using AppTrans.Interactive.EventMessage.Models;
using Prism.Events;

namespace AppTrans.Interactive.EventMessage.Account
{
    /// <summary>
    /// 账户状态改变了
    /// </summary>
    public class AccountStateChangedEvent : PubSubEvent<AccountChangedModel>
    { }
}

using calriVio.Business.AppToiPhone.Models;
using Prism.Events;

namespace PhoneTrans.Module.Base.PubSubEvent
{
    /// <summary>
    /// 2fa 登录成功通知
    /// </summary>
    public class LoginSubEvent : PubSubEvent<LoginInfo>
    {
    }
}

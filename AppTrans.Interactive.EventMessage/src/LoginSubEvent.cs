using calriVio.Business.AppToiPhone.Models;
using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
	/// <summary>
	/// The payload is the store account's LoginInfo model.
	/// </summary>
	public class LoginSubEvent : PubSubEvent<LoginInfo>
	{ }
}

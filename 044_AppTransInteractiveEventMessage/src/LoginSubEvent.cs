using calriVio.Service.AppStore.Models;
using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
	/// <summary>
	/// The payload is the LoginInfo model from the AppStore models namespace.
	/// </summary>
	public class LoginSubEvent : PubSubEvent<LoginInfo>
	{ }
}

/*
 * Payload for AccountStateChangedEvent: an account status paired with an email address.
 */
using AppTrans.Interactive.EventMessage.Enums;

namespace AppTrans.Interactive.EventMessage.Models
{
    public class AccountChangedModel
    {
        public AccountStatusEnum AccountStatus { get; set; }

        public string Email { get; set; }
    }
}

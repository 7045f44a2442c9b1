/*
 * Pairs an account status value with an email address, forming the payload for account state
 * announcements.
 */
using calriVio.MsgModel.Enums;

namespace calriVio.MsgModel.Models
{
    public class AccountChangedModel
    {
        public AccountStatusEnum AccountStatus { get; set; }
        public string Email { get; set; }
    }
}

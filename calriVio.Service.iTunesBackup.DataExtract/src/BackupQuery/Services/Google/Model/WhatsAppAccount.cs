namespace calriVio.Service.BackupQuery.Services.Google.Model
{
    /// <summary>
    /// The Google account that holds WhatsApp backups, and the WhatsApp phone number of one backup.
    /// </summary>
    public class WhatsAppAccount
    {
        public string Email { get; set; }

        public string Password { get; set; }

        public string PhoneNumber { get; set; }
    }
}

using System.Collections.Generic;

namespace calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity
{
    /// <summary>
    /// A contact record from the contact-list reply.
    /// </summary>
    public class WhatsAppContactData
    {
        public int _id;
        public List<string> contactList;
    }
}

/*
 * JSON rows for contact lists and the older media listing, each identified by its _id.
 */
using System.Collections.Generic;

namespace calriVio.AndroidCore.Android.Communicate.WhatsApp.entity
{
    public class WhatsAppContactData
    {
        public long _id;
        public List<string> contactList;
    }

    public class OldWhatsAppMediaData
    {
        public int _id;

        public string thumb_image;

        public string hexMediaKey;

        public string path;
    }
}

/*
 * Voicemail file record with sender, date, duration, expiry and trash time; with no constructor,
 * its FileType stays at the enum's zero value.
 */
using System;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalVoiceMail : UniversalFileBase
    {
        public string Sender { get; set; }

        public long Date { get; set; }

        public long Duration { get; set; }

        public long Expiration { get; set; }
        public long TrashedDate { get; set; }
    }
}

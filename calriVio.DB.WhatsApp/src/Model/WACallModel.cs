using System.Linq;


namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// whatsapp call details
    /// </summary>
    public class WACallModel
    {
        /// <summary>
        /// ZWAAGGREGATECALLEVENT->Z_PK <- ZWACDCALLEVENTPARTICIPANT-->ZJIDSTRING
        /// </summary>
        public string JidString { get; internal set; }

        public string JidContact
        {
            get
            {
                var jidContact = "";
                if (JidString.Contains("@"))
                {
                    jidContact = JidString.Split('@').First();
                }
                else
                {
                    jidContact = JidString;
                }

                return jidContact;
            }
        }

        /// <summary>
        /// ZWACDCALLEVENT
        /// </summary>
        public float Duration { get; internal set; }

        /// <summary>
        /// ZWACDCALLEVENT
        /// </summary>
        public double CallDate { get; internal set; }

        /// <summary>
        /// ZWAAGGREGATECALLEVENT
        /// </summary>
        public bool IsMissed { get; internal set; }

        /// <summary>
        /// ZWAAGGREGATECALLEVENT
        /// </summary>
        public bool IsIncoming { get; internal set; }

        /// <summary>
        /// ZWAAGGREGATECALLEVENT
        /// </summary>
        public bool IsVideo { get; internal set; }


        /// <summary>
        /// diplay name
        /// </summary>
        public string FullName { get; internal set; }

        /// <summary>
        /// ZWAADDRESSBOOKCONTACT
        /// </summary>
        public string PhoneNumber { get; internal set; }

        //--Ui used----

        /// <summary>
        /// Head picture Path
        /// </summary>
        public string HeadPath { get; set; }

    }
}

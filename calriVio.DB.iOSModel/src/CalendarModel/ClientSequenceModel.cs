using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ZCLIENTSEQUENCE
    /// </summary>
    public class ClientSequenceModel
    {
        /// <summary>
        /// ZCLIENTSEQUENCE.ZCLIENTIDENTIFIER
        /// </summary>
        public String client_identifier { get; set; }
        /// <summary>
        /// ZCLIENTSEQUENCE.ZSEQUENCENUMBER
        /// </summary>
        public Int64? sequence_number { get; set; }
    }
}

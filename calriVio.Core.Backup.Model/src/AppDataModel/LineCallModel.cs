namespace calriVio.Core.Backup.Model.AppDataModel
{
    /// <summary>
    /// One call of a LINE account's call list.
    /// </summary>
    public class LineCallModel
    {
        public string ContactID { get; set; }

        public string PhoneNumber { get; set; }

        /// <summary>
        /// Seconds since 2001 (Core Foundation time).
        /// </summary>
        public double CallDate { get; set; }

        public float Duration { get; set; }

        public string FullName { get; set; }
    }
}

/*
 * Holds a ROWID plus text columns for the id, its country and service, its uncanonicalized form
 * and a person-centric id.
 */
namespace calriVio.DB.iOSModel.MessageModel
{
    /// <summary>
    /// table：handle
    /// </summary>
    public class HandleModel
    {
        public long ROWID { get; set; }
        public string id { get; set; }
        public string country { get; set; }
        public string service { get; set; }
        public string uncanonicalized_id { get; set; }
        public string person_centric_id { get; set; }
    }
}

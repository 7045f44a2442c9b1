/*
 * Holds one contact handle: its id string in stored and uncanonicalized forms, plus country,
 * service and person-centric id strings.
 */
namespace calriVio.DBv15.Entity.MessageEntity
{
    public class handle
   {
        public handle()
        {

        }

		public int ROWID { get; set; }
		public string id { get; set; }
		public string country { get; set; }
		public string service { get; set; }
		public string uncanonicalized_id { get; set; }
		public string person_centric_id { get; set; }
	}
}

/*
 * Holds one key-value row with a string key and a raw byte value.
 */
namespace calriVio.DBv15.Entity.MessageEntity
{
    public class kvtable
   {
          public kvtable()
        {

        }
		public int ROWID { get; set; }
		public string key { get; set; }
		public byte[] value { get; set; }
	}
}

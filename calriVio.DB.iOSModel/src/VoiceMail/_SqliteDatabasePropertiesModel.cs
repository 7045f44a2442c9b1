/*
 * Holds one key and value pair, both strings, with no key or id field of its own.
 */
namespace calriVio.DB.iOSModel.VoiceMail
{
    public class _SqliteDatabasePropertiesModel
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}

/*
 * Holds one row whose two fields are both non-nullable and default to 0 until set.
 */
namespace calriVio.DB.iOSModel.SafariHistoryModel
{
    public class history_client_versionsModel
    {
        public long client_version { get; set; }
        public double last_seen { get; set; }
    }
}

/*
 * Row type for history_client_versions: a non-nullable version number and a last_seen double.
 */
namespace calriVio.DBv12.Entity.SafariHistoryEntity
{
    public class history_client_versions
    {
        public long client_version { get; set; }
        public double last_seen { get; set; }
    }
}

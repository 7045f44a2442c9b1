/*
 * Same shape as the VoiceMailEntity sqlite_sequence type; only the namespace keeps the two classes
 * apart.
 */
namespace calriVio.DBv12.Entity.SafariHistoryEntity
{
    public class sqlite_sequence
    {
        public object name { get; set; }
        public object seq { get; set; }
    }
}

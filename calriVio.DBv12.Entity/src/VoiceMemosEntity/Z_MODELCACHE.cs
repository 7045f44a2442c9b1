/*
 * Row type for Z_MODELCACHE, whose only column is kept as unparsed bytes.
 */
namespace calriVio.DBv12.Entity.VoiceMemosEntity
{
    public class Z_MODELCACHE
    {
        public byte[] Z_CONTENT { get; set; }
    }
}

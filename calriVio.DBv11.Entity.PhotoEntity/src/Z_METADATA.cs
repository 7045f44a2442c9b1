/*
 * Maps a Z_METADATA row made of a required version number, a UUID string and Z_PLIST kept as raw
 * bytes.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_METADATA")]
public class Z_METADATA
{
    public long Z_VERSION { get; set; }
    public string Z_UUID { get; set; }
    public byte[]? Z_PLIST { get; set; }
}

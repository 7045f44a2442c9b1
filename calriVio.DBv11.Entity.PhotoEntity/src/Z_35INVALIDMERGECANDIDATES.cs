/*
 * Maps a row pairing z_35INVALIDMERGECANDIDATES with REFLEXIVE, two required numbers with no
 * declared key.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_35INVALIDMERGECANDIDATES")]
public class Z_35INVALIDMERGECANDIDATES
{
    public long z_35INVALIDMERGECANDIDATES { get; set; }
    public long REFLEXIVE { get; set; }
}

/*
 * Maps a row pairing z_35MERGECANDIDATES with REFLEXIVE, neither of which is marked as key.
 */
using SqlSugar;
namespace calriVio.DBv11.Entity.PhotoEntity;
[SugarTable("Z_35MERGECANDIDATES")]
public class Z_35MERGECANDIDATES
{
    public long z_35MERGECANDIDATES { get; set; }
    public long REFLEXIVE { get; set; }
}

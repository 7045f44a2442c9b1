/*
 * Both keys are required. The first property starts with a lowercase letter because a C# member
 * cannot share its class's name.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_42INVALIDMERGECANDIDATES
    {
        public long z_42INVALIDMERGECANDIDATES { get; set; }
        public long REFLEXIVE { get; set; }
    }
}

/*
 * Join row of two non-nullable ints, which read 0 until assigned.
 */
namespace calriVio.DBv15.Entity.CallHistoryEntity {
    public class Z_2REMOTEPARTICIPANTHANDLES
    {
        public int Z_2REMOTEPARTICIPANTCALLS { get;set;}
        public int Z_3REMOTEPARTICIPANTHANDLES { get;set;}
    }
}

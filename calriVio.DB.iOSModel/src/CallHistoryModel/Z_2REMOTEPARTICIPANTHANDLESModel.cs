/*
 * Pairs two plain-long numbers, Z_2REMOTEPARTICIPANTCALLS and Z_3REMOTEPARTICIPANTHANDLES; neither
 * can be null, and both are 0 until set.
 */
namespace calriVio.DB.iOSModel.CallHistoryModel
{
    public class Z_2REMOTEPARTICIPANTHANDLESModel
    {
        public long Z_2REMOTEPARTICIPANTCALLS
        {
            get;
            set;
        }
        public long Z_3REMOTEPARTICIPANTHANDLES
        {
            get;
            set;
        }
    }
}

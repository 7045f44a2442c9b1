namespace calriVio.Core.Backup.Model
{
    /// <summary>
    /// The kind of a call-history entry (CallHistoryModel.CallingType). The call-history reader
    /// takes LESS_THEN_1_MIN for a call of no duration (a missed incoming or a cancelled outgoing
    /// call) and MORE_THEN_1_MIN for one that lasted. The transfer casts the number to
    /// UniversalCallHistoryType and back, so each value is the number of that kind there.
    /// </summary>
    public enum CallingFlags
    {
        CALLHISTORY_INCOMING_ANSWERED_LESS_THEN_1_MIN = 10,
        CALLHISTORY_INCOMING_ANSWERED_MORE_THEN_1_MIN = 11,
        CALLHISTORY_OUTGOING_ANSWERED_MORE_THEN_1_MIN = 12,
        CALLHISTORY_OUTGOING_ANSWERED_LESS_THEN_1_MIN = 13,
        FACETIME_INCOMMING_ANSWERED_LESS_THEN_1_MIN = 20,
        FACETIME_INCOMING_ANSWERED_MORE_THEN_1_MIN = 21,
        FACETIME_OUTGOING_ANSWERED_MORE_THEN_1_MIN = 22,
        FACETIME_OUTGOING_ANSWERED_LESS_THEN_1_MIN = 23
    }
}

/*
 * Call kinds grouped by number: 0 is unknown, 10 to 14 are phone calls and 20 to 23 are FaceTime
 * calls. HistoryModel maps only Unknown and 10 to 12 to call-type strings, so the other members
 * have no string form.
 */
namespace Shared.BasicData.Enums
{
    public enum UniversalCallHistoryType
    {
        Unknown = 0,
        MissedCall = 10,
        IncommingCall = 11,
        OutgoingCall = 12,
        CanceledCall = 13,
        RejectCall=14,
        
        MissedFaceTime = 20,
        IncomingFaceTime = 21,
        OutgoingFaceTime = 22,
        CanceledFaceTime = 23
    }
}

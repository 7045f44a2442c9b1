using System;

namespace calriVio.DB.Viber.Model
{
    /// <summary>
    /// The kind of a Viber call (ViberCallModel.CallingType, from the ZCALLTYPE text of its ZRECENT
    /// row): outgoing, incoming or missed, each as a voice or a video ("Viper") call.
    /// </summary>
    [Flags]
    public enum ViberCallingFlags
    {
        Uninit = 0,
        Unknown = 1,
        OutgoingVoice = 2,
        OutgoingViper = 4,
        IncomingVoice = 8,
        IncomingViper = 16,
        MissedCallsVoice = 32,
        MissedCallsViper = 64
    }
}

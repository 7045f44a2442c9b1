/*
 * A parameterless voicemail query that IBackupVoiceMail extends; IVoiceMail does not derive from
 * it.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region VoiceMail
    public interface IVoiceMailBase
    {
        List<VoiceMail> QueryVoicemail();
    }
    #endregion
}

/*
 * Voicemail contract for backups, pairing the parameterless QueryVoicemail of IVoiceMailBase with
 * a settable database path.
 */
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region IBackupVoiceMail
    public interface IBackupVoiceMail : IVoiceMailBase
    {
        /// <summary>
        /// Backup Database Path
        /// </summary>
        string databasePath { get; set; }
    }
    #endregion
}

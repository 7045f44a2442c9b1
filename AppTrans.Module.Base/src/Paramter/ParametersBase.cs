/*
 * Plain carrier of transfer settings with no logic: source and target each have a type and a
 * number, the source side carries backup encryption and password-reset data, and the outcome is
 * recorded in success, skip and reason fields.
 */
using AppTrans.Interactive.Enums.Transfer;
using System.Collections.Generic;

namespace AppTrans.Module.Base.Paramter
{
    public class ParametersBase
    {
        public TransferDataType SourceType { get; set; }
        public string SourceNumber { get; set; }

        public bool IsSourceEncrypted { get; set; }
        public bool IsNeedResetSourceBackupPassword { get; set; }
        public string SourceOldBackupPassword { get; set; }
        public string SourceNewBackupPassword { get; set; }

        public TransferDataType TargetType { get; set; }
        public string TargetNumber { get; set; }
        public string TargetBackupPassword { get; set; }
        public bool IsTransferSuccess { get; set; }
        public bool IsTransferSkiped { get; set; }
        public string Reason { get; set; }
      
        public Dictionary<string, string> GoogleTraceDic { get; set; }
    }
}

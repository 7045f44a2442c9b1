/*
 * The stages of a restore to an iPhone, in the order RestoreiOSData and RestoreiOSFromBackup report
 * them through RestoreStep.
 */
namespace PhoneTrans.RestoreiOS.Enum
{
    public enum RestoreStepEnum
    {
        AnalysisData,
        RestoreInfoData,
        RestoreInfoDataName,
        BackupTargetDevice,
        BackupTargetDeviceMedia,
        InsertDataBase,
        RestoreBackup,
        RestartDevice,
        WaitToSync,
        WaitAnalysisCompleted,
        SyncDeviceMedia,
        SyncStep,
        SyncStepTip,
        SyncStepFileTip,
        SyncFileName,
        PrepareFileName,
        ConvertFile
    }
}

namespace calriVio.Utilities.Config
{
    /// <summary>
    /// The sections of the settings file.
    /// </summary>
    public enum CRootKey
    {
        AccountInfo,
        Beta,
        COMMON_DATA,
        Config,
        ConfigRootNodeName,
        General,
        Language,
        LangeuageSettingTV,
        LocalSetting,
        SeletedLanguageConfigFile,
        Settings,
        System,
        TempDocPath,
        Theme_AncillarySetting,
        WhatsApp_GoogleBackupAccount,
        config,
    }
}

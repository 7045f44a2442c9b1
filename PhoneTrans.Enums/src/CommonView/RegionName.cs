/*
 * Names the screen regions that views are placed into, grouped by flow: phone to phone, phone
 * backup, app to iPhone and restore to phone. Each flow has a main region and its content, a home
 * view, a step shell and its content, and one region per step such as connect device, select data,
 * transfer and complete. Region names act as keys, so every value must stay unique across the
 * class.
 */
namespace PhoneTrans.Enums.CommonView
{
    public sealed class RegionName
    {
        /// <summary>
        /// Being const, these values are compiled into every caller, so changing one needs those
        /// callers rebuilt.
        /// </summary>
        public const string MainRegion = "MainRegion";

        public const string PhoneToPhone_Main = "PhoneToPhone_Main";

        public const string PhoneToPhone_Main_Content = "PhoneToPhone_Main_Content";

        public const string PhoneToPhone_Home = "PhoneToPhone_Home";

        public const string PhoneToPhone_StepShell = "PhoneToPhone_StepShell";

        public const string PhoneToPhone_StepShell_Content = "PhoneToPhone_StepShell_Content";

        public const string PhoneToPhone_Transfer = "PhoneToPhone_Transfer";

        public const string PhoneToPhone_ConnectDevice = "PhoneToPhone_ConnectDevice";

        public const string PhoneToPhone_SelectDataView = "PhoneToPhone_SelectDataView";


        public const string PhoneBackup_Main = "PhoneBackup_Main";

        public const string PhoneBackup_Main_Content = "PhoneBackup_Main_Content";

        public const string PhoneBackup_Home = "PhoneBackup_Home";

        public const string PhoneBackup_StepShell = "PhoneBackup_StepShell";

        public const string PhoneBackup_StepShell_Content = "PhoneBackup_StepShell_Content";

        public const string PhoneBackup_ConnectDevice = "PhoneBackup_ConnectDevice";

        public const string PhoneBackup_SelectData = "PhoneBackup_SelectData";

        public const string PhoneBackup_Transfer = "PhoneBackup_Transfer";

        public const string PhoneBackup_Complete = "PhoneBackup_Complete";


        public const string AppToiPhone_Main = "AppToiPhone_Main";

        public const string AppToiPhone_Main_Content = "AppToiPhone_Main_Content";

        /// <summary>
        /// The value is "AppiToPhone_Home", which differs from the field name.
        /// </summary>
        public const string AppToiPhone_Home = "AppiToPhone_Home";

        public const string AppToiPhone_StepShell = "AppToiPhone_StepShell";

        public const string AppToiPhone_SelectDataView = "AppToiPhone_SelectDataView";

        public const string AppToiPhone_SystemAppSelectDataView = "AppToiPhone_SystemAppSelectDataView";

        public const string AppToiPhone_Transfer = "AppToiPhone_Transfer";

        public const string AppToiPhone_StepShell_Content = "AppToiPhone_StepShell_Content";

        public const string AppToiPhone_ConnectDevice = "AppToiPhone_ConnectDevice";

        public const string AppToiPhone_WhatsAppBackStep = "AppToiPhone_WhatsAppBackStep";

        public const string AppToiPhone_Complete = "AppToiPhone_Complete";


        public const string RestoreToPhone_Main = "RestoreToPhone_Main";

        public const string RestoreToPhone_Main_Content = "RestoreToPhone_Main_Content";

        /// <summary>
        /// The value carries an extra "_RN" suffix.
        /// </summary>
        public const string RestoreToPhone_Home = "RestoreToPhone_Home_RN";

        /// <summary>
        /// The value is "RestoreToPhone_Step_Shell", with an extra underscore.
        /// </summary>
        public const string RestoreToPhone_StepShell = "RestoreToPhone_Step_Shell";

        public const string RestoreToPhone_StepShell_Content = "RestoreToPhone_StepShell_Content";

        /// <summary>
        /// The restore step regions use the shorter RestoreTo_ prefix in both name and value.
        /// </summary>
        public const string RestoreTo_ConnectDevice = "RestoreTo_ConnectDevice";

        public const string RestoreTo_SelectData = "RestoreTo_SelectData";

        public const string RestoreTo_Transfer = "RestoreTo_Transfer";

        public const string RestoreTo_Complete = "RestoreTo_Complete";

        /// <summary>
        /// Static rather than const, so it cannot be used where a compile-time constant is needed,
        /// such as a switch case or an attribute argument.
        /// </summary>
        public static string PhoneToPhone_Complete = "PhoneToPhone_Complete";

        /// <summary>
        /// These two carry no flow prefix, unlike the region names above.
        /// </summary>
        public const string HomeMenuIndex = "HomeMenuIndex";

        public const string PageIndex = "PageIndex";
    }
}

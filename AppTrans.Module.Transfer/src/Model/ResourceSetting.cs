namespace AppTrans.Module.Transfer.Model
{
    /// <summary>
    /// Keys of the texts that the transfer pages look up in the language dictionary.
    /// </summary>
    public static class ResourceSetting
    {
        public const string AT_Connect_Title = "AT_Connect_Title";
        public const string ATP_Connect_Title = "ATP_Connect_Title";
        public const string ATP_Otherapp_Top_Tip = "ATP_Otherapp_Top_Tip";
        public const string ATP_Otherapp_Top_Tip_IOSToIOS = "ATP_Otherapp_Top_Tip_IOSToIOS";
        public const string Connect_Source_Title = "Connect_Source_Title";
        public const string Connect_Target_Title = "Connect_Target_Title";
        public const string whatsapp_notInstall_alert = "whatsapp_notInstall_alert";
    }
}

namespace calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity
{
    /// <summary>
    /// The status reply shared by the install, backup, restore and login checks; "code" carries the
    /// result.
    /// </summary>
    public class CheckInstallResultData
    {
        public int code;
        public string custom;
    }

}

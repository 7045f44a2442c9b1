/*
 * Reply shapes for status checks: a numeric code with text, or one availability flag.
 */
namespace calriVio.AndroidCore.Android.Communicate.WhatsApp.entity
{
    public class CheckInstallResultData
    {
        public int code;

        public string custom;
    }
    class CheckOpenStoragePermissionData
    {
        public bool available;
    }
}

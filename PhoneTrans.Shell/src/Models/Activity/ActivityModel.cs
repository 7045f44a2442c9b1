/*
 * A plain data holder whose fields are all strings except used_device, a string array, with no
 * validation.
 */
namespace PhoneTrans.Shell.Models.Activity
{
    public class ActivityModel
    {
        public string max_bind;
        public string already_bind;
        public string max_device;
        public string already_used;
        public string expiration_at;
        public string[] used_device;
    }
}

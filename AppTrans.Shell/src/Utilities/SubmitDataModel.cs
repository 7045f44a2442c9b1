/*
 * Carries six public string fields of computer and device details. license_code starts as "-".
 */
namespace AppTrans.Shell.Utilities
{
    public class SubmitDataModel
    {
        public string computer_id;
        public string computer_os;
        public string device_id;
        public string device_model;
        public string device_os;
        public string license_code = "-";
    }
}

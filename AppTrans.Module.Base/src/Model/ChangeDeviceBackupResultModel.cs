/*
 * Carries an old and a new backup password as a pair, set together through the constructor.
 */
namespace AppTrans.Module.Base.Model
{
    public class ChangeDeviceBackupResultModel
    {
        public string OldPassword { get; set; }

        public string NewPassword { get; set; }

        public ChangeDeviceBackupResultModel(string oldP, string newP)
        {
            OldPassword = oldP;
            NewPassword = newP;
        }
    }
}

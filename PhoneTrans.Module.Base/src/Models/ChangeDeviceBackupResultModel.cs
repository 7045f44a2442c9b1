/*
 * Carries an old and a new backup password as a pair, both set through the constructor.
 */
namespace PhoneTrans.Module.Base.Models
{
    /// <summary>
    /// 传递备份密码变化的值
    /// </summary>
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

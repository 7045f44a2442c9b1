using System.Collections.Generic;
using calriVio.Service.BackupExecutor.Password;
using Xunit;

namespace Tests.AppleDevice
{
    public partial class AppleDeviceTests
    {
        /// <summary>
        /// The device's backup password check (AppTrans.Module.Base's DeviceInfoModel): the backup service does not
        /// start on the device here, and the check still answers, with false.
        /// </summary>
        [Fact]
        public void ABackupPasswordCheck_AnswersFalseWhenTheBackupServiceDoesNotStart()
        {
            var answers = new List<bool>();
            var change = new ChangeDeviceBackupPassword(ConnectedPhone());
            change.PasswordEvent += (sender, args) => answers.Add(args.Result);

            change.ChangeBackupPassword("1234", "");

            Assert.Equal(new[] { false }, answers);
        }
    }
}

/*
 * Changes, or checks, the password of an iPhone's encrypted backups through the device's backup
 * service (AppTrans.Module.Base's DeviceInfoModel and PhoneTrans.Module.Base's DeviceBackupPasswordViewModel). ChangeBackupPassword
 * runs the change and raises PasswordEvent with the device's answer; when the service does not
 * start, the answer is false.
 */
using System;
using System.Diagnostics;
using calriVio.Core.iPhoneConnector;

namespace calriVio.Service.BackupExecutor.Password
{
    public class ChangeDeviceBackupPasswordEventArgs : EventArgs
    {
        public ChangeDeviceBackupPasswordEventArgs(bool result)
        {
            Result = result;
        }

        public bool Result { get; }
    }

    public class ChangeDeviceBackupPassword
    {
        private readonly IPhone _iphone;

        public ChangeDeviceBackupPassword(IPhone iphone)
        {
            _iphone = iphone;
        }

        public event EventHandler<ChangeDeviceBackupPasswordEventArgs> PasswordEvent;

        public void ChangeBackupPassword(string oldPassword, string newPassword)
        {
            var backupService = new MobileBackupService(_iphone);
            bool result = false;
            try
            {
                backupService.StartBackupService();
                result = backupService.ChangePassword(oldPassword, newPassword);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Change backup password failed: " + ex.Message);
            }
            finally
            {
                backupService.StopBackupService();
            }
            PasswordEvent?.Invoke(this, new ChangeDeviceBackupPasswordEventArgs(result));
        }
    }
}

/*
 * Stores the IAlarm given to its constructor; no member of this class reads it.
 */
using calriVio.Db.iOSDeviceDbService;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class AlarmService
    {
        private readonly IAlarm _alarm;

        public AlarmService(IAlarm alarm)
        {
            _alarm = alarm;
        }

    }
}

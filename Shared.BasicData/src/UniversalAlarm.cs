/*
 * Alarm record carried as a file item; it adds nothing to the shared file fields.
 */
namespace Shared.BasicData
{
    public class UniversalAlarm : UniversalFileBase
    {
        public UniversalAlarm()
        {
        }
    }
}

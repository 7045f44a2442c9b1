/*
 * What a restore reports with each step: the step, and as the step has them the category, the
 * name of the file or item, a tip and a conversion's progress (0 to 100).
 */
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.RestoreiOS.Enum;

namespace PhoneTrans.RestoreiOS.Model
{
    public class RestoreStateModel
    {
        public RestoreStepEnum RestoreStep { get; set; }
        public MenuItemCategory CurrentCategory { get; set; }
        public string CurrentName { get; set; }
        public string Info { get; set; }
        public double ConvertProgress { get; set; }
    }
}

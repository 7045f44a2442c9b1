/*
 * Carries one batch of queried items, their count and the content category they belong to.
 */
using System.Collections.Generic;
using PhoneTrans.Enums;
using DeviceData = PhoneTrans.Enums.DeviceData;
namespace PhoneTrans.Query.Android.Model
{
    public class QueryAndroidDataEventArgs
    {
        public List<object> datas;
        public int Count { get; set; }
        public DeviceData.MenuItemCategory menuItemCategory { get; set; }
    }
}

/*
 * Fetches every calendar event of one account in a single request. It returns null when the skip
 * flag is already set, and an empty list when the status is nonzero or the response holds no
 * events.
 */
using calriVio.Core.iCloud.iCloudData;
using calriVio.Core.iCloud.Utility;
using calriVio.Core.iCloudManage.Models;
using calriVio.Utilities.ThreadOperation;
using System.Collections.Generic;

namespace calriVio.Core.iCloud.QureyData
{
    public class iCoudAllCalender:ThreadControl
    {
        public List<iCloudCalendarEventModel> GetiCoudAllCalender(string AppleID)
        {

            List<iCloudCalendarEventModel> AllCalender =new List<iCloudCalendarEventModel>();
            iCloudCalendar icloudCalender = new iCloudCalendar(AppleID);
            int iResult = 0;
            if (IsSkip)
                return null;
            string dataString = icloudCalender.ReadCalendarEventDatas(ref iResult);
            // A zero iResult means success, and the response's event list is then returned as is.
            if (iResult == 0)
            {
                iCloudCalendarEventResponse eventResponse = JsonStreamHelper.Deserialize<iCloudCalendarEventResponse>(dataString);
                if (eventResponse.Event != null)
                {
                    AllCalender = eventResponse.Event;
                }

            }
            return AllCalender;
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
            
        }
    }
}

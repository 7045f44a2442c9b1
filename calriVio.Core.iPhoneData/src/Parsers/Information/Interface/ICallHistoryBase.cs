/*
 * Call history query contract; the iOS version string is supplied with each query call.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region Call History
    public interface ICallHistoryBase
    {
        List<CallHistory> QueryCallHistory(string iosVersion);
    }
    #endregion
}

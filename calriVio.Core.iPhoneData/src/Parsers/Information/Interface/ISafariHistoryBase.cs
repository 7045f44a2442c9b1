/*
 * Safari history query contract whose boolean argument is chosen per call; IBackupSafariHistory
 * extends it.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region Safari History
    public interface ISafariHistoryBase
    {
        List<SafariHistory> QuerySafariHistory(bool fromDababase);
    }
    #endregion
}

/*
 * Shared bookmark query contract that both the backup and the service bookmark interfaces extend.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region Bookmark
    public interface IBookmarkBase
    {
        List<Bookmark> QueryBookmarks();
    }
    #endregion
}

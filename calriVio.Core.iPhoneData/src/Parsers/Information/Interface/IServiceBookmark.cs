/*
 * Bookmark contract for a live device service. It extends the base query with insert, modify,
 * delete, delete-all, count and key queries. It carries the device in devicePod and has a paired
 * OpenBookmarkService and CloseBookmarkService. getBookmarkObject hands back the service object
 * typed only as object.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region IserviceBookmark class
    /// <summary>
    /// Its validity check is CheckBookmarkValid, and unlike the calendar contract, ModifyBookmarks
    /// takes only the changed list.
    /// </summary>
    public interface IServiceBookmark : IBookmarkBase
    {
        /// <summary>
        /// iPhone device info
        /// </summary>
        IPod devicePod { get; set; }

        /// <summary>
        /// Check is this function valid on device
        /// </summary>
        bool CheckBookmarkValid();

        /// <summary>
        /// Insert bookmark (full record would ignore)
        /// </summary>
        /// <param name="bookmarks">bookmark list</param>
        /// <returns></returns>
        bool InsertBookmarks(List<Bookmark> bookmarks);

        /// <summary>
        /// Modify Bookmarks
        /// </summary>
        /// <param name="bookmarks">bookmark list</param>
        /// <returns></returns>
        bool ModifyBookmarks(List<Bookmark> bookmarks);

        /// <summary>
        /// Delete bookmarks
        /// </summary>
        /// <param name="bookmarks">bookmark list</param>
        /// <returns></returns>
        bool DeleteBookmarks(List<Bookmark> bookmarks);

        /// <summary>
        /// Query bookmarks count
        /// </summary>
        /// <returns></returns>
        int QueryBookmarksCount();

        /// <summary>
        /// Get service object
        /// </summary>
        /// <returns></returns>
        object getBookmarkObject();

        /// <summary>
        /// Open bookmark ios7 service   打开bookmark ios7的服务
        /// </summary>
        /// <returns></returns>
        bool OpenBookmarkService();

        /// <summary>
        /// Close bookmark ios7 service  关闭bookmark ios7的服务
        /// </summary>
        void CloseBookmarkService();

        /// <summary>
        /// Removes every bookmark and returns a bool result, like the other write methods.
        /// </summary>
        bool DeleteAllBookmarks();

        /// <summary>
        /// Reports success as a bool only; this signature returns no key data to the caller.
        /// </summary>
        bool QueryBookmarkKeys();
    }
    #endregion
}

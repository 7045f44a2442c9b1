/*
 * Declares enums for search scope, kind of file to add, window state, and a Success, Failed or
 * None result. No member has an explicit value, so each enum numbers from 0 in declaration order.
 */
using iTunesLib;

namespace calriVio.Core.iTunes.iTunesLibCom
{
    public enum SearechEnum
    { 
        SearchFieldAll ,
        SearchFieldVisible ,
        SearchFieldArtists ,
        SearchFieldAlbums ,
        SearchFieldComposers ,
        SearchFieldSongNames
    }
    public enum AddFileEnum
    {
        Media,
        App,
        iBooks
    }
    public enum WindowType
    { 
       Minimized,
       Maximized,
       Zoomed,
       Visible
    }
    /// <summary>
    /// ItunesLibCom向外传递的状态
    /// </summary>
    public enum iTunesLibState
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success,
        /// <summary>
        /// 失败
        /// </summary>
        Failed,
        None
    }
}

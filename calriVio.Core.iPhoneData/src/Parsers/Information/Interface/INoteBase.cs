/*
 * Note query contract with two queries, QueryNotes and QueryHightDBNotes, shared by the backup and
 * service note interfaces.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region Note
    public interface INoteBase
    {
        List<Note> QueryNotes();

        /// <summary>
        /// 查询海量数据中的笔记
        /// </summary>
        /// <returns></returns>
        List<Note> QueryHightDBNotes();
    }
    #endregion
}

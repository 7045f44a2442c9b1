/*
 * Note contract for a live device service, adding write, count, key and delete-all operations to
 * both base note queries.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region IserviceNote iOS8
    public interface IServiceNote : INoteBase
    {
        /// <summary>
        /// The device the service works against, settable like the other service contracts.
        /// </summary>
        IPod devicePod { get; set; }

        bool CheckNoteValid();

        /// <summary>
        /// Insert Notes
        /// </summary>
        /// <param name="notes"></param>
        /// <returns></returns>
        bool InsertNotes(List<Note> notes);

        /// <summary>
        /// Modify Notes
        /// </summary>
        /// <param name="notes"></param>
        /// <returns></returns>
        bool ModifyNotes(List<Note> notes);

        /// <summary>
        /// Delete Notes
        /// </summary>
        /// <param name="notes"></param>
        /// <returns></returns>
        bool DeleteNotes(List<Note> notes);

        int QueryNotesCount();

        /// <summary>
        /// Pairs with CloseNoteService; this call returns a bool while the close returns nothing.
        /// </summary>
        bool OpenNoteService();

        /// <summary>
        /// 关闭备忘录ios7的服务
        /// </summary>
        void CloseNoteService();

        /// <summary>
        /// Exposes the service object as a plain object.
        /// </summary>
        object getNoteObject();

        /// <summary>
        /// 删除所有记录
        /// </summary>
        /// <returns></returns>
        bool DeleteAllNotes();

        /// <summary>
        /// Reports success only; no keys are returned through this signature.
        /// </summary>
        bool QueryNoteKeys();
    }
    #endregion
}

/*
 * Declares one generic conversion method per data kind, each taking a device-specific payload and
 * returning a list of the shared universal type. The type parameter is unconstrained, so an
 * implementation such as iOSConvert must recognise its payloads by runtime type checks.
 */
using System.Collections.Generic;
using Shared.BasicData;

namespace PhoneTrans.Transmission.DataConversion.DataToUniversal.Interface
{
    /// <summary>
    /// 抛弃掉各种设备数据类型，统一成通用数据类型。
    /// </summary>
    interface IConvert
    {
        List<UniversalBookmark> ConvertBookmark<T>(T data);

        List<UniversalCalendar> ConvertCalendar<T>(T data);

        List<UniversalCallHistory> ConvertCallHistory<T>(T data);

        List<UniversalContact> ConvertContact<T>(T data);

        List<UniversaliBook> ConvertiBook<T>(T data);

        List<UniversalMusic> ConvertMusic<T>(T data);

        List<UniversalMessage> ConvertMessage<T>(T data);

        List<UniversalNoteGroup> ConvertNote<T>(T data);

        List<UniversalPhotoAlbum> ConvertPhotoAlbum<T>(T data);

        /// <summary>
        /// Reminders return the same universal type as calendar events.
        /// </summary>
        List<UniversalCalendar> ConvertReminder<T>(T data);

        List<UniversalSafariHistory> ConvertSafariHistory<T>(T data);

        List<UniversalVoiceMail> ConvertVoiceMail<T>(T data);

        List<UniversalVoiceMemo> ConvertVoiceMemo<T>(T data);
    }
}

/*
 * Declares one contract that turns a generic transfer record into a caller-chosen reference type
 * for each kind of phone data, with a target number passed alongside, and raises events while
 * files are prepared and converted.
 */
using System;

using Shared.BasicData;

namespace PhoneTrans.Transmission.DataConversion.UniversalToData.Interface
{
    interface IConvert
    {
        event Action<string> PrepareFileNameEvent;
        /// <summary>
        /// Carries a string and a double; the interface itself doesn't say when implementations
        /// raise it.
        /// </summary>
        event Action<string, double> ConvertFileEvent;
        /// <summary>
        /// The class constraint lets an implementation return null.
        /// </summary>
        T ConvertBookmark<T>(UniversalBase data, string targetNumber) where T : class;
        T ConvertCalendar<T>(UniversalBase data, string targetNumber) where T : class;
        T ConvertCallHistory<T>(UniversalBase data, string targetNumber) where T : class;
        T ConvertContact<T>(UniversalBase data, string targetNumber) where T : class;
        T ConvertMessage<T>(UniversalBase data, string targetNumber) where T : class;
        T ConvertSafariHistory<T>(UniversalBase data, string targetNumber) where T : class;
        T ConvertVoiceMail<T>(UniversalBase data, string targetNumber) where T : class;
        T ConvertFile<T>(UniversalBase data, string targetNumber) where T : class;

        T ConvertNote<T>(UniversalBase data, string targetNumber) where T : class;
        /// <summary>
        /// Same UniversalBase type as the other methods, only fully qualified.
        /// </summary>
        T ConvertReminder<T>(Shared.BasicData.UniversalBase data, string targetNumber) where T : class;
    }
}

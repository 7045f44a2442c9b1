/*
 * The conversions of a target that takes no data (Google, iCloud): each throws
 * NotSupportedException, which the adapter logs before it returns null.
 */
using System;
using Shared.BasicData;

namespace PhoneTrans.Transmission.DataConversion.UniversalToData
{
    internal abstract class NotSupportedConvert
    {
        public T ConvertBookmark<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertCalendar<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertCallHistory<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertContact<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertMessage<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertSafariHistory<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertVoiceMail<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertFile<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertNote<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertReminder<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Stands for the iCloud platform among the IConvert converters: it declares only the two progress
 * events, one naming the file being prepared and one reporting per-file progress, and converts
 * nothing.
 */
#region

using System;
using PhoneTrans.Transmission.DataConversion.UniversalToData.Interface;
using Shared.BasicData;

#endregion

namespace PhoneTrans.Transmission.DataConversion.UniversalToData
{
    internal class iCloudConvert : IConvert
    {
        #region Implementation of IConvert

        /// <summary>
        ///     准备转换文件过程中，提示的文件名。
        /// </summary>
        public event Action<string> PrepareFileNameEvent;

        /// <summary>
        ///     转换文件动作订阅委托，绑定方法进行进度回调
        ///     string:用户但前处理文件名
        ///     double:文件转换的进度
        /// </summary>
        public event Action<string, double> ConvertFileEvent;

        // This target takes no data: the adapter logs each call and returns null.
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

        #endregion
    }
}

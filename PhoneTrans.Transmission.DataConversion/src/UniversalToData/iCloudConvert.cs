/*
 * Stands for the iCloud platform among the IConvert converters: it declares only the two progress
 * events, one naming the file being prepared and one reporting per-file progress, and converts
 * nothing.
 */
#region

using System;
using PhoneTrans.Transmission.DataConversion.UniversalToData.Interface;

#endregion

namespace PhoneTrans.Transmission.DataConversion.UniversalToData
{
    internal class iCloudConvert : NotSupportedConvert, IConvert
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

        #endregion
    }
}

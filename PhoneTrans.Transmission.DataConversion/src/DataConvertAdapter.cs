/*
 * Routes phone data through one shared adapter between source-specific converters and the shared
 * intermediate model. For each call, the adapter first picks a converter for the device or service
 * type, then picks the conversion method for the data category. ConvertDataToUniversal converts
 * whole lists and keeps only results of the requested element type. ConvertUniversalToData
 * converts one item, and only while that call runs does it pass the adapter's file events through
 * to the converter. Every call builds a fresh converter, so converters share no state between
 * calls.
 */
using calriVio.Core.Backup.Model;
using calriVio.Utilities.TimeStamp;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Transmission.DataConversion.DataToUniversal.Interface;
using PhoneTrans.Transmission.DataConversion.UniversalToData.Interface;
using Shared.BasicData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace PhoneTrans.Transmission.DataConversion
{
    public class DataConvertAdapter
    {
        /// <summary>
        /// 无锁检测是否进行转换
        /// </summary>
        public static bool IsConvertPhoto = false;
        #region 单例类
        private static DataConvertAdapter convertAdapter = null;
        private static object _lockInit = new object();
        private DataConvertAdapter() { }
        /// <summary>
        /// Double-checked creation. The outer test skips the lock once the instance exists. The
        /// inner test stops a second thread from building another instance after it waited on the
        /// lock while the first one created it.
        /// </summary>
        public static DataConvertAdapter GetInstance()
        {
            if (convertAdapter == null)
            {
                lock (_lockInit)
                {
                    if (convertAdapter == null)
                    {
                        convertAdapter = new DataConvertAdapter();
                    }
                }
            }
            return convertAdapter;
        }
        #endregion
        /// <summary>
        /// Both events reach a converter only during ConvertUniversalToData. The list conversion to
        /// the universal model never wires them.
        /// </summary>
        public event Action<string> PrepareFileEvent;
        public event Action<string,double> ConvertFileEvent;
        #region data to universal
        /// <summary>
        /// Returns null when data is null, when the category has no case, or when the chosen
        /// converter returns null. An unknown source type throws from GetDTUConvert instead. OfType
        /// silently drops elements that are not TOut, so a mismatched TOut gives an empty list
        /// rather than an exception.
        /// </summary>
        public List<TOut> ConvertDataToUniversal<TOut,TIn>(List<TIn> data, TransferDataType fromType, DataCategory dataType,string targetNumber="")
            where TOut:class
        {
            DataToUniversal.Interface.IConvert fc = GetDTUConvert(fromType);
            if (fc == null || data == null)
                return null;

            List<TOut> result=null;
            switch (dataType)
            {
                case DataCategory.Calendar:
                    result = fc.ConvertCalendar(data)?.OfType<TOut>().ToList();
                    break;
                case DataCategory.Contact:
                    result = fc.ConvertContact(data)?.OfType<TOut>().ToList();
                    break;
                case DataCategory.Message:
                    result = fc.ConvertMessage(data)?.OfType<TOut>().ToList();
                    break;
                case DataCategory.Bookmark:
                    result = fc.ConvertBookmark(data)?.OfType<TOut>().ToList();
                    break;
                case DataCategory.Photo:
                    result = fc.ConvertPhotoAlbum(data)?.OfType<TOut>().ToList();
                    break;
                case DataCategory.Music:
                    result = fc.ConvertMusic(data)?.OfType<TOut>().ToList();
                    break;
                case DataCategory.Note:
                    result = fc.ConvertNote(data)?.OfType<TOut>().ToList();
                    break;
                case DataCategory.Reminder:
                    result= fc.ConvertReminder(data)?.OfType<TOut>().ToList();
                    break;
                case DataCategory.SafariHistory:
                    result = fc.ConvertSafariHistory(data)?.OfType<TOut>().ToList();
                    break;
                case DataCategory.VoiceMail:
                    result = fc.ConvertVoiceMail(data)?.OfType<TOut>().ToList();
                    break;
                // Playlist input goes through the same music conversion as Music, so any
                // difference between the two must be handled inside that converter.
                case DataCategory.Playlist:
                    result=fc.ConvertMusic(data)?.OfType<TOut>().ToList();
                    break;
                case DataCategory.Book:
                    result = fc.ConvertiBook(data)?.OfType<TOut>().ToList();
                    break;
                case DataCategory.CallHistory:
                    result = fc.ConvertCallHistory(data)?.OfType<TOut>().ToList();
                    break;
                case DataCategory.VoiceMemo:
                    result = fc.ConvertVoiceMemo(data)?.OfType<TOut>().ToList();
                    break;
                // Categories without a case, such as File, are only logged here, and the caller
                // gets null.
                default:
                    Trace.TraceError($"convert <{dataType}> to universal is not support");
                    break;
            }
            return result;
        }
        /// <summary>
        /// Builds a new converter per call. Unlike GetUTDConvert, an unsupported type throws here
        /// rather than returning null. PC and iTunes sources exist only in this direction.
        /// </summary>
        private DataToUniversal.Interface.IConvert GetDTUConvert(TransferDataType fromType)
        {
            DataToUniversal.Interface.IConvert fc;
            switch (fromType)
            {
                case TransferDataType.Android:
                    fc = new DataToUniversal.AndroidConvert();
                    break;
                case TransferDataType.iOS:
                    fc = new DataToUniversal.iOSConvert();
                    break;
#if MISSING_ICLOUD_MODELS
                // iCloudConvert needs the iCloud readers' models, which no part holds; an iCloud
                // source takes the default case below.
                case TransferDataType.iCloud:
                    fc = new DataToUniversal.iCloudConvert();
                    break;
#endif
                case TransferDataType.Google:
                    fc = new DataToUniversal.GoogleConvert();
                    break;
                case TransferDataType.PC:
                    fc = new DataToUniversal.PCConvert();
                    break;
                case TransferDataType.iOSBackup:
                    fc = new DataToUniversal.iOSBackupConvert();
                    break;
                case TransferDataType.iTunes:
                    fc = new DataToUniversal.iTunesConvert();
                    break;
                default:
                    throw new Exception($"convertor of <{fromType}> to universal data is not implemented");
            }
            return fc;
        }
        #endregion
        #region universal to data

        /// <summary>
        /// Converts a single item. Any exception raised inside the switch, including
        /// NotSupportedException from a converter or an unsupported category, is logged and turns
        /// into a null result. The final cast runs outside the try, so a non-null result of the
        /// wrong type still throws InvalidCastException to the caller.
        /// </summary>
        public TOut ConvertUniversalToData<TOut,TIn>(TIn data, TransferDataType toType, DataCategory dataType,string targetNumber) where TIn : UniversalBase where TOut:class
        {
            UniversalToData.Interface.IConvert tc = GetUTDConvert(toType);
            if (tc == null)
                return null;
            // Adds the adapter's current handler lists to the converter. Handlers subscribed to
            // the adapter after this point do not reach this conversion, and a null event adds
            // nothing.
            tc.PrepareFileNameEvent += PrepareFileEvent;
            tc.ConvertFileEvent += ConvertFileEvent;
            object result = null;
            try
            {
                switch (dataType)
                {
                    case DataCategory.Calendar:
                        result = tc.ConvertCalendar<TOut>(data, targetNumber);
                        break;
                    case DataCategory.CallHistory:
                        result = tc.ConvertCallHistory<TOut>(data, targetNumber);
                        break;
                    case DataCategory.Contact:
                        result = tc.ConvertContact<TOut>(data, targetNumber);
                        break;
                    case DataCategory.Message:
                        result = tc.ConvertMessage<TOut>(data, targetNumber);
                        break;
                    case DataCategory.File:
                        result = tc.ConvertFile<TOut>(data, targetNumber);
                        break;
                    case DataCategory.Bookmark:
                        result = tc.ConvertBookmark<TOut>(data, targetNumber);
                        break;
                    case DataCategory.Reminder:
                        result = tc.ConvertReminder<TOut>(data, targetNumber);
                        break;
                    case DataCategory.Note:
                        result = tc.ConvertNote<TOut>(data, targetNumber);
                        break;
                    case DataCategory.VoiceMail:
                        result = tc.ConvertVoiceMail<TOut>(data, targetNumber);
                        break;
                    case DataCategory.SafariHistory:
                        result = tc.ConvertSafariHistory<TOut>(data, targetNumber);
                        break;
                    default:
                        throw new Exception($"convertor of <{dataType}> is not implemented");
                }
            }catch(Exception e)
            {
                Trace.TraceError($"convert <{dataType}> to <{toType}>'s data error: {e.ToString()}");
            }
            // Runs after the catch, so the handlers are detached whether or not the conversion
            // failed.
            tc.PrepareFileNameEvent -= PrepareFileEvent;
            tc.ConvertFileEvent -= ConvertFileEvent;
            return (TOut)result;
        }
        /// <summary>
        /// The parameter is the destination type. Destinations without a converter, such as PC or
        /// iTunes, log a warning and return null, and ConvertUniversalToData then returns null.
        /// </summary>
        private UniversalToData.Interface.IConvert GetUTDConvert(TransferDataType fromType)
        {
            UniversalToData.Interface.IConvert tc = null;
            switch (fromType)
            {
                case TransferDataType.Android:
                    tc = new UniversalToData.AndroidConvert();
                    break;
                case TransferDataType.iOS:
                    tc = new UniversalToData.iOSConvert();
                    break;
                case TransferDataType.iCloud:
                    tc = new UniversalToData.iCloudConvert();
                    break;
                case TransferDataType.Google:
                    tc = new UniversalToData.GoogleConvert();
                    break;
                case TransferDataType.iOSBackup:
                    tc = new UniversalToData.iOSBackupConvert();
                    break;
                default:
                    Trace.TraceWarning($"the transfer type <{fromType}> is not support to create instance");
                    break;
            }
            return tc;
        }
        #endregion
    }
}

/*
 * Abstract base for a transfer between a source and a target device, identified by the numbers
 * given to the constructor. Subclasses implement StartTransfer and use MatchTranferCategory to
 * turn each menu category into a data category. They then call ConvertUniversalToData, which has
 * the shared converter produce target-side data and, for that one call, relays the converter's
 * prepare and convert events through this object's own events. Progress, category, file name and
 * completion are raised through internal On* helpers, while RegistTranssferEvent chains this
 * object's current handlers onto another ITransferEvent source.
 */
using calriVio.Core.ErrorCode;
using calriVio.Utilities;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Transmission.DataConversion;
using PhoneTrans.Transmission.Interface;
using Shared.BasicData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace PhoneTrans.Transmission.Transfer
{
    /// <summary>
    /// 传输基类，从Storage 中获取的控件数据必须经过转换才能传输到目标手机中。
    /// 内部包含数据转换器 <see cref="DataConvertAdapter"/> 单例，实际数据转换操作由该单例实现 
    /// </summary>
    public abstract class TransferBase : ThreadControl, ITransferEvent
    {

        #region 可访问成员
        internal double _transferDictionaryCount;
        internal double _transferedDictionaryCount;

        /// <summary>
        /// 传输类别与类别字符串映射，方便参数类型转换。
        /// </summary>
        public Dictionary<DataCategory, string> _supportClassDictionary;

        //传输请求附带类别和数据来源type对应关系
        public Dictionary<TransferDataType, string> _fromTypeDictionary;

        //参与传输的设备的唯一标识
        public string _sourceNumber;
        public string _targetNumber;

        /// <summary>
        /// Each subclass implements this to run the transfer; dic holds the chosen items keyed by
        /// menu category, and from is the TransferDataType of their source.
        /// </summary>
        public abstract void StartTransfer(Dictionary<MenuItemCategory, List<object>> dic, TransferDataType from);

        public double TotalCount
        {
            get;
            set;
        }

        /// <summary>
        /// OnTransferCompleteEvent reads this and hands it to ResultDataManager; nothing in this
        /// class sets it, so it stays 0 unless a subclass assigns it first.
        /// </summary>
        public double SuccessCount
        {
            get;
            set;
        }
        #endregion

        #region Event
        //事件传播
        public event Action TransferStartEvent;
        /// <summary>
        /// The file name, progress, prepare, convert, complete and category events have internal
        /// On* raisers below; the start, step-tip, step-file-tip and error events have none here
        /// and reach handlers only by being chained through RegistTranssferEvent.
        /// </summary>
        public event Action<string> TransferFileNameEvent;
        public event Action<OperationErrorCode> TransferErrorEvent;
        public event Action<string> TransferStepTipEvent;
        public event Action<string, string> TransferStepFileTipEvent;
        public event Action<double> TransferProgressEvent;
        public event Action<string> PrepareFileEvent;
        public event Action<string, double> ConvertFileEvent;
        public event Action<bool> TransferCompleteEvent;
        public event Action<MenuItemCategory> TransferCategoryEvent;
        #endregion

        #region Constructor

        /// <summary>
        /// Only the constructor sets this in this class; both import subclasses shown pass false.
        /// </summary>
        protected bool _isClone;

        /// <summary>
        /// 传输类的基类构造。
        /// </summary>
        /// <param name="source"> 发送设备的编号</param>
        /// <param name="target"> 接收设备的编号</param>
        /// <param name="isClone"> 是否是克隆</param>
        public TransferBase(string source, string target, bool isClone)
        {
            _sourceNumber = source;
            // ConvertUniversalToData passes the target number to the shared converter with every
            // conversion.
            _targetNumber = target;
            _isClone = isClone;
        }
        #endregion

        #region Method

        #region Event

        public void RegistTranssferEvent(ITransferEvent transfer)
        {
            // Inside the class each event name is its delegate field, so this adds a snapshot of
            // the handlers attached right now; handlers added here later are not forwarded, and
            // nothing is chained if none are attached yet. Progress, completion, prepare and
            // convert are not forwarded.
            transfer.TransferStartEvent += TransferStartEvent;
            transfer.TransferFileNameEvent += TransferFileNameEvent;
            transfer.TransferStepTipEvent += TransferStepTipEvent;
            transfer.TransferStepFileTipEvent += TransferStepFileTipEvent;
            transfer.TransferErrorEvent += TransferErrorEvent;
            transfer.TransferCategoryEvent += TransferCategoryEvent;

        }

        public void UnRegistTranssferEvent(ITransferEvent transfer)
        {
            // Delegate removal matches the combined handler list, so the other source is fully
            // detached only if this object's handlers are unchanged since RegistTranssferEvent.
            transfer.TransferStartEvent -= TransferStartEvent;
            transfer.TransferFileNameEvent -= TransferFileNameEvent;
            transfer.TransferStepTipEvent -= TransferStepTipEvent;
            transfer.TransferStepFileTipEvent -= TransferStepFileTipEvent;
            transfer.TransferErrorEvent -= TransferErrorEvent;
            transfer.TransferCategoryEvent -= TransferCategoryEvent;

        }

        internal void OnTransferProgressEvent(double progress)
        {
            TransferProgressEvent?.Invoke(progress);
        }
        internal void OnTransferCompleteEvent(bool isSuccessed)
        {
            // The count is recorded before any handler runs, and each call adds SuccessCount
            // again, so raising completion twice for one transfer records it twice.
            ResultDataManager.Instance.AddSuccessCount(SuccessCount);
            TransferCompleteEvent?.Invoke(isSuccessed);
        }
        internal void OnTransferCategoryEvent(MenuItemCategory category)
        {
            TransferCategoryEvent?.Invoke(category);
        }

        internal void OnPrepareFileEvent(string name)
        {
            PrepareFileEvent?.Invoke(name);
        }
        internal void OnConvertFileEvent(string name, double progress)
        {
            ConvertFileEvent?.Invoke(name, progress);
        }

        internal void OnTransferFileNameEvent(string obj)
        {
            TransferFileNameEvent?.Invoke(obj);
        }


        #endregion


        /// <summary>
        /// 传输分类匹配，继承由子类实现。
        /// <br /> 由于传输界面需要使用更详细的分类和数据类型进行处理，所以不同设备间能识别的分类有可能不同。
        /// <br /> 类别继承是按PhoneTrans.Enums.DeviceData.MenuItemCategory的大小关系，参看 <see cref="MenuItemCategory"/>
        /// 
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public DataCategory MatchTranferCategory(MenuItemCategory category)
        {
            // Message is only a starting value that every case overwrites; the default branch
            // keeps Message for any unlisted category and logs it through Trace.
            var datacategory = DataCategory.Message;
            switch (category)
            {
                case MenuItemCategory.App:
                    datacategory = DataCategory.App;
                    break;
                case MenuItemCategory.Bookmark:
                    datacategory = DataCategory.Bookmark;
                    break;
                case MenuItemCategory.Calendar:
                    datacategory = DataCategory.Calendar;
                    break;
                case MenuItemCategory.CallHistory:
                    datacategory = DataCategory.CallHistory;
                    break;
                case MenuItemCategory.Contact:
                    datacategory = DataCategory.Conatct;
                    break;
                case MenuItemCategory.FileSystem:
                    datacategory = DataCategory.FileSystem;
                    break;
                case MenuItemCategory.Message:
                    datacategory = DataCategory.Message;
                    break;
                case MenuItemCategory.Note:
                    datacategory = DataCategory.Note;
                    break;
                case MenuItemCategory.Photo:
                    datacategory = DataCategory.Photo;
                    break;
                case MenuItemCategory.Music:
                    datacategory = DataCategory.Music;
                    break;
                case MenuItemCategory.Video:
                    datacategory = DataCategory.Video;
                    break;
                case MenuItemCategory.Ringtone:
                    datacategory = DataCategory.Ringtone;
                    break;
                case MenuItemCategory.MediaDocuments:
                    datacategory = DataCategory.MediaDocuments;
                    break;
                case MenuItemCategory.VoiceMail:
                    datacategory = DataCategory.VoiceMail;
                    break;
                // Path has no data category of its own, so it reaches the converter exactly like
                // FileSystem.
                case MenuItemCategory.Path:
                    datacategory = DataCategory.FileSystem;
                    break;
                case MenuItemCategory.WhatsApp:
                    datacategory = DataCategory.WhatsApp;
                    break;
                case MenuItemCategory.Line:
                    datacategory = DataCategory.Line;
                    break;
                case MenuItemCategory.Kik:
                    datacategory = DataCategory.Kik;
                    break;
                case MenuItemCategory.Viber:
                    datacategory = DataCategory.Viber;
                    break;
                default:
                    datacategory = DataCategory.Message; // 没有匹配的，都返回Message
                    Trace.TraceError(String.Format("will analysis <{0}> as default {1}", category, datacategory));
                    break;
            }


            return datacategory;
        }
        #endregion

        /// <summary>
        /// toType : OTHER or BACKUP
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public TOut ConvertUniversalToData<TOut, TIn>(TIn data, TransferDataType toType, DataCategory category) where TOut : class where TIn : UniversalBase
        {

            // 注册转换事件
            DataConvertAdapter.GetInstance().PrepareFileEvent += PrepareFileEvent;
            // This object's current prepare and convert handlers stay on the shared adapter only
            // for this call, and the removals below must pair with these additions.
            DataConvertAdapter.GetInstance().ConvertFileEvent += ConvertFileEvent;

            // The converter also receives the category and _targetNumber, and whatever it returns
            // is passed back unchanged.
            try
            {
                var result = DataConvertAdapter.GetInstance().ConvertUniversalToData<TOut, TIn>(data, toType, category, _targetNumber);

                return result;
            }
            finally
            {
                // 反注册
                DataConvertAdapter.GetInstance().PrepareFileEvent -= PrepareFileEvent;
                DataConvertAdapter.GetInstance().ConvertFileEvent -= ConvertFileEvent;
            }
        }
    }
}

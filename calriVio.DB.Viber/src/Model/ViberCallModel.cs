using System;

namespace calriVio.DB.Viber.Model
{
    /// <summary>
    /// 通话记录
    /// </summary>
    public class ViberCallModel
    {
        /// <summary>
        /// 消息行Id
        /// </summary>
        private int _rowId;
        /// <summary>
        /// 消息行Id
        /// </summary>
        public int RowId
        {
            get { return _rowId; }
            set { _rowId = value; }
        }

        /// <summary>
        /// 0：呼出未应答，1：呼入未应答，2：呼出已应答，3：呼入未应答
        /// </summary>
        private int _answered;
        /// <summary>
        /// ￼0：呼出未应答，1：呼入未应答，2：呼出已应答，3：呼入未应答
        /// </summary>
        public int Answered
        {
            get { return _answered; }
            set { _answered = value; }
        }

        /// <summary>
        /// 通话类型 viber
        /// </summary>
        private string _zCalltype = "";
        /// <summary>
        /// 通话类型
        /// </summary>
        public string ZCalltype
        {
            get { return _zCalltype; }
            set { _zCalltype = value; _callingType = ToCallingFlags(value); }
        }

        /// <summary>
        /// The ZCALLTYPE text names the direction (outgoing, incoming, missed) and says "video" for
        /// a video call; text naming none of the three is Unknown, no text Uninit.
        /// </summary>
        private static ViberCallingFlags ToCallingFlags(string callType)
        {
            if (string.IsNullOrEmpty(callType))
            {
                return ViberCallingFlags.Uninit;
            }
            string type = callType.ToLowerInvariant();
            bool video = type.Contains("video");
            if (type.Contains("missed"))
            {
                return video ? ViberCallingFlags.MissedCallsViper : ViberCallingFlags.MissedCallsVoice;
            }
            if (type.Contains("outgoing"))
            {
                return video ? ViberCallingFlags.OutgoingViper : ViberCallingFlags.OutgoingVoice;
            }
            if (type.Contains("incoming"))
            {
                return video ? ViberCallingFlags.IncomingViper : ViberCallingFlags.IncomingVoice;
            }
            return ViberCallingFlags.Unknown;
        }

        /// <summary>
        /// 定位
        /// </summary>
		private string _zlocation = "";
        /// <summary>
        /// 定位
        /// </summary>
        public string ZLocation
        {
            get { return _zlocation; }
            set { _zlocation = value; }
        }

        /// <summary>
        /// FaceTime标识
        /// </summary>
        private int _faceTimeData;
        /// <summary>
        /// FaceTime标识
        /// </summary>
        public int FaceTimeData
        {
            get { return _faceTimeData; }
            set { _faceTimeData = value; }
        }

        /// <summary>
        /// 视频通话时的缓存图
        /// </summary>
        private byte[] _faceTimeByte;
        /// <summary>
        /// 视频通话时的缓存图
        /// </summary>
        public byte[] FaceTimeByte
        {
            get { return _faceTimeByte; }
            set { _faceTimeByte = value; }
        }

        /// <summary>
        /// 标识时通话状态
        /// </summary>
        private int _zNumberAvailability;
        /// <summary>
        /// 标识时通话状态
        /// </summary>
        public int ZNumberAvailability
        {
            get { return _zNumberAvailability; }
            set { _zNumberAvailability = value; }
        }

        /// <summary>
        /// 通话是否主动发起  1：呼入；2：呼出
        /// </summary>
        private int _zOriginated;
        /// <summary>
        /// 通话是否主动发起  1：呼入；2：呼出
        /// </summary>
        public int ZOriginated
        {
            get { return _zOriginated; }
            set { _zOriginated = value; }
        }

        /// <summary>
        /// 通话是否已读，0为打电话的，1为接电话的，但二者都为已读
        /// </summary>
        private int _read;
        /// <summary>
        /// 通话是否已读，0为打电话的，1为接电话的，但二者都为已读
        /// </summary>
        public int Read
        {
            get { return _read; }
            set { _read = value; }
        }

        /// <summary>
        /// 通话时间
        /// </summary>
        private double _date;
        /// <summary>
        /// 通话时间
        /// </summary>
        public double Date
        {
            get { return _date; }
            set { _date = value; }
        }
        /// <summary>
        /// 通话时间文本显示
        /// </summary>
        private string _dateText = "--";
        /// <summary>
        /// 通话时间文本显示
        /// </summary>
        public string DateText
        {
            get { return _dateText; }
            set { _dateText = value; }
        }
        /// <summary>
        /// 通话持续时间
        /// </summary>
        private int _duration;
        /// <summary>
        /// 通话持续时间
        /// </summary>
        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        /// <summary>
        /// 通话持续文本显示
        /// </summary>
        private string _durationText = "--";
        /// <summary>
        /// 通话持续文本显示
        /// </summary>
        public string DurationText
        {
            get { return _durationText; }
            set { _durationText = value; }
        }
        /// <summary>
        /// 通话人名称
        /// </summary>
        private string _name = "";
        /// <summary>
        /// 通话人名称
        /// </summary>
        public string Name
        {
            // Falls back to Phone when no name was stored. Phone defaults to "--", so an unnamed
            // call shows "--".
            get
            {
                if (string.IsNullOrEmpty(_name))
                {
                    return _phone;
                }
                return _name;
            }
            set { _name = value; }
        }
        /// <summary>
        /// 通话人电话
        /// </summary>
        private string _phone = "--";
        /// <summary>
        /// 通话人电话
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        /// <summary>
        /// 区号
        /// </summary>
        private string _countryCode = "";
        /// <summary>
        /// 区日
        /// </summary>
        public string CountryCode
        {
            get { return _countryCode; }
            set { _countryCode = value; }
        }

        /// <summary>
        /// 用户头像
        /// </summary>
        private string _iconPath = "";
        /// <summary>
        /// 用户头像
        /// </summary>
        public string IconPath
        {
            get { return _iconPath; }
            set { _iconPath = value; }
        }
        /// <summary>
        /// 唯一标识
        /// </summary>
        private string uniqueId = "";
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string UniqueId
        {
            get { return uniqueId; }
            set { uniqueId = value; }
        }
        /// <summary>
        /// 通话类型
        /// </summary>
        private ViberCallingFlags _callingType;
        /// <summary>
        /// 通话类型
        /// </summary>
        public ViberCallingFlags CallingType
        {
            // Declared as a flags enum, so one value can combine several call kinds.
            get { return _callingType; }
            set { _callingType = value; }
        }
        /// <summary>
        /// 对方头像Id
        /// </summary>
        public String IconId { get; internal set; }
    }
}

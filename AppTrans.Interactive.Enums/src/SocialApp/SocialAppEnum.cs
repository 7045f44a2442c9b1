namespace AppTrans.Interactive.Enums.SocialApp
{
    /// <summary>
    /// Enum SocialApp.
    /// </summary>
    public enum SocialAppEnum
    {
        /// <summary>
        /// The values are implicit, WhatsApp 0, Line 1 and Viber 2. They differ from the BackupEnum
        /// values 301–303 for the same apps, so the two must not be cast into each other.
        /// </summary>
        WhatsApp,

        Line,

        Viber,
    }

    /// <summary>
    /// Enum CallEnum
    /// </summary>
    public enum CallEnum
    {
        /// <summary>
        /// Unknow
        /// </summary>          
        Unknow = 0,

        /// <summary>
        /// 语音去电
        /// </summary>
        Outgoing = 1,

        /// <summary>
        /// 视频去电
        /// </summary>
        Outgoing_Video = 2,

        /// <summary>
        /// 未回应（被对方拒接）
        /// </summary> 
        NoRespone = 3,

        /// <summary>
        /// 语音来电
        /// </summary>          
        Incoming = 4,

        /// <summary>
        /// 视频来电
        /// </summary>          
        Incomi_Video = 5,

        /// <summary>
        /// 未接来电
        /// </summary>          
        Missed = 6,

        /// <summary>
        /// 未接来视频电
        /// </summary>
        Missed_Video = 7,

    }
}

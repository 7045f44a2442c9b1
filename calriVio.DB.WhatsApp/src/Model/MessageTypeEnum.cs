namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum MessageTypeEnum
    {
        Text,//文本

        Image,//图片

        Video,//视频

        Recording,//录音

        Contact,//名片

        ShareLocation,//分享位置

        File,//文件

        /// <summary>
        /// Emoji is pinned to 15, while the members before it take 0 to 6 by position.
        /// </summary>
        Emoji = 15// 表情
    }
}

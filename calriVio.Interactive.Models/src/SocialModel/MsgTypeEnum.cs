namespace calriVio.Interactive.Models.SocialModel
{
    /// <summary>
    /// Numeric values are fixed and may be stored, so existing entries must not be renumbered.
    /// </summary>
    public enum MsgTypeEnum : int
    {
        Text = 0,//文字
        Image = 1,//图片
        ImageRemark = 2,//图片+标题
        Video = 3,//视频
        VideoRemark = 4,//视频+标题
        Gif = 5,//Gif
        GifRemark = 6,//Gif+标题
        Audio = 7,//语音
        System = 8,//系统消息
        Location = 9,//地理位置
        Contact = 10,//联系人
        File = 11,//文件
        Call = 12,//语音通话,视频通话
    }

}

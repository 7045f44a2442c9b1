/*
 * Represents one chat message for display and selection. SocialChatModel fills the internal
 * setters while it builds a chat, and the getters here derive display values lazily. Date text and
 * avatar fall back to defaults when data is missing, and MsgImage tries the thumbnail, then the
 * original file, then a type-based placeholder. The two Vcard methods rewrite MsgText into a
 * contact summary taken from localized resources.
 */
using AppTrans.Interactive.Enums.SocialApp;
using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF;
using calriVio.Utilities.WPF.Photo;
using System;
using System.Windows.Media;
using calriVio.Utilities.WPF.ResourcesContorler;
using calriVio.Utilities.CorrectString;

namespace calriVio.Interactive.Models.SocialModel
{
    public class SocialMsgModel:SelectableBase
    {
        private string msgDateStr;

        /// <summary>
        /// 消息发送时间字符串
        /// </summary> 
        public string MsgDateStr
        {
            get
            {
                // On first read with no string set, falls back to MsgDatetime's default ToString.
                // WhatsApp and Viber messages set the string themselves, while Line and WAChat
                // messages rely on this fallback.
                if (string.IsNullOrEmpty(msgDateStr))
                {
                    msgDateStr = MsgDatetime.ToString();
                }
                return msgDateStr;
            }
            set { SetProperty(ref msgDateStr, value); }
        }

        private bool isShowDate;

        /// <summary>
        /// 两个消息之间的时间超过一分钟就显示发送时间
        /// </summary>
        public bool IsShowDate
        {
            get { return isShowDate; }
            set { SetProperty(ref isShowDate, value); }
        }


        private bool isSend;

        /// <summary>
        /// 消息标识 
        /// </summary>
        public bool IsSend
        {
            get { return isSend; }
            set { SetProperty(ref isSend, value); }
        }

        /// <summary>
        /// 联系人图片字节
        /// </summary> 
        public byte[] IconBytes
        {
            get
            {
                // Bytes are loaded once, and only when IconPath names an existing file; a missing
                // file leaves null, so IconImage shows the default head. The setter stores the
                // value without raising a change notification.
                if (iconBytes == null && !string.IsNullOrEmpty(IconPath) && IconPath.IsExistsFile())
                {
                    iconBytes = ImageHelper.GetBitmapSourceBytes(IconPath);
                }
                return iconBytes;
            }
            set
            {
                iconBytes = value;
            }
        }

        /// <summary>
        /// 联系人图片路径
        /// </summary> 
        public string IconPath { get; internal set; }

        private byte[] iconBytes;
        private ImageSource iconImage;

        /// <summary>
        /// 联系人图片
        /// </summary>
        public ImageSource IconImage
        {
            get
            {
                // Same lazy pattern as IconBytes: the image is built through
                // FunctionInvoke.InvokeByMainThread and cached once it has been built.
                if (iconImage != null)
                {
                    return iconImage;
                }
                else if (IconBytes != null)
                {
                    FunctionInvoke.InvokeByMainThread(() => { iconImage = ImageHelper.GetBitMapSource(IconBytes); });
                    return iconImage;
                }
                else
                {
                    return DefultHead;
                }
            }
            set { SetProperty(ref iconImage, value); }
        }

  
        private ImageSource msgImage;

        /// <summary>
        /// 消息图片
        /// </summary>
        public ImageSource MsgImage
        {
            get
            {
                // An image already assigned by SocialChatModel, such as a file-type placeholder,
                // wins over any file. Otherwise the thumbnail is tried, then the attachment
                // itself, each only when the path exists and yields a non-null image, and a loaded
                // result is cached in msgImage.
                if (msgImage != null)
                {
                    return msgImage;
                }
                else
                {
                    if (!string.IsNullOrEmpty(AttachThumbUri) && AttachThumbUri.IsExistsFile())
                    {//缩略图
                        FunctionInvoke.InvokeByMainThread(() => { msgImage = ImageHelper.GetSMSAttaThumbnailData(AttachThumbUri); });
                        if (msgImage != null)
                        {
                            return msgImage;
                        }
                    }

                    if (!string.IsNullOrEmpty(AttachUri) && AttachUri.IsExistsFile())
                    {//原图
                        FunctionInvoke.InvokeByMainThread(() => { msgImage = ImageHelper.GetSMSAttaThumbnailData(AttachUri); });
                        if (msgImage != null)
                        {
                            return msgImage;
                        }
                    }

                    // These placeholders are used when no file image loads. Location images differ
                    // by side, right for sent and left for received, and every other type,
                    // including Audio and Contact, gets the generic file image.
                    switch (msgType)
                    {
                        case MsgTypeEnum.ImageRemark:
                        case MsgTypeEnum.Image:
                            return DefultImage;
                        case MsgTypeEnum.VideoRemark:
                        case MsgTypeEnum.Video:
                            return DefultVideo;
                        case MsgTypeEnum.Location:
                            if (IsSend)
                            {
                                return DefultLocation_R;
                            }
                            else
                            {
                                return DefultLocation_L;
                            }
                        case MsgTypeEnum.File:
                            return DefultFile;
                        default:
                            return DefultFile;
                    }
                }
            }
            set { SetProperty(ref msgImage, value); }
        }

        /// <summary>
        /// 消息内容
        /// </summary>
        public string MsgText
        {
            get { return msgText; }
            set
            {
                SetProperty(ref msgText, value);
            }
        }

        /// <summary>
        /// 消息内容字节
        /// </summary>
        public byte[] MsgBytes { get; internal set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public MsgTypeEnum MsgType
        {
            get { return msgType; }
            set { SetProperty(ref msgType, value); }
        }

        private string msgText;

        private MsgTypeEnum msgType;

        private string gifImage;
        /// <summary>
        /// 播放的视频
        /// </summary>
        public string VideoImage
        {
            get { return gifImage; }
            set { SetProperty(ref gifImage, value); }
        }

        /// <summary>
        /// 消息附件URI
        /// </summary>
        public string AttachUri { get; internal set; }

        /// <summary>
        /// 消息附件缩略图URI
        /// </summary>
        public string AttachThumbUri { get; internal set; }

        /// <summary>
        /// 消息发送日期
        /// </summary>
        public double MsgSendDate { get; internal set; }

        /// <summary>
        /// 消息发送日期，转换格式
        /// </summary>
        public DateTime MsgDatetime { get; internal set; }

        /// <summary>
        /// 消息呼叫类型
        /// </summary>
        public CallEnum CallType { get; internal set; }

        /// <summary>
        /// 音频时长
        /// </summary>
        public int Duration { get; internal set; }

        /// <summary>
        /// 联系人个数
        /// </summary>
        public int VcardCount { get; private set; }

        public string AttachFileName { get; internal set; }

        internal void CreateWhatsAppVcard(string attachVcardName)
        {
            // Several contacts arrive joined by the separator, and the first part is skipped.
            // Parts [x, Ann, Bob, Cy] list Ann and Bob and give a VcardCount of 3, and because 3
            // exceeds 2 the Etc resource is added before the Contacts text formatted with 3.
            if (attachVcardName.Contains("_$!<Name-Separator>!$_"))
            {//多个vCard消息类型
                string sStr = "";
                string[] vs = attachVcardName.Split(new string[] { "_$!<Name-Separator>!$_" }, System.StringSplitOptions.None);
                if (vs.Length > 1)
                {
                    for (int i = 1; i < vs.Length; i++)
                    {
                        // Stops after indexes 1 and 2, so at most two names are listed.
                        if (i >= 3) break;
                        sStr += vs[i] + ", ";
                    }
                    VcardCount = vs.Length - 1;
                }
                // TrimEnd removes the trailing comma and space left by the loop before the count
                // text is appended.
                MsgText = sStr.TrimEnd(' ').TrimEnd(',') + " " + (VcardCount > 2 ? ResourceManager.GetResourceValue("SocialDetail_Etc") : "") + " " + ResourceManager.GetResourceValue("SocialDetail_Contacts").Format(VcardCount);
            }
            else
            {//单个vCard消息类型
                // A single contact formats the Contact resource with the whole name string.
                MsgText = ResourceManager.GetResourceValue("SocialDetail_Contact").Format(attachVcardName);
            }
        }

        internal void CreateViberVcard(string msgText)
        {
            MsgText = ResourceManager.GetResourceValue("SocialDetail_Contact").Format(msgText);
        }
    }
}

using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using calriVio.Interactive.Models.SocialModel;
using calriVio.Utilities.PTApplication;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Media.Effects;
using Microsoft.WindowsAPICodePack.Shell;

namespace AppTrans.Module.Base.Tools
{
    /// <summary>
    /// 社交导出为PDF格式
    /// </summary>
    public class ChatHistoryToPDF : HistoryExport
    {
        /// <summary>
        /// Vertical step between rows, in points. It is also the first offset on each page after
        /// the title, so the first message starts below the title band (y 20 to 40).
        /// </summary>
        const int SingleHeight = 38;
        const int MaxWidth = 240;
        private XBrush SystemMsgBrush = XBrushes.LightGray;
        private string DefultHead = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_user.png";
        private string DefultGroupHead = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_users.png";
        private string DefultLocation = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_users.png";
        private string DefultFile = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_document.png";
        private string DefultMusic = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_music.png";
        private string DefultImage = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_picture.png";
        private string DefultVideo = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_video.png";
        private string DefultPackage = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_package.png";
        private string DefultVoiceBlack = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_voice_black.png";
        private string DefultVoiceWhite = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_voicewhite.png";
        private string DefultContact = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/file_black_contact.png";
        private XTextFormatter _pdfxTf;
        private PdfDocument _pdfDoc;
        private XGraphics _pdfGfx;
        private PdfPage _pdfPage;
        private XColor BubbleColor;
        private XBrush MsgColor;
        private int _pageOffset;
        private Uri IconDefultUri;
        public override void HistoryToExport()
        {
            base.HistoryToExport();
            if (_savePath == null)
            {
                _savePath = ApplicationTool.GetExportDocPath((Environment.GetFolderPath(Environment.SpecialFolder.Personal)), "Chat");
            }

            _count = socialDetailModel.ChatCollection.Count(prop => prop.IsChecked != false);

            foreach (var socialChat in socialDetailModel.ChatCollection)
            {
                // Every chat that is not explicitly unchecked is exported. Each one gets its own
                // document and page, and the offset is then reset below its title.
                if (socialChat.IsChecked != false)
                {
                    CreateGroupPdfDocument(socialChat);
                    _pageOffset = SingleHeight;
                    if (socialChat.MsgList != null)
                    {
                        foreach (var msg in socialChat.MsgList)
                        {
                            if (stopFlag)
                            {
                                // On stop, message processing ends here, and the document is not
                                // saved.
                                break;
                            }
                            AddSocialCallList(msg);
                            ProgressValueEvent();
                        }
                    }
                    // _index counts processed chats even when the export is stopped. The stop
                    // check comes before saving, so a stopped chat is never written.
                    _index++;
                    if (stopFlag)
                        break;
                    // The file name is built from the chat title, and the title is never null here
                    // because CreateGroupPdfDocument replaced null with an empty string.
                    SavePdfDocument(_savePath, socialChat.ChatTitle);
                }
            }
            if (stopFlag)
                CleanExportPath();
        }


        private void CreateGroupPdfDocument(SocialChatModel socialChat)
        {
            _pdfDoc = new PdfDocument();
            // Every file gets the same metadata title, whatever the chat is called.
            _pdfDoc.Info.Title = "Call History";
            _pdfPage = _pdfDoc.AddPage();
            _pdfGfx = XGraphics.FromPdfPage(_pdfPage);
            _pdfxTf = new XTextFormatter(_pdfGfx);


            // A null title is replaced on the model itself, which also affects the file name used
            // when saving.
            if (socialChat.ChatTitle == null)
                socialChat.ChatTitle = "";
            // Estimates the title pill width as 7 points per byte in the system default encoding,
            // clamped to 100..350. Characters that take more than one byte get a wider pill. For
            // example, 10 ASCII characters give 70, raised to 100, and 60 bytes give 420, capped
            // at 350.
            int width = Encoding.Default.GetBytes(socialChat.ChatTitle).Length * 7;
            width = width < 100 ? 100 : width;
            width = width > 350 ? 350 : width;
            int height = 20;
            int r = 20;
            _pdfGfx.DrawRoundedRectangle(XBrushes.LightGray, (_pdfPage.Width - width) / 2, 20, width, height, r, r);
            //绘制字符串  
            DrawString(_pdfGfx, socialChat.ChatTitle,
                XBrushes.DarkGray,
                new XRect((_pdfPage.Width - width) / 2, 20, width, height),
                XStringFormats.Center);
        }


        private void SavePdfDocument(string savePath, string title)
        {
            try
            {
                // With no save path the document is not written. A save error is logged and
                // counted as an error for the result page, and the export moves on to the next chat.
                if (!string.IsNullOrEmpty(savePath))
                {
                    foreach (char c in Path.GetInvalidFileNameChars())
                        title = title.Replace(c, '_');
                    savePath = GetNewSavePath(savePath + "\\" + title, ".pdf");
                    _pdfDoc.Save(savePath);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                _errorCount++;
            }
        }


        private void AddSocialCallList(SocialMsgModel socialCall)
        {
            // Unchecked messages are skipped, but the caller still reports progress for them.
            if (socialCall.IsChecked == false)
                return;
            if (socialCall.IsSend)
            {
                BubbleColor = XColor.FromArgb(255, 105, 210, 105);
                MsgColor = XBrushes.White;
            }
            else
            {
                BubbleColor = XColor.FromArgb(255, 239, 239, 239);
                MsgColor = XBrushes.Black;
            }
            // A failing message is logged and skipped. Anything already drawn for it stays on the
            // page, and the offset keeps whatever it reached.
            try
            {
                // Reserves room for the gap, then moves down one row, so every message starts at
                // least SingleHeight below the previous block.
                CheckOverHeight(20);
                _pageOffset += SingleHeight;
                // The date line takes its own row with a row of space above and below, so a dated
                // message uses three rows before its content.
                if (socialCall.IsShowDate)
                {
                    CheckOverHeight(SingleHeight);
                    _pageOffset += SingleHeight;
                    AddMsgDate(socialCall.MsgDateStr);
                    _pageOffset += SingleHeight;
                }
                switch (socialCall.MsgType)
                {
                    case MsgTypeEnum.Text:
                        AddIconMsg(socialCall.IconPath, socialCall.IsSend);
                        AddTextMsg(socialCall.MsgText, socialCall.IsSend);
                        break;

                    case MsgTypeEnum.Image:
                        AddIconMsg(socialCall.IconPath, socialCall.IsSend);
                        AddImageMsg(socialCall.AttachUri, socialCall.IsSend);
                        break;

                    case MsgTypeEnum.ImageRemark:
                        AddIconMsg(socialCall.IconPath, socialCall.IsSend);
                        AddImageRemarkMsg(socialCall.AttachUri, socialCall.MsgText, socialCall.IsSend);
                        break;

                    case MsgTypeEnum.Video:
                    case MsgTypeEnum.VideoRemark:
                        AddIconMsg(socialCall.IconPath, socialCall.IsSend);
                        AddThumbnail(socialCall.AttachUri, socialCall.IsSend);
                        break;

                    case MsgTypeEnum.Gif:
                        AddIconMsg(socialCall.IconPath, socialCall.IsSend);
                        AddImageMsg(socialCall.AttachUri, socialCall.IsSend);
                        break;

                    case MsgTypeEnum.Audio:
                        AddIconMsg(socialCall.IconPath, socialCall.IsSend);
                        // Audio uses the message text as its label, drawn next to a voice icon.
                        AddAudioMsg(socialCall.MsgText, socialCall.IsSend, DefultVoiceWhite);
                        break;
                    // System and call messages have no avatar and are centred on the page.
                    case MsgTypeEnum.System:
                        AddSystemMsg(socialCall.MsgText);
                        break;
                    case MsgTypeEnum.Location:
                        AddIconMsg(socialCall.IconPath, socialCall.IsSend);
                        // Location messages draw the model's image rather than a file from
                        // AttachUri.
                        AddLocationMsg(socialCall.MsgImage, socialCall.IsSend);
                        break;
                    case MsgTypeEnum.Contact:
                        AddIconMsg(socialCall.IconPath, socialCall.IsSend);
                        AddFileMsg(socialCall.MsgText, socialCall.IsSend, DefultContact);
                        break;
                    case MsgTypeEnum.File:
                        AddIconMsg(socialCall.IconPath, socialCall.IsSend);
                        AddFileMsg(socialCall.MsgText, socialCall.IsSend, DefultFile);
                        break;
                    case MsgTypeEnum.Call:
                        AddCallMsg(socialCall.MsgText);
                        break;
                    // Other message types add only the row gap and draw nothing.
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void AddAudioMsg(string msgText, bool isSend, string fileUri)
        {
            //计算高度
            int contentHeight = 0;
            int height = 30;
            int left = 130;
            XFont xfont = BulidFont(null, msgText, 12);
            FormattedText fText = new FormattedText(msgText,
                System.Globalization.CultureInfo.CurrentUICulture,
                System.Windows.FlowDirection.LeftToRight,
                new Typeface(new System.Windows.Media.FontFamily(xfont.FontFamily.Name),
                    FontStyles.Normal,
                    FontWeights.Regular,
                    FontStretches.Normal), 12,
                    System.Windows.Media.Brushes.White);

            if (fText != null)
            {
                // The audio bubble width is 1.5 times the text width plus 10. For example, text 40
                // wide gives 70.
                contentHeight = (int)fText.Width * 3 / 2 + 10;
            }

            // Above 216 the width is capped at MaxWidth and the height scales by width/240. For
            // example, 300 gives 30*300/240 = 37 in height and 240 in width.
            if (contentHeight > 216)
            {
                height = contentHeight * height / MaxWidth;
                contentHeight = MaxWidth;
            }
            if (isSend)
                left = (int)(_pdfPage.Width - 130 - contentHeight);
            CheckOverHeight(height);
            //画泡泡
            DrawMsgBubble(
                height,
                contentHeight + 12,
                isSend);
            // The white voice icon is passed for both sent and received audio messages.
            IconDefultUri = new Uri(fileUri);
            _pdfGfx.DrawImage(
                XImage.FromStream(
                Application.GetResourceStream(IconDefultUri).Stream),
                new XRect(left+5, _pageOffset + height / 2 - 12, 12, 20));
            _pdfxTf.DrawString(msgText, xfont,
                isSend ? XBrushes.White : XBrushes.Black,
                new XRect(left + 25, _pageOffset + 6,
                    Math.Max(0, contentHeight - 40), height),
                XStringFormats.TopLeft);
            _pageOffset += height;

        }

        /// <summary>
        /// This block does not call CheckOverHeight, so a tall image can run past the page bottom.
        /// </summary>
        private void AddLocationMsg(System.Windows.Media.ImageSource MsgImage, bool isSend)
        {
            XImage imgHead = null;

            using (MemoryStream stream = new MemoryStream())
            {
                BmpBitmapEncoder enc = new BmpBitmapEncoder();
                // MsgImage must be a BitmapSource for the frame to be created. It is re-encoded as
                // BMP in memory so PdfSharp can read it.
                enc.Frames.Add(BitmapFrame.Create(MsgImage as BitmapSource));
                enc.Save(stream);
                stream.Position = 0;
                imgHead = XImage.FromStream(stream);


                if (imgHead != null)
                {
                    int imgWidth = imgHead.PixelWidth;
                    int imgHeight = imgHead.PixelHeight;

                    // Scales down to at most 80 wide while keeping the aspect ratio, using integer
                    // math. For example, 200x150 becomes 80x60. Images 80 or narrower keep their
                    // pixel size.
                    if (imgHead.PixelWidth > 80)
                    {
                        imgHeight = 80 * imgHeight / imgWidth;
                        imgWidth = 80;
                    }

                    int left = isSend ? (int)(_pdfPage.Width - 130 - imgWidth) : 130;

                    _pdfGfx.DrawImage(imgHead, left, _pageOffset, imgWidth, imgHeight);
                    _pageOffset += imgHeight;
                }
            }
        }

        private void AddImageRemarkMsg(string attachUri, string msgText, bool isSend)
        {
            if (!string.IsNullOrEmpty(attachUri))
            {
                // A missing or unreadable file throws. The caller logs the error and skips the
                // rest of the message.
                XImage img = XImage.FromFile(attachUri);
                int imgWidth = img.PixelWidth;
                int imgHeight = img.PixelHeight;
                if (img.PixelWidth > 80)
                {
                    imgHeight = 80 * imgHeight / imgWidth;
                    imgWidth = 80;
                }
                int paddingPX = 20;
                int left = isSend ? (int)(_pdfPage.Width - 130 - imgWidth) : 130 + paddingPX;

                int contentWidth = 0;
                int contentHeight = 24;

                XFont xfont = BulidFont(null, msgText, 12);
                FormattedText fText = new FormattedText(msgText,
                    System.Globalization.CultureInfo.CurrentUICulture,
                    System.Windows.FlowDirection.LeftToRight,
                    new Typeface(new System.Windows.Media.FontFamily(xfont.FontFamily.Name),
                        FontStyles.Normal,
                        FontWeights.Regular,
                        FontStretches.Normal), 12,
                        System.Windows.Media.Brushes.Black);

                if (fText != null)
                {
                    contentWidth = (int)fText.Width + 10;
                }

                if (contentWidth > imgWidth)
                {
                    // The integer ratio is taken before multiplying, so the text height grows in
                    // whole 24-point steps. For example, text 170 wide with an 80-wide image gives
                    // 170/80 = 2, so the height is 48.
                    contentHeight = contentWidth / imgWidth * contentHeight;
                    contentWidth = imgWidth;
                }

                // The bubble height is the image, plus 20 padding, plus the text height, plus 5.
                // The offset below advances by the same sum, so the next message starts under the
                // bubble.
                CheckOverHeight(imgHeight + paddingPX + contentHeight + 5);
                DrawMsgBubble(imgHeight + paddingPX + contentHeight + 5, imgWidth + paddingPX, isSend);
                _pdfGfx.DrawImage(img, (left - paddingPX / 2), _pageOffset + paddingPX / 2, imgWidth, imgHeight);
                // The bubble and the offset already include the text height even when there is no
                // text.
                if (msgText != null)
                {
                    _pdfxTf.DrawString(msgText, xfont,
                        MsgColor,
                        new XRect(left - paddingPX / 2, _pageOffset + imgHeight + paddingPX / 2,
                            contentWidth, contentHeight),
                        XStringFormats.TopLeft);
                }
                _pageOffset += imgHeight + paddingPX + contentHeight + 5;
            }
        }

        private void AddThumbnail(string attachUri, bool isSend)
        {
            if (!string.IsNullOrEmpty(attachUri))
            {
                // The video thumbnail comes from the Windows shell for the attached file and is
                // passed to PdfSharp as a BMP stream.
				MemoryStream ms = new MemoryStream();
                using (var thumb = ShellFile.FromFilePath(attachUri).Thumbnail.Bitmap)
                {
                    thumb.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                ms.Position = 0;
                XImage img = XImage.FromStream(ms);
                int imgWidth = img.PixelWidth;
                int imgHeight = img.PixelHeight;
                if (img.PixelWidth > 80)
                {
                    imgHeight = 80 * imgHeight / imgWidth;
                    imgWidth = 80;
                }
                int left = isSend ? (int)(_pdfPage.Width - 130 - imgWidth) : 130;
                _pdfGfx.DrawImage(img, left, _pageOffset, imgWidth, imgHeight);
                _pageOffset += imgHeight;
            }

        }

        private void AddCallMsg(string msgText)
        {
            int contentWidth = 0;
            int contentHeight = 20;
            FormattedText fText = new FormattedText(msgText,
            System.Globalization.CultureInfo.CurrentUICulture,
            System.Windows.FlowDirection.LeftToRight,
            new Typeface(new System.Windows.Media.FontFamily(BulidFont(null, msgText, 12).FontFamily.Name),
                FontStyles.Normal,
                FontWeights.Regular,
                FontStretches.Normal), 10,System.Windows.Media.Brushes.Black);
            if (fText != null)
            {
                contentWidth = (int)fText.Width + 10;
            }
            if (contentWidth > MaxWidth)
            {
                // The height is multiplied by the floored width/240 ratio. For example, width 500
                // gives 2*20 = 40 and the width is capped at 240.
                contentHeight = contentWidth / MaxWidth * contentHeight;
                contentWidth = MaxWidth;
            }
            CheckOverHeight(contentHeight);
            // The grey box is 20 wider than the measured text, to fit the 8x12 phone icon at +2
            // and the text starting at +24.
            _pdfGfx.DrawRectangle(SystemMsgBrush, new XRect((_pdfPage.Width - contentWidth) / 2, _pageOffset, contentWidth + 20, contentHeight));
            IconDefultUri = new Uri(DefultVoiceBlack);
            _pdfGfx.DrawImage(
                XImage.FromStream(
                Application.GetResourceStream(IconDefultUri).Stream),
                new XRect((_pdfPage.Width - contentWidth) / 2 + 2, _pageOffset + contentHeight / 2 - 6, 8,
                    12));
            _pdfxTf.DrawString(msgText, new XFont("Arial", 10, XFontStyle.Regular),
                XBrushes.Black,
                new XRect((_pdfPage.Width - contentWidth) / 2 + 24, _pageOffset + 4, contentWidth,
                    contentHeight),
                XStringFormats.TopLeft);
            _pageOffset += contentHeight;
        }



        private void AddFileMsg(string msgText, bool isSend, string fileUri)
        {
            //计算高度
            int contentWidth = 0;
            int contentHeight = 30;
            int left = 130;
            XFont xfont = BulidFont(null, msgText, 12);
            FormattedText fText = new FormattedText(msgText,
                System.Globalization.CultureInfo.CurrentUICulture,
                System.Windows.FlowDirection.LeftToRight,
                new Typeface(new System.Windows.Media.FontFamily(xfont.FontFamily.Name),
                    FontStyles.Normal,
                    FontWeights.Regular,
                    FontStretches.Normal), 12,
                    System.Windows.Media.Brushes.Black);

            if (fText != null)
            {
                contentWidth = (int)fText.Width + 10;
            }

            // The cap is triggered above 216 but the width is set to 240, and the height grows in
            // proportion. For example, 300 gives 30*300/240 = 37.
            if (contentWidth > 216)
            {
                contentHeight = contentWidth * contentHeight / MaxWidth;
                contentWidth = MaxWidth;
            }
            if (isSend)
                left = (int)(_pdfPage.Width - 130 - contentWidth);
            CheckOverHeight(contentHeight);
            //画泡泡
            DrawMsgBubble(
                contentHeight,
                contentWidth ,
                isSend);
            IconDefultUri = new Uri(fileUri);
            _pdfGfx.DrawImage(
                XImage.FromStream(
                Application.GetResourceStream(IconDefultUri).Stream),
                new XRect(left+5, _pageOffset + contentHeight / 2 - 12, 20,24));
            _pdfxTf.DrawString(msgText, xfont,
                 XBrushes.Black,
                new XRect(left + 40, _pageOffset + 2,
                    contentWidth - 40, contentHeight),
                XStringFormats.TopLeft);
            _pageOffset += contentHeight;

        }

        private void AddSystemMsg(string msgText)
        {
            //计算高度
            int contentWidth = 0;
            int contentHeight = 24;
            XFont xfont = BulidFont(null, msgText, 12);
            FormattedText fText = new FormattedText(msgText, 
                System.Globalization.CultureInfo.CurrentUICulture,
                System.Windows.FlowDirection.LeftToRight,
                new Typeface(new System.Windows.Media.FontFamily(xfont.FontFamily.Name),
                    FontStyles.Normal,
                    FontWeights.Regular,
                    FontStretches.Normal), 12,
                    System.Windows.Media.Brushes.Black);
            if (fText != null)
            {
                contentWidth = (int)fText.Width + 10;
            }
            if (contentWidth > MaxWidth)
            {
                // The height is multiplied by the rounded-up width/240 ratio of 24-point lines.
                contentHeight = (contentWidth + MaxWidth - 1) / MaxWidth * contentHeight;
                contentWidth = MaxWidth;
            }
            CheckOverHeight(contentHeight);
            _pdfGfx.DrawRectangle(SystemMsgBrush, new XRect((_pdfPage.Width - contentWidth) / 2, _pageOffset, contentWidth, contentHeight));
            _pdfxTf.DrawString(msgText, xfont,
                XBrushes.Black,
                new XRect((_pdfPage.Width - contentWidth) / 2 + 2, _pageOffset + 2, contentWidth, contentHeight),
                XStringFormats.TopLeft);
            _pageOffset += contentHeight;
        }

        /// <summary>
        /// 加载图片资源
        /// </summary>
        private void AddImageMsg(string attachUri, bool isSend)
        {
            if (!string.IsNullOrEmpty(attachUri))
            {
                XImage img = XImage.FromFile(attachUri);
                int imgWidth = img.PixelWidth;
                int imgHeight = img.PixelHeight;
                if (img.PixelWidth > 80)
                {
                    imgHeight = 80 * imgHeight / imgWidth;
                    imgWidth = 80;
                }
                CheckOverHeight(imgHeight);
                int left = isSend ? (int)(_pdfPage.Width - 130 - imgWidth) : 130;
                _pdfGfx.DrawImage(img, left, _pageOffset, imgWidth, imgHeight);
                _pageOffset += imgHeight;
            }
        }


        /// <summary>
        /// 添加文本消息
        /// </summary>
        private void AddTextMsg(string msgText, bool isSend)
        {
            //计算高度
            int contentWidth = 0;
            int left = 130;
            int height = 24;
            XFont xfont = BulidFont(null, msgText, 12);
            FormattedText fText = new FormattedText(msgText,
                System.Globalization.CultureInfo.CurrentUICulture,
                System.Windows.FlowDirection.LeftToRight,
                new Typeface(new System.Windows.Media.FontFamily(xfont.FontFamily.Name),
                    FontStyles.Normal,
                    FontWeights.Regular,
                    FontStretches.Normal), 12,
                    System.Windows.Media.Brushes.Black);

            if (fText != null)
            {
                contentWidth = (int)fText.Width + 10;
            }

            if (contentWidth > MaxWidth)
            {
                // The height grows in whole 24-point lines, with the ratio rounded up before
                // multiplying. Width 250 gives 2, so 48. Width 500 gives 3, so 72, and the width
                // is capped at 240.
                height = (contentWidth + MaxWidth - 1) / MaxWidth * height;
                contentWidth = MaxWidth;
            }
            left = isSend ? (int)(_pdfPage.Width - 130 - contentWidth) : left;
            CheckOverHeight(height);
            // With null text, nothing is drawn and the offset does not move, but the page break
            // check above may still have started a new page.
            if (msgText != null)
            {
                //画泡泡
                DrawMsgBubble(
                    height,
                    contentWidth,
                    isSend);
                // The text box is 10 narrower than the bubble, and together with the +5 inset this
                // leaves 5 points of padding on each side.
                contentWidth -= 10;
                _pdfxTf.DrawString(msgText, xfont,
                    MsgColor,
                    new XRect(left + 5, _pageOffset + 5,
                        contentWidth, height),
                    XStringFormats.TopLeft);
                _pageOffset += height;
            }
        }

        /// <summary>
        /// 加载图标
        /// </summary>
        private void AddIconMsg(string IconPath, bool isSend)
        {
            XImage imgHead;
            if (IconPath == null)
            {
                // Without an icon path, the bundled default user image is used.
                imgHead = XImage.FromStream(Application.GetResourceStream(new Uri(DefultHead)).Stream);
            }
            else
            {
                imgHead = XImage.FromFile(IconPath);
            }


            // The avatar sits 80 points from the left edge, or is mirrored to the right edge for
            // sent messages. Bubbles use a 130-point margin, which leaves room for the 30-point
            // avatar.
            int left = 80;
            int width = 30;
            if (isSend)
                left = (int)(_pdfPage.Width - left - width);

            CheckOverHeight(width);
            // Drawing the avatar does not advance _pageOffset, so the bubble drawn next starts
            // level with the avatar's top.
            _pdfGfx.DrawImage(imgHead, left, _pageOffset, width, width);

            //画圆形的头像框
            XGraphicsPath path = new XGraphicsPath();
            path.FillMode = XFillMode.Alternate;
            path.AddEllipse(left, _pageOffset, width, width);
            left--;
            // This changes the shared _pageOffset and it is not restored, so each avatar leaves
            // the offset one point higher for the message drawn next.
            _pageOffset--;
            width += 2;
            path.AddLine(left, _pageOffset + width, left, _pageOffset);
            path.AddLine(left, _pageOffset, left + width, _pageOffset);
            path.AddLine(left + width, _pageOffset, left + width, _pageOffset + width);

            path.CloseFigure();
            path.AddLine(left + width, _pageOffset + width, left, _pageOffset + width);
            _pdfGfx.DrawPath(new XPen(XColors.Transparent, 0), XBrushes.White, path);

        }

        /// <summary>
        /// 加载时间
        /// </summary>
        private void AddMsgDate(string msgDateStr)
        {
            //绘制字符串  
            DrawString(_pdfGfx, msgDateStr,
                XBrushes.Black,
                new XRect((_pdfPage.Width - 300) / 2, _pageOffset, 300, 15),
                XStringFormats.Center);
        }

        /// <summary>
        /// 检查是否超过高度，如超过则分页
        /// </summary>
        private void CheckOverHeight(int height)
        {
            // Starts a new page when the next block would reach the page bottom. The graphics and
            // text formatter are rebuilt, so every later draw goes to the new page, and the offset
            // restarts at 20 rather than SingleHeight because the title is drawn only on the first
            // page.
            if (_pageOffset + height >= _pdfPage.Height)
            {
                _pdfPage = _pdfDoc.AddPage();
                _pdfGfx = XGraphics.FromPdfPage(_pdfPage);
                _pdfxTf = new XTextFormatter(_pdfGfx);
                _pageOffset = 20;
            }
        }


        /// <summary>
        /// Draws only the bubble shape and does not move _pageOffset, so callers must add the
        /// height themselves. The horizontal position repeats the 130-point margin rule that
        /// callers use for their content, and the two must stay in step.
        /// </summary>
        private void DrawMsgBubble(int height, int width, bool isSend)
        {
            //泡泡框
            int r = 1;
            double rfill = 0.1;
            double rline = 1;
            double rline2 = 3;
            int left = isSend ? (int)(_pdfPage.Width - 130 - width) : 130;
            XGraphicsPath path = new XGraphicsPath();
            path.FillMode = XFillMode.Alternate;

            XPoint Point_one_center = new XPoint(left + r, _pageOffset);
            XPoint Point_two_center = new XPoint(left + width - r, _pageOffset);
            XPoint Point_three_center = new XPoint(left + r, _pageOffset + height);
            XPoint Point_four_center = new XPoint(left + width - r, _pageOffset + height);
            XPoint Point_one_far = new XPoint(left, _pageOffset + r);
            XPoint Point_two_far = new XPoint(left, _pageOffset + height - r);
            XPoint Point_three_far = new XPoint(left + width, _pageOffset + r);
            XPoint Point_four_far = new XPoint(left + width, _pageOffset + height - r);

            path.AddLine(Point_one_center, Point_two_center);
            // Sent bubbles get a square top-right corner and received bubbles a square top-left
            // corner, so the corner points toward the speaker. The other corners are short curves,
            // because r is only 1.
            if (isSend)
            {
                path.AddLine(Point_two_center, new XPoint(left + width, _pageOffset));
                path.AddLine(new XPoint(left + width, _pageOffset), Point_three_far);
                path.AddClosedCurve(new XPoint[] { Point_one_far, Point_one_center }, rline);
            }
            else
            {
                path.AddLine(Point_one_far, new XPoint(left, _pageOffset));
                path.AddLine(new XPoint(left, _pageOffset), Point_one_center);
                path.AddClosedCurve(new XPoint[] { Point_two_center, Point_three_far }, rline2);
            }
            path.AddLine(Point_three_far, Point_four_far);
            path.AddClosedCurve(new XPoint[] { Point_four_far, Point_four_center }, rfill);
            path.AddLine(Point_four_center, Point_three_center);
            path.AddClosedCurve(new XPoint[] { Point_three_center, Point_two_far }, rfill);
            path.AddLine(Point_two_far, Point_one_far);

            _pdfGfx.DrawPath(new XPen(XColors.Transparent, 0), new XSolidBrush(BubbleColor), path);
        }



        public override void HistoryToPrint()
        {
            // Exports into the application cache folder and then prints the files under it that
            // this run wrote.
            _savePath = ApplicationTool.GetExportDocPath(ApplicationTool.GetApplicationCachePath(), "Chat");
            DateTime printStart = DateTime.Now;
            HistoryToExport();
            // Completion is reported before the print dialog opens, even if the export was
            // stopped.
            ExportComleteEvent(true);
            try
            {
                System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog();
                dialog.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
                foreach (PaperSize item in dialog.PrinterSettings.PaperSizes)
                {
                }

                dialog.AllowSelection = true;
                dialog.AllowSomePages = true;
                // Printing happens only when the user confirms the dialog. Each file is printed in
                // the order the directory listing returns.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (var item in Directory.GetFiles(_savePath, "*.*", SearchOption.AllDirectories))
                    {
                        if (File.GetLastWriteTime(item) >= printStart)
                            PrintPdf(item);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

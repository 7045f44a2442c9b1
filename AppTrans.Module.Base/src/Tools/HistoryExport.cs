/*
 * Shared base for exporting selected chat and call history to files or a printer, where
 * HistoryToExport and HistoryToPrint are empty virtual hooks. CheckItemCount fills _itemCount and
 * _count, progress is reported as _index over _count through the progress event, and StopExportDoc
 * raises stopFlag and counts unprocessed conversations as errors. The helpers also pick a font
 * that can render each string for PdfSharp drawing, copy attachments and static images into the
 * output folder, choose a file name that does not clash, and send a finished PDF to the default
 * printer through the shell.
 */
using AppTrans.Interactive.EventMessage;
using AppTrans.Module.Base.Tools.HtmlModel;
using calriVio.Interactive.Models.SocialModel;
using PdfSharp.Drawing;
using PdfSharp.Extensions;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using System.Windows.Threading;

namespace AppTrans.Module.Base.Tools
{
    public class HistoryExport
    {
        /// <summary>
        /// _font is cached between DrawString calls and replaced only when it cannot render the
        /// next text.
        /// </summary>
        private XFont _font;
        /// <summary>
        /// _itemCount counts checked messages and calls, _count counts conversations with at least
        /// one checked item and is the progress denominator, and _index counts conversations
        /// processed so far.
        /// </summary>
        private int _itemCount = 0;
        public int _count = 0;
        public int _index = 0;
        /// <summary>
        /// _errorCount is set by StopExportDoc to the number of conversations not yet processed.
        /// </summary>
        public int _errorCount = 0;
        public bool isShowTips;
        /// <summary>
        /// stopFlag is set by StopExportDoc and never cleared by this class.
        /// </summary>
        public bool stopFlag;
        public SocialDetailModel socialDetailModel
        {
            get; set;
        }
        public string _savePath { get; set; }

        public event TransferProgressEvent.TransferProgressValueHandle _progressValueEvent;

        public event TransferProgressEvent.TransferCompleteHandle __ExportComleteEvent;

        /// <summary>
        /// 导入PDF
        /// </summary>
        public virtual void HistoryToExport()
        {

        }
        public virtual void ProgressValueEvent()
        {
            // Integer percentage: _index 3 of _count 8 gives 37. _count must be above zero,
            // because integer division by zero throws.
            _progressValueEvent?.Invoke(_index * 100 / _count);
        }
        public virtual void ExportComleteEvent(bool msg)
        {
            __ExportComleteEvent?.Invoke(msg);
        }

        public void StopExportDoc()
        {
            stopFlag = true;

            // Example: with _count 10 and _index 4, the 6 remaining conversations are counted as
            // errors.
            _errorCount = _count - _index;
        }
        /// <summary>
        /// 构建可用的PDF字体
        /// </summary>
        /// <param name="xFont"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public XFont BulidFont(XFont xFont, string text, double size)
        {
            // The search order is the given font, then TrueType files beside the executable, then
            // those in the Windows font folder. Only .ttf files are loaded, and a font is returned
            // early only when its IsSupport check passes for the text.
            if (xFont != null && xFont.IsSupport(text))
            {
                return xFont;
            }
            //创建字体集合
            PrivateFontCollection privateFonts = new System.Drawing.Text.PrivateFontCollection();
            // 创建PDF字库选项,madidy:用来处理中文字体乱码问题
            XPdfFontOptions options = new XPdfFontOptions(PdfFontEncoding.Unicode);

            //导入自定义字体
            foreach (string item in Directory.GetFiles(Application.StartupPath))
            {
                if (item.ToLower().EndsWith(".ttf"))
                    privateFonts.AddFontFile(item);

            }
            XFont font = null;
            //优先使用程序目录下的字体
            foreach (FontFamily item in privateFonts.Families)
            {
                font = new XFont(item, size, XFontStyle.Regular, options);
                if (font.IsSupport(text)) { return font; }
            }
            // System fonts are added to the same collection, so the next loop revisits the
            // program's fonts along with the system ones; unlike the first loop, it skips fonts
            // that fail to build.
            foreach (string item in Directory.GetFiles(@"C:\Windows\Fonts"))
            {
                if (item.ToLower().EndsWith(".ttf"))
                    privateFonts.AddFontFile(item);

            }
            foreach (FontFamily item in privateFonts.Families)
            {
                try
                {
                    font = new XFont(item, size, XFontStyle.Regular, options);
                    if (font.IsSupport(text)) { return font; }
                }
                catch (Exception)
                {

                }
            }
            // When no font supports the text, the most recently assigned font is returned, or null
            // if none was ever built.
            return font;
        }


        /// <summary>
        /// 自定义的写字方法，自动识别对应Font
        /// </summary>
        /// <param name="XGfx"></param>
        /// <param name="Text"></param>
        /// <param name="brush"></param>
        /// <param name="layoutRectangle"></param>
        /// <param name="format"></param>
        public void DrawString(XGraphics XGfx, string Text, XBrush brush, XRect layoutRectangle, XStringFormat format)
        {
            // Null text becomes empty so that the font check and the drawing both receive a
            // string.
            if (string.IsNullOrEmpty(Text))
            {
                Text = "";
            }
            // Every string is drawn at size 12. The cached font is kept only while it can render
            // the text, so switching between scripts reloads the font files.
            _font = BulidFont(_font, Text, 12);
            XGfx.DrawString(Text, _font, brush, layoutRectangle, format);
        }

        public virtual void HistoryToPrint()
        {

        }

        /// <summary>
        /// 打印PDF
        /// </summary>
        /// <param name="pdfPath"></param>
        public void PrintPdf(string pdfPath)
        {
            try
            {
                //获取默认打印机
                PrintDocument print = new PrintDocument();
                // PaperSize dimensions are in hundredths of an inch, so 827 by 1169 is 8.27 by
                // 11.69 inches, the A4 size; the margins below are 0.05 inch.
                foreach (PaperSize ps in print.PrinterSettings.PaperSizes)
                {
                    if (ps.PaperName.Equals("A4"))
                    {
                        print.DefaultPageSettings.PaperSize = new PaperSize(ps.PaperName, 827, 1169);
                    }
                }

                print.DefaultPageSettings.Margins = new Margins(5, 5, 5, 5);
                // Printing is handed to whatever program the shell associates with the print verb
                // for the file; the arguments carry the file path and the default printer name.
                Process proc = new Process();
                //实例化一个开始前的信息
                ProcessStartInfo procStartInfo = new ProcessStartInfo();
                //指定程序是否在窗口中打开
                procStartInfo.CreateNoWindow = true;
                //隐藏窗口
                procStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                //设置操作系统外壳设置启动进程
                procStartInfo.UseShellExecute = true;
                //要打印的文件
                procStartInfo.FileName = pdfPath;
                //打印这个pdf
                procStartInfo.Verb = "print";
                //静默打印参数
                procStartInfo.Arguments = "/p /h \"" + pdfPath + "\" \"" + print.PrinterSettings.PrinterName + "\"";

                proc.StartInfo = procStartInfo;
                //开始
                proc.Start();
                // Blocks the caller until the launched process exits.
                proc.WaitForExit();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 清除导出PDF的临时文件
        /// </summary>
        public void CleanExportPath()
        {

        }

        /// <summary>
        /// 导出附件，构造实际存在的附件路径
        /// </summary>
        public void ExportAttachment(string savePath, List<ChatHistoryExport.ChatModel> chats)
        {
            // Walks by index because entries are removed in place; after each RemoveAt, i is
            // decremented so the element that moved into slot i is examined next. Entries with a
            // non-empty SameChatList are left untouched.
            for (int i = 0; i < chats.Count; i++)
            {
                if (chats[i].SameChatList.Count > 0)
                {
                    continue;
                }
                ChatHistoryExport.ChatModel chatModel = chats[i];
                if (!string.IsNullOrEmpty(chatModel._attachmentRealPath) && File.Exists(chatModel._attachmentRealPath))
                {
                    string subFix = "";
                    if (!string.IsNullOrEmpty(chatModel._attachmentFileName))
                    {
                        subFix = Path.GetExtension(chatModel._attachmentFileName);
                    }
                    // Each copy gets a fresh 32-character hex GUID name plus the original
                    // extension, so copies never collide; for example, photo.jpg becomes
                    // <guid>.jpg.
                    chatModel.AttachmentPath = Path.Combine(savePath, Guid.NewGuid().ToString("N") + subFix);
                    try
                    {
                        if (!Directory.Exists(savePath))
                        {
                            Directory.CreateDirectory(savePath);
                        }
                        // If the copy or the folder creation throws, the catch removes the chat
                        // from the list.
                        File.Copy(chatModel._attachmentRealPath, chatModel.AttachmentPath);
                        // A missing thumbnail falls back to the copied attachment.
                        if (string.IsNullOrEmpty(chatModel.ThumbnailPath))
                        {
                            chatModel.ThumbnailPath = chatModel.AttachmentPath;
                        }
                    }
                    catch (Exception)
                    {

                        chats.RemoveAt(i);
                        i--;
                    }
                }
                else
                {
                    // Without a readable attachment, a chat is kept only if it has message text
                    // and is not a CENTER entry.
                    if (string.IsNullOrEmpty(chatModel.ChatMessage) || chatModel.ChatType == ChatHistoryExport.ChatType.CENTER)
                    {
                        chats.RemoveAt(i);
                        i--;
                    }
                }
                // Runs for removed chats as well, through the local reference.
                chatModel.ThumbnailPath = chatModel.ThumbnailPath?.Replace("saveFolder", ".");
            }
        }

        public void ExportResource(string savePath)
        {
            try
            {
                // Copies every file in the img folder beside the executable directly into
                // savePath. Any exception, including File.Copy meeting an existing file, ends the
                // copying silently and leaves the remaining files uncopied.
                Directory.CreateDirectory(savePath);
                DirectoryInfo dir = new DirectoryInfo(Path.Combine(Application.StartupPath, "img"));
                foreach (FileInfo file in dir.GetFiles())
                {
                    File.Copy(file.FullName, Path.Combine(savePath, file.Name));
                }
            }
            catch (Exception)
            {


            }

        }

        /// <summary>
        /// 检查所有选中的item数量
        /// </summary>
        /// <returns></returns>
        public bool CheckItemCount()
        {
            // Totals accumulate on the instance fields and are never reset, so a second call adds
            // to them. socialDetailModel must be set, because only its collections are
            // null-checked. Example: chats with 3 and 0 checked messages plus a call list with 1
            // checked call give _itemCount 4 and _count 2.
            socialDetailModel.ChatCollection?.ForEach(I =>
            {
                int itemCount = _itemCount;
                I.MsgList.ForEach(m => { if (m.IsChecked == true) { _itemCount++; } });
                if (_itemCount > itemCount)
                {
                    _count++;
                }
            });
            socialDetailModel.CallCollection?.ForEach(I =>
            {
                int itemCount = _itemCount;
                I.CallList.ForEach(m => { if (m.IsChecked == true) { _itemCount++; } });
                if (_itemCount > itemCount)
                {
                    _count++;
                }
            });
            // True means nothing is selected.
            return _itemCount <= 0;
        }

        /// <summary>
        /// 获取新的导出文件路径
        /// </summary>
        /// <param name="path">路径 移除后缀</param>
        /// <param name="sufix">文件后缀</param>
        /// <returns></returns>
        public string GetNewSavePath(string path, string sufix)
        {
            // path carries no extension. For example, with report.pdf and report(1).pdf present,
            // report(2).pdf is returned; the counter restarts at 1 on each call.
            string newPath = path;
            if (File.Exists(path + sufix))
            {
                int i = 1;
                while (File.Exists(newPath + sufix))
                {
                    newPath = path + "(" + i.ToString() + ")";
                    i++;
                }


            }
            return newPath + sufix;
        }
    }
}

/*
 * Renders each selected call group as a separate PDF with PdfSharp, and can also print the output.
 * _pdfDoc, _pdfPage and _pdfGfx hold the document, page and graphics currently being drawn.
 * CreateGroupPdfDocument must run before AddSocialCallList for a group, and SavePdfDocument after
 * it. AddSocialCallList lays out one row per call and starts a new page when the current one is
 * full, and its helpers draw into _pdfGfx at the row's y offset. HistoryToPrint exports into a
 * cache folder and then sends the files there to the printer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calriVio.Interactive.Models.SocialModel;
using calriVio.Utilities.PTApplication;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace AppTrans.Module.Base.Tools
{
    public class CallHistoryToPDF : HistoryExport
    {
        /// <summary>
        /// Replaced for each group, and the page and graphics are replaced again whenever a page
        /// overflows.
        /// </summary>
        private PdfDocument _pdfDoc;

        private XGraphics _pdfGfx;

        private PdfPage _pdfPage;

        public CallHistoryToPDF(string savePath)
        {
            this._savePath = savePath;
        }

        public CallHistoryToPDF()
        {
        }

        public override void HistoryToExport()
        {
            base.HistoryToExport();

            // With no collection, the method returns before _count is set and writes nothing.
            if (socialDetailModel.CallCollection == null)
            {
                return;
            }

            if (this._savePath == null)
            {
                this._savePath = ApplicationTool.GetExportDocPath(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Calls");
            }

            this._count = socialDetailModel.CallCollection.Count((SocialCallGroupModel prop) => prop.IsChecked != false);

            foreach (SocialCallGroupModel callGroup in socialDetailModel.CallCollection)
            {
                // A null IsChecked is exported, and the progress total counts it too.
                if (callGroup.IsChecked != false)
                {
                    // A group whose CallList is null still gets a one-page PDF containing only its
                    // title banner.
                    this.CreateGroupPdfDocument(callGroup);
                    if (callGroup.CallList != null)
                    {
                        int index = 0;
                        foreach (SocialCallModel call in callGroup.CallList)
                        {
                            this.AddSocialCallList(call, ref index);
                            // Progress is raised once per call in the list, including calls that
                            // AddSocialCallList skips.
                            base.ProgressValueEvent();
                        }
                    }
                    this._index++;
                    // The stop check comes after the group is drawn and counted, so a stopped
                    // group is built but never saved.
                    if (this.stopFlag)
                    {
                        break;
                    }
                    this.SavePdfDocument(this._savePath, callGroup.CallTitle);
                }
            }
            if (this.stopFlag)
            {
                this.CleanExportPath();
            }
        }

        private void CreateGroupPdfDocument(SocialCallGroupModel CallGroup)
        {
            this._pdfDoc = new PdfDocument();
            this._pdfDoc.Info.Title = "Call History";
            this._pdfPage = this._pdfDoc.AddPage();
            this._pdfGfx = XGraphics.FromPdfPage(this._pdfPage);
            XPdfFontOptions xPdfFontOptions = new XPdfFontOptions(PdfFontEncoding.Unicode);
            int width = 300;
            int height = 30;
            int radius = 20;
            // Centers a 300-wide banner at y 20; on a page 595 points wide its left edge is (595 -
            // 300) / 2 = 147.5.
            this._pdfGfx.DrawRoundedRectangle(XBrushes.LightGray, (double)(this._pdfPage.Width - width) / 2.0, 20.0, (double)width, (double)height, (double)radius, (double)radius);
            this.DrawString(this._pdfGfx, CallGroup.CallTitle, XBrushes.Black, new XRect((double)(this._pdfPage.Width - width) / 2.0, 20.0, (double)width, (double)height), XStringFormats.Center);
        }

        /// <summary>
        /// Does nothing for a null or empty path; any exception from saving is rethrown to the
        /// caller.
        /// </summary>
        private void SavePdfDocument(string savePath, string title)
        {
            try
            {
                if (!string.IsNullOrEmpty(savePath))
                {
                    // The title is appended after a backslash, so a null title leaves only the
                    // folder path plus a backslash as the base name.
                    savePath = base.GetNewSavePath(savePath + "\\" + title, ".pdf");

                    this._pdfDoc.Save(savePath);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Only calls explicitly unchecked are skipped; a null IsChecked is drawn. index is the row
        /// number on the current page and is shared with the caller's loop through ref.
        /// </summary>
        private void AddSocialCallList(SocialCallModel socialCall, ref int index)
        {
            if (socialCall.IsChecked == false)
            {
                return;
            }
            // The counter is incremented before the check, so the first row on page one is row 1
            // at y 100, below the banner. On an 842-point-high page, (842 - 50) / 50 = 15.84, so
            // rows 1 to 15 fit. The 16th resets index to 0 on a new page, drawing at y 50.
            if (++index > ((double)this._pdfPage.Height - 50.0) / 50.0)
            {
                this._pdfGfx.Dispose();
                this._pdfPage = this._pdfDoc.AddPage();
                this._pdfGfx = XGraphics.FromPdfPage(this._pdfPage);
                index = 0;
            }
            // Rows are 50 points apart: the icon, number and date share rowY, and the separator is
            // drawn 25 points lower.
            int rowY = 50 * index + 50;
            this.AddPhoneImg(rowY, socialCall.CallType);
            this.AddPhoneNumber(rowY, socialCall.PhoneNumber, socialCall.CallType);
            this.AddCallDate(rowY, socialCall.DatetimeStr);
            this.AddBottomLine(rowY + 25);
        }

        private void AddPhoneNumber(int offset, string text, AppTrans.Interactive.Enums.SocialApp.CallEnum callEnum)
        {
            XBrush brush = XBrushes.Black;
            // Missed voice and missed video calls are drawn in red, and all other types in black.
            if (callEnum == AppTrans.Interactive.Enums.SocialApp.CallEnum.Missed_Video || callEnum == AppTrans.Interactive.Enums.SocialApp.CallEnum.Missed)
            {
                brush = XBrushes.Red;
            }
            this.DrawString(this._pdfGfx, text, brush, new XRect(80.0, (double)offset, 450.0, 20.0), XStringFormats.CenterLeft);
        }

        private void AddCallDate(int offset, string text)
        {
            // The date is right-aligned in a box from x 48 to 498, while the number is
            // left-aligned from x 80.
            this.DrawString(this._pdfGfx, text, XBrushes.Black, new XRect(48.0, (double)offset, 450.0, 20.0), XStringFormats.CenterRight);
        }

        private void AddBottomLine(int offset)
        {
            this._pdfGfx.DrawLine(XPens.LightGray, new XPoint(48.0, (double)offset), new XPoint(550.0, (double)offset));
        }

        /// <summary>
        /// Maps each call type to a themed pack URI icon; Unknow and any unlisted value use the
        /// incoming-call image.
        /// </summary>
        private void AddPhoneImg(int offset, AppTrans.Interactive.Enums.SocialApp.CallEnum callEnum)
        {
            string path = string.Empty;
            switch (callEnum)
            {
                case AppTrans.Interactive.Enums.SocialApp.CallEnum.Incoming:
                    path = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/callIn.png";
                    break;
                case AppTrans.Interactive.Enums.SocialApp.CallEnum.Outgoing:
                    path = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/callOut.png";
                    break;
                case AppTrans.Interactive.Enums.SocialApp.CallEnum.Outgoing_Video:
                    path = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/mediaCallOut.png";
                    break;
                case AppTrans.Interactive.Enums.SocialApp.CallEnum.Unknow:
                    path = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/callIn.png";
                    break;
                case AppTrans.Interactive.Enums.SocialApp.CallEnum.Incomi_Video:
                    path = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/mediaCallIn.png";
                    break;
                case AppTrans.Interactive.Enums.SocialApp.CallEnum.Missed:
                    path = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/noPhone.png";
                    break;
                case AppTrans.Interactive.Enums.SocialApp.CallEnum.Missed_Video:
                    path = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/mediaCallNo.png";
                    break;
                default:
                    path = "pack://application:,,,/AppTrans.Theme.Default;component/Images/AppTrans/AppRestore/SocialDetail/callIn.png";
                    break;
            }
            // Any exception while reading, decoding or drawing the image is ignored, leaving the
            // row without an icon.
            System.Windows.Resources.StreamResourceInfo resourceStream = System.Windows.Application.GetResourceStream(new System.Uri(path));
            try
            {
                using (Stream stream = resourceStream.Stream)
                using (var image = XImage.FromStream(stream))
                {
                    this._pdfGfx.DrawImage(image, new XRect(60.0, (double)offset, 12.0, 12.0));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Exports into the cache "call" folder, so the print step picks up files from there rather
        /// than the user's folder.
        /// </summary>
        public override void HistoryToPrint()
        {
            this._savePath = ApplicationTool.GetExportDocPath(ApplicationTool.GetApplicationCachePath(), "call");

            HistoryToExport();
            base.ExportComleteEvent(true);
            using (PrintDialog printDialog = new PrintDialog())
            {
                printDialog.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
                printDialog.AllowSelection = true;
                printDialog.AllowSomePages = true;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // Every file in the folder and its subfolders is printed, whatever its
                    // extension.
                    string[] pdfFiles = Directory.GetFiles(this._savePath, "*.*", SearchOption.AllDirectories);
                    for (int i = 0; i < pdfFiles.Length; i++)
                    {
                        string pdfFile = pdfFiles[i];
                        base.PrintPdf(pdfFile);
                    }
                }
            }
        }
    }
}

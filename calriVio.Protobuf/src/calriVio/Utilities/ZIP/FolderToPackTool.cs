/*
 * Wraps SevenZipSharp to build and unpack archives, passing each operation's percentage on through
 * Progress and its completion through Finished. Every call creates a new compressor or extractor
 * and hooks the private handlers that forward those events, so subscribers see the events of
 * whichever call is running. The archive format comes from casting the caller's enum value, via
 * GetHashCode, to SevenZip's format enum, so the OperationOutType and OperationInType numbers must
 * match SevenZip's.
 */
using calriVio.Utilities.FileOperation;
using System;
using System.Diagnostics;
using System.IO;

namespace calriVio.Utilities.ZIP
{
    public class FolderToPackTool
    {
        //进度变化
        public event Action<double> Progress;

        #region 压缩方法
        //压缩完成
        public event Action Finished;

        public Boolean CompressFile(string source, string target, OperationOutType operation = OperationOutType.Tar)
        {
            var sevenZipCompressor = CreateSevenZipCompressor();
            sevenZipCompressor.ArchiveFormat = (SevenZip.OutArchiveFormat)operation.GetHashCode();
            sevenZipCompressor.CompressionLevel = SevenZip.CompressionLevel.High;
            // CompressFiles takes the archive path first and then the files to pack. The result is
            // true whenever a file exists at target afterwards.
            sevenZipCompressor.CompressFiles(target, source);
            return File.Exists(target);
        }

        /// <summary>
        /// 压缩文件夹的方法
        /// </summary>
        /// <param name="sourcePath">待扫描压缩的文件夹</param>
        /// <param name="savePath">压缩文件保存的位置(全路径名含文件名)</param>
        public Boolean CompressFolder(string sourcePath, string savePath, OperationOutType operation = OperationOutType.Tar, OperationLevelType level = OperationLevelType.High)
        {
            var sevenZipCompressor = CreateSevenZipCompressor();
            sevenZipCompressor.ArchiveFormat = (SevenZip.OutArchiveFormat)operation.GetHashCode();
            sevenZipCompressor.CompressionLevel = level == OperationLevelType.Low ? SevenZip.CompressionLevel.Fast : SevenZip.CompressionLevel.High;
            sevenZipCompressor.CompressDirectory(sourcePath, savePath);
            return File.Exists(savePath);
        }

        /// <summary>
        /// Both compress methods get their compressor here, so Progress and Finished are raised for
        /// either one.
        /// </summary>
        private SevenZip.SevenZipCompressor CreateSevenZipCompressor()
        {
            var sevenZipCompressor = new SevenZip.SevenZipCompressor();
            sevenZipCompressor.Compressing += SevenZipCompressor_Compressing;
            sevenZipCompressor.CompressionFinished += SevenZipCompressor_CompressionFinished;
            return sevenZipCompressor;
        }

        private void SevenZipCompressor_Compressing(object sender, SevenZip.ProgressEventArgs e)
        {
            // PercentDone is a percentage from 0 to 100, passed on as a double.
            Progress?.Invoke(e.PercentDone);
        }

        private void SevenZipCompressor_CompressionFinished(object sender, EventArgs e)
        {
            Finished?.Invoke();
        }

        #endregion

        #region 解压缩

        /// <summary>
        /// Failures during ExtractArchive are logged as trace warnings and thrown on to the caller,
        /// and the extractor is disposed in either case. The constructor runs outside the try, so
        /// errors from opening the archive propagate as well.
        /// </summary>
        public void Extration(string sourcePath, string toFoler, OperationInType operation = OperationInType.Tar)
        {
            var sevenZipCompressor = new SevenZip.SevenZipExtractor(sourcePath, (SevenZip.InArchiveFormat)operation.GetHashCode());
            sevenZipCompressor.Extracting += SevenZipCompressor_Extracting;
            sevenZipCompressor.ExtractionFinished += SevenZipCompressor_ExtractionFinished;
            try
            {
                sevenZipCompressor.ExtractArchive(toFoler);
            }
            catch (Exception e)
            {
                Trace.TraceWarning($"Extract file<{sourcePath}> exception: {e}");
                throw;
            }
            finally
            {
                sevenZipCompressor.Dispose();
            }
        }

        public void ExtrationSingleFile(string sourcePath, string fileName, string toFolderPath, SevenZip.InArchiveFormat format = SevenZip.InArchiveFormat.Tar)
        {
            // Reads the archive as format, Tar unless the caller names another. Dispose runs once
            // FileTool.CreateFile returns, so the extraction has to happen inside callbacks that run
            // before then.
            var sevenZipCompressor = new SevenZip.SevenZipExtractor(sourcePath, format);
            sevenZipCompressor.Extracting += SevenZipCompressor_Extracting;
            sevenZipCompressor.ExtractionFinished += SevenZipCompressor_ExtractionFinished;
            FileTool.CreateFile(toFolderPath,
                stream =>
                {
                    if (stream != null)
                    {
                        sevenZipCompressor.ExtractFile(fileName, stream);
                    }
                    else
                    {
                        // With no stream, nothing is extracted, but Finished is still raised so
                        // subscribers get a completion signal.
                        Finished?.Invoke();
                    }
                },
                erroe =>
                {
                    Trace.TraceError($"extration <{fileName}> of <{sourcePath}> failed: {erroe.exception}");
                }
                );           
            sevenZipCompressor.Dispose();
        }

        private void SevenZipCompressor_Extracting(object sender, SevenZip.ProgressEventArgs e)
        {
            Progress?.Invoke(e.PercentDone);
        }

        private void SevenZipCompressor_ExtractionFinished(object sender, EventArgs e)
        {
            Finished?.Invoke();
        }

        #endregion
    }
}

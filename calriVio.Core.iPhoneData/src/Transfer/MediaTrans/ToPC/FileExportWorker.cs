/*
 * Exports a list of device or PC files to PC paths like FileExporter, but raises no events:
 * outcomes show up only in trace output and in the bool that DeviceMediaToPC returns and
 * StartExport discards. The constructor stores the device and the caller's list, and StartExport
 * chooses the routine by TransTypeEnum. A device source is compressed when it is a folder and
 * copied when it is a file, and PC files are streamed by CopyFilesOnPC.
 */
using System.Collections.Generic;
using System.IO;
using calriVio.Core.iPhoneData.Transfer.Entity;

namespace calriVio.Core.iPhoneData.Transfer.MediaTrans.ToPC
{
    public class FileExportWorker
    {
        private IPod _iPod;
        private List<FileTransInfo> _fileExportInfoList;

        private const int bufferBytesOnPc = 1024 * 128;


        /// <summary>
        /// Setting this replaces the work list; it is needed after a media export, which leaves the
        /// field null.
        /// </summary>
        public List<FileTransInfo> FileExportInfoList
        {
            get { return _fileExportInfoList; }
            set { _fileExportInfoList = value; }

        }

        public FileExportWorker(IPod pod, List<FileTransInfo> exportFileList)
        {
            _iPod = pod;
            _fileExportInfoList = exportFileList;
        }


        #region ToPC

        /// <summary>
        /// Transfer Media,APP,iTunes file to PC.
        /// </summary>
        public void StartExport(TransTypeEnum transType)
        {
            // ExportApp leads to an empty method and unlisted values do nothing.
            switch (transType)
            {
                case TransTypeEnum.ExportMedia:
                    DeviceMediaToPC();
                    break;
                case TransTypeEnum.ExportApp:
                    DeviceAppToPC();
                    break;
                case TransTypeEnum.ExportiTunes:
                    iTunesFileToPC();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Transfer Device media file to PC.
        /// </summary>
        private bool DeviceMediaToPC()
        {
            // A null device is only traced as an error, and the bool it returns is discarded by
            // StartExport.
            if (_iPod == null)
            {
                System.Diagnostics.Trace.TraceError("export iPod is null");
                return false;
            }
            // A null or empty list skips the loop but still ends with the field nulled and true
            // returned.
            if (_fileExportInfoList != null && _fileExportInfoList.Count > 0)
            {
                foreach (FileTransInfo exportInfo in _fileExportInfoList)
                {
                    try
                    {
                        // The folder-or-file test runs on the device, so the target's extension
                        // plays no part. A source that is neither is logged and skipped.
                        if (_iPod.FileSystem.DirectoryExists(exportInfo.SourcePath))
                        {
                            DeviceZipClass deviceZip = new DeviceZipClass(_iPod);
                            deviceZip.CompressDeviceFolderFiles(exportInfo.SourcePath, exportInfo.TargetPath);
                        }
                        else if (_iPod.FileSystem.FileExists(exportInfo.SourcePath))
                        {
                            _iPod.FileSystem.CopyFileFromDevice(exportInfo.SourcePath, exportInfo.TargetPath);
                        }
                        else
                        {
                            System.Diagnostics.Trace.TraceInformation("file is miss---------" + exportInfo.SourcePath);
                        }
                    }
                    catch (IOException exp)
                    {
                        System.Diagnostics.Trace.TraceInformation("compress or copy device file exception" + exp.ToString());
                        return false;
                    }
                }
            }
            // Only the field is nulled; the caller's list object is unchanged.
            _fileExportInfoList = null;
            return true;
        }


        /// <summary>
        /// Transfer Device Application file to PC.
        /// </summary>
        private void DeviceAppToPC()
        {
        }

        /// <summary>
        /// Transfer iTunes file to PC.
        /// </summary>
        private void iTunesFileToPC()
        {
            if (_iPod == null)
            {
                System.Diagnostics.Trace.TraceInformation("export iPod is null");
                return;
            }
            if (_fileExportInfoList != null && _fileExportInfoList.Count > 0)
            {
                try
                {
                    foreach (FileTransInfo exportInfo in _fileExportInfoList)
                    {
                        // Missing PC sources are logged and skipped, and this path never nulls or
                        // clears the list.
                        if (File.Exists(exportInfo.SourcePath))
                        {
                            CopyFilesOnPC(exportInfo.SourcePath, exportInfo.TargetPath);
                        }
                        else
                        {
                            System.Diagnostics.Trace.TraceInformation("file is missing" + exportInfo.SourcePath);
                        }
                    }
                }
                catch (IOException copyErr)
                {
                    System.Diagnostics.Trace.TraceInformation("copy files on pc exception:" + copyErr.ToString());

                }
            }
        }

        #endregion

  
        /// <summary>
        /// Same block copy as in FileExporter: up to 128 KB per read until Read returns zero.
        /// File.Create truncates an existing target, and an IOException is logged, not rethrown.
        /// </summary>
        private void CopyFilesOnPC(string sourcePath, string targetPath)
        {
            try
            {
                using (FileStream readStream = File.OpenRead(sourcePath))
                {
                    using (FileStream writeStream = File.Create(targetPath))
                    {
                        byte[] buffer = new byte[bufferBytesOnPc];

                        while (true)
                        {
                            int read = readStream.Read(buffer, 0, buffer.Length);
                            if (read <= 0)
                            {
                                return;
                            }

                            writeStream.Write(buffer, 0, read);
                        }
                    }
                }
            }
            catch (IOException copyErr)
            {
                System.Diagnostics.Trace.TraceInformation("copy files on PC IO exception" + copyErr.ToString());
            }
        }
    }
}

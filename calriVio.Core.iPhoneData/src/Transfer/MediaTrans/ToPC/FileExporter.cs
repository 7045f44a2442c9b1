/*
 * Exports a list of files to the PC or into the desktop music library, and reports each step
 * through events. StartToPc and StartToiTunes dispatch on ToPcTypeEnum to private routines that
 * walk the shared work list. Device media are either copied or compressed from a device folder
 * into one archive file. PC-side files are streamed by CopyFilesOnPC, and on the library route
 * each exported file is then passed to TrackCOM. Progress (item name, position, total), per-item
 * finish, errors and overall completion go out through four events, raised synchronously on the
 * thread that called Start. A completed run nulls the list field, so the next run needs a new list
 * through the constructor or FileExportInfoList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using calriVio.Core.iPhoneData.CommonEnum;
using calriVio.Core.iPhoneData.Exceptions;

using calriVio.Core.iPhoneData.Parsers.iTunesDB;

using calriVio.Core.iPhoneData.Transfer.Entity;

using calriVio.Core.iTunes.iTunesLibCom;

using System.Diagnostics;
namespace calriVio.Core.iPhoneData.Transfer.MediaTrans.ToPC
{
    public class FileExporter
    {
        /// <summary>
        /// Device handle used by every export routine; the routines check it for null before doing
        /// any work.
        /// </summary>
        private IPod _iPod;
        /// <summary>
        /// Holds the same list object the caller passed in, not a copy, so clearing it here also
        /// empties the caller's list.
        /// </summary>
        private List<FileTransInfo> _fileExportInfoList;

        //Device export progress message
        private int _currCount = 0;
        /// <summary>
        /// Both counters are reset at the start of each device run: _totalCount to the list size
        /// and _currCount from zero. Together they form the "3 of 5" pair sent with MSG_Exporting.
        /// </summary>
        private int _totalCount = 0;
        /// <summary>
        /// 131072 bytes per read in CopyFilesOnPC. A 300 KB file takes reads of 128, 128 and 44 KB,
        /// then a read of zero that ends the loop.
        /// </summary>
        private const int bufferBytesOnPc = 1024 * 128;
     

        #region Export Event


        public event ExportMessageHandler ExportMessageEvent;
        public delegate void ExportMessageHandler(string message, params object[] parms);

        /// <summary>
        /// Calls the subscribers synchronously on the exporting thread and does nothing when there
        /// are none. A bare null argument arrives as a null parms array, not as an array holding
        /// null.
        /// </summary>
        public void OnExportMessageEvent(string message, params object[] parms)
        {
            if (ExportMessageEvent != null)
            {
                ExportMessageEvent(message, parms);
            }
        }


        public event ExportErrorMessageHandler ExportErrorMessageEvent;
        public delegate void ExportErrorMessageHandler(string message, params object[] parms);
        public void OnExportErrorMessageEvent(string message, params object[] parms)
        {
            if (ExportErrorMessageEvent != null)
            {
                ExportErrorMessageEvent(message, parms);
            }
        }

        public event ExportCompleteHandler ExportCompleteEvent;
        public delegate void ExportCompleteHandler();
        public void OnExportCompleteEvent()
        {
            if (ExportCompleteEvent != null)
            {
                ExportCompleteEvent();
            }
        }


        /// <summary>
        /// Raised once for each item whose compress or copy call returned without throwing.
        /// </summary>
        public event FinishedExportSingleFile FinishedSingleFileEvent;
        public delegate void FinishedExportSingleFile();
        public void OnFinishedSingleFile()
        {
            if (FinishedSingleFileEvent != null)
            {
                FinishedSingleFileEvent();
            }
        }

        #endregion


        /// <summary>
        /// Setting this is how an exporter is reused, because a completed run leaves the field
        /// null.
        /// </summary>
        public List<FileTransInfo> FileExportInfoList
        {
            get { return _fileExportInfoList; }
            set { _fileExportInfoList = value; }

        }



        public FileExporter(IPod pod, List<FileTransInfo> exportFileList)
        {
            _iPod = pod;
            _fileExportInfoList = exportFileList;
        }


        #region ToPC

        /// <summary>
        /// Transfer Media,APP,iTunes file to PC.
        /// </summary>
        public void StartToPc(ToPcTypeEnum transType)
        {
            // ExportApp leads to an empty method and unlisted values do nothing. No path returns
            // its result to the caller, so outcomes are known only through the events.
            switch (transType)
            {
                case ToPcTypeEnum.ExportMedia:
                    DeviceMediaToPC();
                    break;
                case ToPcTypeEnum.ExportApp:
                    DeviceAppToPC();
                    break;
                case ToPcTypeEnum.ExportiTunes:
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
            // Precondition failures go to the error event and stop before the counters change.
            if (_iPod == null)
            {
                System.Diagnostics.Trace.TraceInformation("export iPod is null");
                OnExportErrorMessageEvent("Export Failed. iPod is null.", null);
                return false;
            }
            if (_fileExportInfoList == null || _fileExportInfoList.Count == 0)
            {
                System.Diagnostics.Trace.TraceInformation("Export Failed. Export Data is null.");
                OnExportErrorMessageEvent("Export Failed. Export Data is null.", null);
                return false;
            }
            _currCount = 0;
            _totalCount = _fileExportInfoList.Count;
            foreach (FileTransInfo exportInfo in _fileExportInfoList)
            {
                _currCount++;
                OnExportMessageEvent("MSG_Exporting", new object[] { exportInfo.FileName, _currCount, _totalCount });
                try
                {
                    // The choice rests on the target, not the source. A target named a.epub has
                    // the extension ".epub", so its source is treated as a device folder and
                    // compressed into that one file. Any extension that contains "epub" takes this
                    // branch.
                    if (Path.GetExtension(exportInfo.TargetPath).ToLower().Contains("epub"))
                    {          
                        DeviceZipClass deviceZip = new DeviceZipClass(_iPod);
                        deviceZip.CompressDeviceFolderFiles(exportInfo.SourcePath, exportInfo.TargetPath);
                        OnFinishedSingleFile();
                    }
                    else
                    {
                        _iPod.FileSystem.CopyFileFromDevice(exportInfo.SourcePath, exportInfo.TargetPath);
                        OnFinishedSingleFile();
                    }
                }
                catch (IOException exp)
                {
                    System.Diagnostics.Trace.TraceInformation("compress or copy device file exception" + exp.ToString());
                    OnExportErrorMessageEvent(String.Format("Export {0} Failed.", exportInfo.FileName), null);
                    return false;
                }

            }
            // Only the reference is dropped, so the caller's list is untouched, but a second
            // StartToPc now reports "Export Data is null."
            _fileExportInfoList = null;
            OnExportCompleteEvent();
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
            // A null device ends this path silently, with no error event, even though it reads
            // only PC files.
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
                        // Sources here are PC paths. A missing source is logged and skipped
                        // without FinishedSingleFile, so the number of finish events can be lower
                        // than the list size.
                        if (File.Exists(exportInfo.SourcePath))
                        {                
                            // CopyFilesOnPC rethrows an IOException, so a failed copy skips
                            // FinishedSingleFile and ends the loop.
                            CopyFilesOnPC(exportInfo.SourcePath, exportInfo.TargetPath);
                            OnFinishedSingleFile();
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
                    OnExportErrorMessageEvent("Export Failed.", null);
                    return;

                }
                // Completion fires only when the list had entries and no copy failed, and this
                // path leaves the list in place.
                OnExportCompleteEvent();
            }
        }

        #endregion



        #region ToiTunes

        /// <summary>
        /// Transfer Media,APP,iTunes file to iTunes.
        /// </summary>
        public void StartToiTunes(ToPcTypeEnum transType)
        {
            // Only media and app modes are handled here; ExportiTunes and other values do nothing.
            switch (transType)
            {
                case ToPcTypeEnum.ExportMedia:
                    DeviceMediaToiTunes();
                    break;
                case ToPcTypeEnum.ExportApp:
                    DeviceAppToiTunes();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Transfer Device media file to iTunes
        /// </summary>
        private bool DeviceMediaToiTunes()
        {
            if (_iPod == null)
            {
                System.Diagnostics.Trace.TraceInformation("export iPod is null");
                return false;
            }
            if (_fileExportInfoList == null || _fileExportInfoList.Count == 0)
            {
                System.Diagnostics.Trace.TraceInformation("Export file Is null.");
                return false;
            }
            // The COM instance must be initialised before the window call. Every add depends on
            // that window step returning true; otherwise no item is exported.
            TrackCOM iTunesCom = new TrackCOM();
            iTunesCom.InitiTunesInstence();
            if (iTunesCom.SetiTunesWindowMinmized())
            {
                bool addToiTunesResult = false;
                _currCount = 0;
                _totalCount = _fileExportInfoList.Count;
                foreach (FileTransInfo exportInfo in _fileExportInfoList)
                {
                    _currCount++;
                    OnExportMessageEvent("MSG_Exporting", new object[] { exportInfo.FileName, _currCount, _totalCount });
                    try
                    {

                        // Unlike the PC route, the branch here depends on what the source is on
                        // the device: a folder is compressed into the target and a file is copied.
                        // In both cases the PC target path is what gets added to the library.
                        if (_iPod.FileSystem.DirectoryExists(exportInfo.SourcePath))
                        {
                            DeviceZipClass deviceZip = new DeviceZipClass(_iPod);
                            deviceZip.CompressDeviceFolderFiles(exportInfo.SourcePath, exportInfo.TargetPath);                        
                            addToiTunesResult = iTunesCom.AddFileToiTunesLib(exportInfo.TargetPath);
                        }
                        else if (_iPod.FileSystem.FileExists(exportInfo.SourcePath))
                        {
                            _iPod.FileSystem.CopyFileFromDevice(exportInfo.SourcePath, exportInfo.TargetPath);
                            addToiTunesResult = iTunesCom.AddFileToiTunesLib(exportInfo.TargetPath);
                        }
                        else
                        {
                            System.Diagnostics.Trace.TraceInformation("file is miss---------" + exportInfo.SourcePath);
                        }
                        System.Diagnostics.Trace.TraceInformation("Export " + exportInfo.FileName + " iTunes.result:" + addToiTunesResult.ToString());
                    }
                    catch (IOException exp)
                    {
                        OnExportErrorMessageEvent(String.Format("Export {0} Failed.", exportInfo.FileName), null);
                        System.Diagnostics.Trace.TraceInformation("compress or copy device file exception" + exp.ToString());
                    }
                }
            }
            else
            {
                System.Diagnostics.Trace.TraceInformation("Init iTunes Is Failed.");
                OnExportErrorMessageEvent("Export Failed. Init iTunes Is Failed.", null);
                return false;
            }
            // These steps run only when library setup succeeded. Clear
            // empties the caller's own list object before the reference is dropped, and the method
            // returns true in every case that gets this far.
            _fileExportInfoList.Clear();
            _fileExportInfoList = null;
            OnExportCompleteEvent();
            return true;
        }

        /// <summary>
        /// Transfer Device App file to iTunes
        /// </summary>
        private void DeviceAppToiTunes()
        {
        }

        #endregion

        /// <summary>
        /// Streams the file in 128 KB blocks until Read returns zero, and the return inside the
        /// using blocks still disposes both streams. File.Create overwrites an existing target. An
        /// IOException is logged and rethrown to the caller, and a partly written target may
        /// remain.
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
                throw;
            }
        }
    }
}

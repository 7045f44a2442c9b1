/*
 * Packs every file under a device folder into a local zip archive, and unpacks a local zip archive
 * into a device folder, reading and writing device files through IPhoneFile. Compression lists the
 * folder's paths, opens one ZipOutputStream held in a field, and streams each file into its own
 * entry named relative to the folder. Decompression opens a ZipInputStream, also held in a field,
 * and writes each entry's bytes to a device file. Because the stream fields are shared state, one
 * instance should run one operation at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData;
using System.Diagnostics;

namespace calriVio.Core.iPhoneData.Transfer.MediaTrans
{
    public class DeviceZipClass
    {
        public delegate void StartCompressFileHandler(string fileFullName);
        public event StartCompressFileHandler CompressFileEvent;

        public delegate void StartDecompressFileHandler(string fileFullName);
        public event StartDecompressFileHandler DecompressFileEvent;

        /// <summary>
        /// Raised with the file's total length and the byte count of the latest chunk, so a
        /// listener must sum the counts itself.
        /// </summary>
        public delegate void FileProcessValueHandler(long fileLength, int byteCopy);
        public event FileProcessValueHandler FileProcessValueEvent;

        private IPod _ipod;
        private ZipOutputStream _zipOutputStream;
        //压缩时需要的开始字符串的索引
        private int _zipedTopFolderIndex;

        private ZipInputStream _zipInputStream;
        private List<IPhoneFileInfo> _iphoneFileList = new List<IPhoneFileInfo>();
        private int fileCopiedCount = 0;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DeviceZipClass(IPod ipod)
        {
            this._ipod = ipod;
        }

        #region 压缩设备上的文件
        /// <summary>
        /// 压缩单个文件
        /// 除某些特定文件外，对于ios系统的文件，IPhoneFile类的Length属性是可以直接获得文件长度的
        /// iphoneFileName是ios文件系统的绝对路径，不是windows路径
        /// </summary>
        private void CompressSingleFile(string iphoneFileName, string zipedFileName)
        {
            // A file is packed only when it opens with _openState 0 and has a non-zero length, so
            // empty or unopened files produce no entry.
            using (IPhoneFile iphoneFile = new IPhoneFile(this._ipod.iPhoneObject, iphoneFileName, OpenMode.Read))
            {
                if (iphoneFile._openState == 0 && iphoneFile.Length > 0)
                {
                    if (CompressFileEvent != null)
                    {
                        CompressFileEvent(iphoneFileName);
                    }
                    // The entry name drops the first _zipedTopFolderIndex characters, e.g.
                    // /Books/a.epub under sourcePath /Books becomes a.epub.
                    ZipEntry ent = new ZipEntry(iphoneFileName.Substring(_zipedTopFolderIndex, iphoneFileName.Length - _zipedTopFolderIndex));
                    ent.DateTime = System.DateTime.Now;
                    ent.Size = iphoneFile.Length;
                    this._zipOutputStream.PutNextEntry(ent);
                    ent = null;
                    byte[] buffData = null;
                    
                    // Buffer size scales with file length: over 512000 bytes uses 512000, over
                    // 102400 uses 102400, and anything else uses 50240. For example, a 200000-byte
                    // file is read in two chunks of at most 102400.
                    if (iphoneFile.Length > 512000)
                    {
                        buffData = new byte[512000];
                    }
                    else if (iphoneFile.Length <= 512000 && iphoneFile.Length > 102400)
                    {
                        buffData = new byte[102400];
                    }
                    else if(iphoneFile.Length <= 102400)
                    {
                        buffData = new byte[50240];
                    }
                    int byteCopy;
                    while (true)
                    {
                        Array.Clear(buffData, 0, buffData.Length);
                        byteCopy = iphoneFile.Read(buffData, 0, buffData.Length);
                        // Reading stops at the first read that returns zero or less.
                        if (byteCopy <= 0)
                        {
                            break;
                        }

                        this._zipOutputStream.Write(buffData, 0, byteCopy);
                        if (FileProcessValueEvent != null)
                        {
                            FileProcessValueEvent(iphoneFile.Length, byteCopy);
                        }
                    }
                    // One more progress event follows the loop, carrying the final read count,
                    // which is zero or negative.
                    if (FileProcessValueEvent != null)
                    {
                        FileProcessValueEvent(iphoneFile.Length, byteCopy);
                    }
                    
                    iphoneFile.Close();
                    iphoneFile.Dispose();
                }
            }
        }

        /// <summary>
        /// 压缩设备上的文件夹内的所有文件
        /// </summary>
        /// <param name="sourcePath">源编目路径，源数据为文件夹</param>
        /// <param name="zipedFileName">压缩后的文件绝对路径</param>
        public void CompressDeviceFolderFiles(string sourcePath, string zipedFileName)
        {
            fileCopiedCount = 0;
            if (this._ipod == null)
            {
                return;
            }
            IPhone iphone = this._ipod.iPhoneObject;
            if(iphone==null)
                return;
            if (string.IsNullOrEmpty(sourcePath) || string.IsNullOrEmpty(zipedFileName))
            {
                System.Diagnostics.Trace.TraceError("compress books path is null");
                return;
            }
            List<string> itemPath=new List<string>();
            iphone.GetItemPaths(sourcePath, ref  itemPath);
            if (itemPath != null && itemPath.Count > 0)
            {
                // The added one skips the separator after sourcePath, for listed paths that start
                // with sourcePath followed by a slash.
                _zipedTopFolderIndex = sourcePath.Length + 1;
                Stream fs = System.IO.File.Open(zipedFileName, FileMode.Create);
                _zipOutputStream = new ZipOutputStream(fs);
                for (int i = 0; i < itemPath.Count; i++)
                {
                    CompressSingleFile(itemPath[i], zipedFileName);
                }
                // Finish writes the zip central directory; Close then closes the underlying file
                // stream as well.
                _zipOutputStream.Finish();
                _zipOutputStream.Close();
            }
            else
            {
                System.Diagnostics.Trace.TraceInformation("there is no files of path <" + sourcePath + "> on ios device");
            }
        }
        #endregion 

        #region 解压directory.zip文件

        /// <summary>
        /// Throws ArgumentException when the archive is missing and does nothing for a zero-length
        /// archive. IOExceptions during unpacking are traced and swallowed; other exceptions
        /// propagate.
        /// </summary>
        public void DecompressFileToDevice(string decompressFolderName, string unZipedFileName)
        {
            if (!System.IO.File.Exists(unZipedFileName))
            {
                throw new System.ArgumentException("decompress file not exist" + unZipedFileName);
            }
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(unZipedFileName);
            if (fileInfo.Length > 0)
            {
                try
                {
                    _zipInputStream = new ZipInputStream(System.IO.File.OpenRead(unZipedFileName));
                    DecompressZipedFile(decompressFolderName);
                    _zipInputStream.Close();
                }
                catch (System.IO.IOException ex)
                {
                    System.Diagnostics.Trace.TraceInformation("decompress file to device fail" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// 解压压缩包中的所有文件到设备目录
        /// </summary>
        private void DecompressZipedFile(string decompressFolderName)
        {
            // The target folder is created before any entry is processed, even when the archive
            // has no entries.
            ZipEntry zipEntry = _zipInputStream.GetNextEntry();
            if (!_ipod.iPhoneObject.ItemExists(decompressFolderName))
            {
                _ipod.iPhoneObject.CreateDirectory(decompressFolderName);
            }
            while (zipEntry != null)
            {
                // Entries whose name has a .. segment, with either kind of slash, are skipped, and
                // reading moves on to the next entry.
                if (!StaysInFolder(zipEntry.Name))
                {
                    System.Diagnostics.Trace.TraceInformation("skip zip entry outside target folder: " + zipEntry.Name);
                    zipEntry = _zipInputStream.GetNextEntry();
                    continue;
                }
                string dirName = Path.GetDirectoryName(zipEntry.Name);
                // Backslashes from Path.GetDirectoryName become forward slashes, e.g. entry
                // sub/a.epub under /Books gives directory /Books/sub and file /Books/sub/a.epub.
                string deviceDirName = decompressFolderName + "/" + dirName.Replace("\\", "/");
                if (!_ipod.iPhoneObject.ItemExists(deviceDirName))
                {
                    _ipod.iPhoneObject.CreateDirectory(deviceDirName);
                }
                string filename = Path.GetFileName(zipEntry.Name);
                string deviceFullFileName = deviceDirName + "/" + filename;
                DecompressSingleFile(deviceFullFileName);
                zipEntry = _zipInputStream.GetNextEntry();
            }
        }

        /// <summary>
        /// 判断压缩包条目名称是否位于解压目录之内
        /// </summary>
        private static bool StaysInFolder(string entryName)
        {
            // A null name is rejected; otherwise backslashes are normalised and each segment is
            // checked, so a/../b fails while a..b passes.
            if (entryName == null)
            {
                return false;
            }
            foreach (string segment in entryName.Replace("\\", "/").Split('/'))
            {
                if (segment == "..")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 解压单个文件
        /// </summary>
        private void DecompressSingleFile(string deviceFullFileName)
        {
            // Reads from the zip stream's current entry, which GetNextEntry has positioned; Read
            // returns zero at the end of that entry, which ends the loop.
            using (IPhoneFile iphoneFile = new IPhoneFile(_ipod.iPhoneObject, deviceFullFileName, OpenMode.Write))
            {
                byte[] buffData = new byte[2048];
                while (true)
                {
                    int byteCopy = 0;
                    try
                    {
                        byteCopy = _zipInputStream.Read(buffData, 0, buffData.Length);
                        if (byteCopy > 0)
                        {
                            iphoneFile.Write(buffData, 0, byteCopy);
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (IOException ex)
                    {
                        System.Diagnostics.Trace.TraceInformation("Decompress error:"+ex.ToString());
                        throw;
                    }
                }
            }
        }

        #endregion

    }

}

/*
 * Moves file data between the PC and the device through an AFC connection handle, in 1 MB chunks.
 * Import reads a local FileStream and pushes each chunk through Write. Export pulls chunks through
 * Read into a local file. Both report (bytes so far, total) after each chunk. Each transfer opens
 * one device file reference, and its finally block always passes that reference to Close, which
 * skips the native close when the reference is zero. GetFileSize queries the device through
 * FileInfoOpen and reads the returned dictionary; Export uses it for its progress total.
 */
using calriVio.Core.iTunesAPI;
using System;
using System.Diagnostics;
using System.IO;

namespace calriVio.Core.AppleFileSystem
{
    /// <summary>
    /// Holds no state; every call takes the AFC handle from the caller.
    /// </summary>
    public class FileOperation:IFileOperation
    {
        /// <summary>
        /// 导入
        ///     从电脑到iOS
        /// </summary>
        /// <param name="afcHandle"></param>
        /// <param name="srcPath"></param>
        /// <param name="desPath"></param>
        /// <param name="progressEvent"></param>
        /// <returns></returns>
        public long Import(IntPtr afcHandle, string srcPath, string desPath,
            Action<long, long> progressEvent)
        {
            // A zero handle returns -1 before anything is opened, so nothing needs closing.
            if (afcHandle == IntPtr.Zero)
            {
                Trace.TraceInformation("AFC import afcHandle is null.");
                return -1;
            }

            long ret = 0;
            long fileHanle = 0;
            //判断是否存在
            try
            {
                if (!File.Exists(srcPath))
                {
                    Trace.TraceInformation("AFC import file  local file not exist");
                    return 404;
                }
                // The literal mode 3 is the value of OpenMode.WriteNew. The local file is checked
                // before the device file is opened, and a zero reference from this call is treated
                // as failure.
                ret = AppleMobileDeviceAPI.AFCFileRefOpen(afcHandle, desPath, 3, out fileHanle);
                if (fileHanle == 0)
                {
                    Trace.TraceInformation("AFC import file not exist with ret:" + ret.ToString());
                    // The finally block still runs, but Close sees a zero reference and gives -2
                    // without a native call. The caller still gets this open result, because C#
                    // fixes the return value before finally runs.
                    return ret;
                }

                //获取文件大小
                FileInfo srcFileInfo = new FileInfo(srcPath);
                long fileLength = 0;
                if (srcFileInfo.Exists)
                    fileLength = srcFileInfo.Length;
                else
                {
                    Trace.TraceInformation("AFC import file  local file not exist");
                    // The device file is already open here, so finally closes it, while the caller
                    // gets 404.
                    return 404;
                }

                // A 2.5 MB file takes three passes and reports 1048576, 2097152 and 2621440, each
                // against a total of 2621440.
                int length = 1024 * 1024;
                byte[] buffer = new byte[length];
                using (var fileStream = new FileStream(srcPath, FileMode.Open, FileAccess.Read))
                {
                    int count = 0;
                    long sendLength = 0;
                    while (true)
                    {
                        count = fileStream.Read(buffer, 0, length);
                        // An empty source file ends here on the first pass, so no progress is
                        // reported.
                        if (count <= 0)
                            break;
                        // A nonzero result from Write stops the import and is returned; the
                        // count added below is the count read from the local file.
                        ret = this.Write(afcHandle, fileHanle, buffer, 0, count);
                        if (ret != 0)
                            return ret;
                        sendLength = sendLength + count;
                        if (progressEvent != null)
                            progressEvent(sendLength, fileLength);
                    }
                }
            }
            finally
            {
                // On the normal path the close result becomes the method's return value.
                ret = this.Close(afcHandle, fileHanle);
            }
            return ret;
        }

        /// <summary>
        /// Returns -2 for a zero reference without calling the API, and -1 if the native close
        /// throws, so no exception leaves here.
        /// </summary>
        private long Close(IntPtr afcHandle, long fileHandle)
        {
            long ret;
            try
            {
                if (fileHandle != 0)
                    ret = AppleMobileDeviceAPI.AFCFileRefClose(afcHandle, fileHandle, 3000.0);
                else
                    ret = -2;
            }
            catch (Exception e)
            {
                ret = -1;
                Trace.TraceInformation("AFC close fileHanle failed:" + e.Message);
            }
            return ret;
        }

        /// <summary>
        /// 导出文档到Pc上
        ///     从iOS到电脑
        /// </summary>
        /// <param name="afcHandle"></param>
        /// <param name="srcPath"></param>
        /// <param name="desPath"></param>
        /// <param name="progressEvent"></param>
        /// <returns></returns>
        public long Export(IntPtr afcHandle, string srcPath, string desPath,
            Action<long, long> progressEvent)
        {
            if (afcHandle == IntPtr.Zero)
            {
                Trace.TraceInformation("AFC export afcHandle is null.");
                return -1;
            }

            long ret = 0;
            long fileHanle = 0;
            //判断是否存在
            try
            {
                // OpenMode.Read has the value 1.
                ret = AppleMobileDeviceAPI.AFCFileRefOpen(afcHandle, srcPath,
                    (int)OpenMode.Read, out fileHanle);
                if (fileHanle == 0)
                {
                    Trace.TraceInformation("AFC export file not exist with ret:" + ret.ToString());
                    return ret;
                }
                //获取文件大小
                long fileLength = this.GetFileSize(afcHandle,srcPath);
                if (fileLength < 0)
                    return fileLength;
                if (fileLength >= 0)
                {
                    uint length = 1024 * 1024;
                    byte[] buffer = new byte[length];
                    using (var fileStream = new FileStream(desPath, FileMode.Create))
                    {
                        int count = 0;
                        long sendLength = 0;
                        while (true)
                        {
                            // Zero bytes from the device ends the copy.
                            count = this.Read(afcHandle, fileHanle, buffer, 0, length);
                            if (count < 0)
                                return count;
                            if (count <= 0)
                                break;//copy finish
                            fileStream.Write(buffer, 0, count);
                            sendLength = sendLength + count;
                            if (progressEvent != null)
                                progressEvent(sendLength, fileLength);
                        }
                    }
                }
            }
            finally
            {
                ret = this.Close(afcHandle, fileHanle);
            }
            return ret;
        }

        /// <summary>
        /// length goes in by reference as the requested count; the native call replaces it with the
        /// bytes actually read, and that value is returned.
        /// </summary>
        private int Read(IntPtr afcHandle, long fileHandle, byte[] buffer,
            int offset, uint count)
        {
            long length;
            long afcResult = 0;
            // A nonzero offset reads into a temporary array and copies it into place afterwards,
            // so the native call always fills from index 0.
            var arraybuffer = offset == 0 ? buffer : new byte[count];
            length = count;
            try
            {
                if (afcHandle != IntPtr.Zero)
                    afcResult = AppleMobileDeviceAPI.AFCFileRefRead(afcHandle, fileHandle, arraybuffer, ref length, 3000.0);
            }
            catch
            {
                // An exception is mapped to 1, the same value that triggers the trace below.
                afcResult = 1;
                length = -1;
            }

            if (afcResult == 1)
            {
                Trace.TraceInformation("AFCFileRefRead:" + afcResult.ToString());
            }
            if (arraybuffer != buffer && length > 0)
                Buffer.BlockCopy(arraybuffer, 0, buffer, offset, (int)length);
            return (int)length;
        }

        /// <summary>
        /// Sends count bytes of buffer, starting at offset, and returns the native result, or 1 if
        /// the call throws. A result of 1 is also traced.
        /// </summary>
        public long Write(IntPtr afcHandle, long fileHandle, byte[] buffer, int offset, int count)
        {
            long afcResult = 0;
            byte[] arraybuffer;
            if (offset == 0)
            {
                arraybuffer = buffer;
            }
            else
            {
                // The slice is copied into a fresh array so the native call gets the data at index
                // 0. With offset 0 the whole buffer is passed, and length limits how much is sent.
                arraybuffer = new byte[count];
                Buffer.BlockCopy(buffer, offset, arraybuffer, 0, count);
            }

            uint length = (uint)count;
            try
            {
                if (afcHandle != IntPtr.Zero)
                {
                    afcResult = AppleMobileDeviceAPI.AFCFileRefWrite(afcHandle, fileHandle, arraybuffer, length, 3000.0);
                }
            }
            catch
            {
                afcResult = 1;
            }
            if (afcResult == 1)
            {
                Trace.TraceInformation("AFCFileRefWrite" + afcResult.ToString());
            }
            return afcResult;
        }

        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="acfHandle"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public long GetFileSize(IntPtr acfHandle, string path)
        {
            // Starts at -2, so a dictionary without st_size yields -2.
            long fileLength = -2;
            IntPtr pDictionary = IntPtr.Zero;
            long ret = this.FileInfoOpen(acfHandle, path, ref pDictionary);
            if (ret != 0L)
            {
                Trace.TraceInformation("AFC FileInfoOpen failed ret:" + ret.ToString());
                // Negative codes keep failures apart from real sizes: -3 here, -4 for an
                // unreadable dictionary, -1 for a directory, -2 for a missing size.
                return -3;
            }
            var dicInfo = AppleMobileDeviceAPI.ReadDictionary(pDictionary);
            if (dicInfo == null)
                return -4;
            if (dicInfo.ContainsKey("st_ifmt") && dicInfo["st_ifmt"] == "S_IFDIR")
                return -1;
            if (dicInfo.ContainsKey("st_size"))
                fileLength = long.Parse(dicInfo["st_size"]);
            return fileLength;
        }

        /// <summary>
        /// Returns the native result, or 1 if the call throws; GetFileSize treats both as failure
        /// through its nonzero check.
        /// </summary>
        private long FileInfoOpen(IntPtr afcHandle, string path, ref IntPtr dictionary)
        {
            try
            {
                return AppleMobileDeviceAPI.AFCFileInfoOpen(afcHandle, path, ref dictionary, 3000.0);
            }
            catch (Exception e)
            {
                Trace.TraceInformation("AFC FileInfoOpen failed:" + e.Message);
            }
            return 1;
        }
        /// <summary>
        /// 删除文件或文件夹
        /// </summary>
        /// <param name="afcHandle"></param>
        /// <param name="srcPath"></param>
        /// <returns></returns>
        public long Delete(IntPtr afcHandle, string srcPath)
        {
            try
            {
                // The path goes straight to the native remove call, whose result is returned; an
                // exception becomes 1.
                return AppleMobileDeviceAPI.AFCRemovePath(afcHandle, srcPath);
            }
            catch
            {
                return 1;
            }
        }
    }
}

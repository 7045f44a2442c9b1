/*
 * Defines moving files between PC and device in both directions, plus reading a device file's size
 * and removing device paths. Every method takes the AFC connection handle from the caller. In
 * FileOperation, GetFileSize returns a size or a negative code, and the other methods return
 * status codes.
 */
using System;

namespace calriVio.Core.AppleFileSystem
{
    public interface IFileOperation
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
        long Import(IntPtr afcHandle, string srcPath, string desPath, Action<long, long> progressEvent);

        /// <summary>
        /// 导出文档到Pc上
        ///     从iOS到电脑
        /// </summary>
        /// <param name="afcHandle"></param>
        /// <param name="srcPath"></param>
        /// <param name="desPath"></param>
        /// <param name="progressEvent"></param>
        /// <returns></returns>
        long Export(IntPtr afcHandle, string srcPath, string desPath, Action<long, long> progressEvent);

        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="acfHandle"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        long GetFileSize(IntPtr acfHandle, string path);

        /// <summary>
        /// 删除文件或文件夹
        /// </summary>
        /// <param name="afcHandle"></param>
        /// <param name="srcPath"></param>
        /// <returns></returns>
        long Delete(IntPtr afcHandle, string srcPath);
    }
}

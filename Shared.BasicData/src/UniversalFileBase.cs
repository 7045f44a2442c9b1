/*
 * Common base for every file-backed record, such as photos, music and attachments, adding name,
 * path, size, timestamps and a FileType tag to UniversalBase. Its Clone override first runs the
 * base copy and then copies every field declared here. Subclasses chain onto it in the same way
 * before copying their own fields.
 */
using System;
using System.Security.AccessControl;

namespace Shared.BasicData
{
    [Serializable]
    public abstract class UniversalFileBase : UniversalBase
    {
        public string DisplayName { get; set; }

        /// <summary>
        /// 备份的时候使用的文件目录
        /// </summary>
        public string Path { get; set; }

        public string FileName { get; set; }

        public string Title { get; set; }

        public string Extension { get; set; }

        public long Size { get; set; }

        /// <summary>
        /// File added time
        /// </summary>
        public long AddedTime { get; set; }

        public long ModifiedTime { get; set; }

        /// <summary>
        /// 拿到文件以后再判断是什么文件
        /// </summary>
        public Enums.UniversalFileType FileType { get; set; }

        public string RelativePath { get; set; }

        public string DownloadURL { get; set; }

        /// <summary>
        /// 有些数据库存储了文件的绝对路径
        /// </summary>
        public string PathInDevice { get; set; }

        /// <summary>
        /// When the target is not a UniversalFileBase, only the UniversalBase fields are copied
        /// before returning. Strings are assigned by reference, which works because they are
        /// immutable.
        /// </summary>
        public override void Clone<TNew>(TNew tNew)
        {
            base.Clone<TNew>(tNew);
            var target = tNew as UniversalFileBase;
            if (target==null)
            {
                return;
            }
            target.AddedTime = this.AddedTime;
            target.DisplayName = this.DisplayName;
            target.DownloadURL = this.DownloadURL;
            target.Extension = this.Extension;
            target.FileName = this.FileName;
            target.FileType = this.FileType;
            target.ModifiedTime = this.ModifiedTime;
            target.Path = this.Path;
            target.PathInDevice = this.PathInDevice;
            target.RelativePath = this.RelativePath;
            target.Size = this.Size;
            target.Title = this.Title;
        }
    }
}

/*
 * Holds one photo or video read from a backup's photo database, along with the manifest lookups
 * that find its original and thumbnail files. The identifier in SourceImgPath is used to look up
 * an MBFileRecord, and the encrypted path and record found are stored beside it; the thumbnail
 * gets the same pair. AdjustmentsList keeps the edit settings as manifest entries keyed by string.
 */
using System;
using System.Collections.Generic;
using calriVio.Core.Backup.Model.ManifestModel;

namespace calriVio.Core.Backup.Model
{
    /// <summary>
    /// 备份里相片相关信息
    /// </summary>
    [Serializable]
    public class PhotoModel : DataBaseModel
    {
        /// <summary>
        /// Starts at -1 rather than 0 until a row sets it.
        /// </summary>
        public int Zpk { get; set; } = -1;
        public string BackupPath { get; set; } = "";
        public string Name { get; set; } = "";
        /// <summary>
        /// Unlike BackupPath and Name, which start as empty strings, Path has no initializer and
        /// stays null until assigned.
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// Marked Obsolete, so every use of AdjustPath produces a compiler warning.
        /// </summary>
        [Obsolete]
        public string AdjustPath { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public long FileSize { get; set; }
        public double CreatTime { get; set; }
        public double ModifyTime { get; set; }
        public double Duration { get; set; }
        public bool IsVideo { get; set; }
        public string ThumbnailImageDirectory { get; set; }

        /// <summary>
        /// Starts as PhotoType.Other until a reader assigns a more specific type.
        /// </summary>
        public PhotoType Type { get; set; } = PhotoType.Other;
        public string BackupThumbnailPath { get; set; }
        public bool IsDeletedPhoto { get; set; }
        public int PhotoKind { get; set; }
        public bool IsVideoFormat { get; set; }


        #region Photo新增数据库字段
        /// <summary>
        /// ASSET表ZORIGINATINGASSETIDENTIFIER字段
        /// 用于在manifest中查找原始文件的加密路径
        /// </summary>
        public string SourceImgPath { get; set; } = "";
        /// <summary>
        /// manifest中查找原始文件获得的加密小文件路径
        /// </summary>
        public string SourceImgEncryptionPath { get; set; }
        /// <summary>
        /// manifest中查找原始文件（加密小文件）获得的MBFileRecord对象
        /// </summary>
        public MBFileRecord SourceImgMBFile { get; set; }

        /// <summary>
        /// manifest中查找缩略图文件获得的加密小文件路径
        /// </summary>
        public string ThumbnailEncryptionPath { get; set; }
        /// <summary>
        /// manifest中查找缩略图文件获得的MBFileRecord对象
        /// </summary>
        public MBFileRecord ThumbnailMBFile { get; set; }

        /// <summary>
        /// asset表ZADJUSTMENTS字段，存储原始图像调整编辑的配置项
        /// </summary>
        public Dictionary<string, ManifestDataModel> AdjustmentsList { get; set; }

        /// <summary>
        /// Kept separate from BackupThumbnailPath; setting one never changes the other.
        /// </summary>
        public string BackupThumbRealPath { get; set; }

        /// <summary>
        /// 缩略图真实后缀是否是heic
        /// </summary>
        public bool IsThumbRealHEIC { get; set; }

        /// <summary>
        /// 是否是编辑过的图片
        /// </summary>
        public int HasAdjustments { get; set; }
        /// <summary>
        /// 是否库照片
        /// </summary>
        public bool IsLibrary { get; set; }
        /// <summary>
        /// 是否猝发模式照片
        /// </summary>
        public bool IsBurst { get; set; }
        #endregion
    }
}

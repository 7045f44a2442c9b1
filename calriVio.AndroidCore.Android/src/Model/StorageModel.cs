using System.Runtime.Serialization;

namespace calriVio.AndroidCore.Android.Model
{
    /// <summary>
    /// 存储模型 如 内存模块 和 SD 卡模块
    /// </summary>
    [DataContract]
    public class StorageModel
    {
        /// <summary>
        /// 剩余容量
        /// </summary>
        [DataMember(Name = "available")]
        public long available { get; set; }

        /// <summary>
        /// 总容量
        /// </summary>
        [DataMember(Name = "totalSize")]
        public long totalSize { get; set; }

        /// <summary>
        /// 存储类型
        /// </summary>
        [DataMember(Name = "storageKind")]
        public string storageKind { get; set; }

        /// <summary>
        /// 装备SD挂载磁盘绝对路径
        /// </summary>
        [DataMember(Name = "rootPath")]
        public string rootPath { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        [DataMember(Name = "description")]
        public string description { get; set; }
    }
}

/*
 * Describes one storage volume: its kind, root path, total size and remaining space, without
 * serialization attributes.
 */
namespace calriVio.AndroidCore.Android.Model
{
    public class AdHttpStorageTrack
    {
        /// <summary>
        /// 剩余容量
        /// </summary>
        public long available { get; set; }

        public string storageKind { get; set; }

        /// <summary>
        /// 总容量
        /// </summary>
        public long totalSize { get; set; }

        /// <summary>
        /// 根路径  
        /// </summary>
        public string rootPath { get; set; }
    }


}

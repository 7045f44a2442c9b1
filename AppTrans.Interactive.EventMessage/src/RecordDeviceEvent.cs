/*
 * Prism event that publishes a RecordModel pairing a device name with its number.
 */
using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
    public class RecordDeviceEvent : PubSubEvent<RecordModel>
    {
    }

    /// <summary>
    /// Both strings stay null unless the publisher sets them.
    /// </summary>
    public class RecordModel
    {
        /// <summary>
        /// 设备名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        public string Number { get; set; }
    }
}

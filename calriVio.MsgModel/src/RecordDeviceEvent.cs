/*
 * Prism event whose payload is a RecordModel, a simple pairing of a name with a number.
 */
using Prism.Events;

namespace calriVio.MsgModel
{
    public class RecordDeviceEvent : PubSubEvent<RecordModel>
    {
    }

    public class RecordModel
    {
        public string Name { get; set; }

        public string Number { get; set; }
    }
}

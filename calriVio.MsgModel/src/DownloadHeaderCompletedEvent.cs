/*
 * Prism event that delivers a raw byte array to every subscriber unchanged.
 */
using Prism.Events;

namespace calriVio.MsgModel
{
    public class DownloadHeaderCompletedEvent : PubSubEvent<byte[]>
    {
    }
}

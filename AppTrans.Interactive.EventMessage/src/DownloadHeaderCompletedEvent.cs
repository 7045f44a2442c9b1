/*
 * Prism event that publishes a downloaded header as a byte array.
 */
using Prism.Events;

namespace AppTrans.Interactive.EventMessage
{
    public class DownloadHeaderCompletedEvent: PubSubEvent<byte[]>
    {
    }
}

/*
 * Contract for a connection object: connect with an optional waitTime defaulting to 5000, query
 * its state, compare networks, disconnect, and report its address.
 */
namespace calriVio.Core.AndroidSupport.Interface
{
    public interface IWSOperate
    {
        void TryConnect(int waitTime = 5000);

        bool IsConnected();

        int IsSameNet(string ips);

        void DisConnected();

        string GetWebSocketIPAddressPort();
    }
}

/*
 * Holds the settings for one Windows firewall rule, which NetFwTypeLibManager copies onto a COM
 * rule object.
 */
namespace calriVio.AndroidCore.Android
{
    public class NetFwRule
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ApplicationName { get; set; }
        /// <summary>
        /// CreateNetFwRule casts these integers to the NetFwTypeLib direction and action enums.
        /// </summary>
        public int Direction { get; set; } = 1;
        public int Protocol { get; set; } = 256;
        public int Action { get; set; } = 1;
        public bool Enabled { get; set; } = true;
        public string LocalAddresses { get; set; }
        public string LocalPorts { get; set; }
        public string RemoteAddresses { get; set; }
        public string RemotePorts { get; set; }

    }


}

/*
 * Stands in for NetFwTypeLib, the interop library of the Windows firewall's COM objects, which
 * cannot be had here: only the types and members that calriVio.AndroidCore.Android uses (NetFwTypeLibManager,
 * WinServerManaser), written from those callers. The callers create the objects from their COM
 * ProgIDs (HNetCfg.FwPolicy2, HNetCfg.FwRule); these interfaces are no COM interfaces, so no
 * firewall object is ever reached through them: under Mono no ProgID resolves, and on Windows the
 * firewall's objects do not cast to them. Either way the callers' own error paths run and no
 * firewall rule is read, added or removed.
 */
using System.Collections;

namespace NetFwTypeLib
{
    /// <summary>
    /// Direction of the traffic a rule applies to.
    /// </summary>
    public enum NET_FW_RULE_DIRECTION_
    {
        NET_FW_RULE_DIR_IN = 1,
        NET_FW_RULE_DIR_OUT = 2,
        NET_FW_RULE_DIR_MAX = 3
    }

    /// <summary>
    /// What a rule does with matching traffic.
    /// </summary>
    public enum NET_FW_ACTION_
    {
        NET_FW_ACTION_BLOCK = 0,
        NET_FW_ACTION_ALLOW = 1,
        NET_FW_ACTION_MAX = 2
    }

    /// <summary>
    /// IP protocol numbers (TCP 6, UDP 17) and "any".
    /// </summary>
    public enum NET_FW_IP_PROTOCOL_
    {
        NET_FW_IP_PROTOCOL_TCP = 6,
        NET_FW_IP_PROTOCOL_UDP = 17,
        NET_FW_IP_PROTOCOL_ANY = 256
    }

    /// <summary>
    /// One firewall rule.
    /// </summary>
    public interface INetFwRule
    {
        string Name { get; set; }
        string Description { get; set; }
        string ApplicationName { get; set; }
        int Protocol { get; set; }
        NET_FW_RULE_DIRECTION_ Direction { get; set; }
        NET_FW_ACTION_ Action { get; set; }
        bool Enabled { get; set; }
    }

    /// <summary>
    /// The rules of the firewall policy; enumerating gives INetFwRule objects.
    /// </summary>
    public interface INetFwRules : IEnumerable
    {
        void Add(INetFwRule rule);
        void Remove(string name);
    }

    /// <summary>
    /// The firewall policy.
    /// </summary>
    public interface INetFwPolicy2
    {
        INetFwRules Rules { get; }
    }
}

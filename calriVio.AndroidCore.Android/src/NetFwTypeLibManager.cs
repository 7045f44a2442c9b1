/*
 * Adds, removes and looks up Windows firewall rules through the HNetCfg COM objects. Add and
 * lookup swallow every error, so a failure shows only as a missing rule or a false result.
 */
using System;

namespace calriVio.AndroidCore.Android
{
    public static class NetFwTypeLibManager
    {
        public static void AddNetFwRule(NetFwRule netFwRule)
        {
            try
            {

                // Adding does not check for an existing rule; IsExistNetFwRule can be called
                // first.
                var policy = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
                var rule = CreateNetFwRule(netFwRule);
                try
                {
                    policy.Rules.Add(rule);
                }
                catch (Exception ex)
                {
                   
                }

            }
            catch(Exception ex)
            {

            }


        }
        /// <summary>
        /// Copies only the name, description, direction, protocol, application path, action and
        /// enabled flag. The casts pass the integers through unchanged.
        /// </summary>
        private static NetFwTypeLib.INetFwRule CreateNetFwRule(NetFwRule netFw)
        {
            var rule = (NetFwTypeLib.INetFwRule)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwRule"));
            rule.Name = netFw.Name;
            rule.Description = netFw.Description;
            rule.Direction = (NetFwTypeLib.NET_FW_RULE_DIRECTION_)netFw.Direction;
            rule.Protocol = netFw.Protocol;
            rule.ApplicationName = netFw.ApplicationName;
            rule.Action = (NetFwTypeLib.NET_FW_ACTION_)netFw.Action;
            rule.Enabled = netFw.Enabled;
            return rule;
        }

        public static void RemoveNetFwRule(string ruleName)
        {
            // Policy creation sits outside the try, so a COM failure here reaches the caller,
            // unlike in the other two methods.
            var policy = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
            try
            {
                policy.Rules.Remove(ruleName);
            }
            catch (Exception ex)
            {
                
            }
        }

        public static bool IsExistNetFwRule(string ruleName, string appPath, int protocol)
        {
            var isExistRule = false;
            try
            {
                var netFwRule = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
                var policyEnumerator = netFwRule.Rules.GetEnumerator();

                while (policyEnumerator.MoveNext())
                {
                    var policy = policyEnumerator.Current as NetFwTypeLib.INetFwRule;
                    // All three values must match exactly, and the string comparisons are
                    // case-sensitive. A rule with the same name but a different path or protocol
                    // counts as absent.
                    if (policy != null && policy.Name == ruleName &&
                        policy.ApplicationName == appPath &&
                        policy.Protocol == protocol)
                    {
                        isExistRule = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                
            }
            return isExistRule;
        }


    }

}

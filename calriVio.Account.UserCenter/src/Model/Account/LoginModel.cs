/*
 * Request bodies for the two login calls, serialized by Newtonsoft.Json. LoginModel is a data
 * contract, so only DataMember properties are written, under the given names. LoginTokenModel has
 * no attributes, so its public properties are written under their own names.
 */
using System.Runtime.Serialization;

namespace calriVio.Account.UserCenter.Model.Account
{
    [DataContract]
    public class LoginModel
    {
        [DataMember(Name = "email")]
        public string email { set; get; }
        /// <summary>
        /// The password travels under the JSON name "orderId".
        /// </summary>
        [DataMember(Name = "orderId")]
        public string password { set; get; }
        [DataMember(Name = "clientSideId")]
        public int clientSideId { set; get; }
        [DataMember(Name = "machineCode")]
        public string machineCode { set; get; }
        [DataMember(Name = "machineName")]
        public string machineName { set; get; }
        /// <summary>
        /// Fixed at "Win"; the private setter keeps callers from changing it.
        /// </summary>
        [DataMember(Name = "platform")]
        public string platform { get; private set; } = "Win";
    }

    public class LoginTokenModel
    {
        public int clientSideId { set; get; }
        public string machineCode { set; get; }
        public string machineName { set; get; }
        public string platform { get; private set; } = "Win";
    }
}

/*
 * Holds a buy-link reply: a "goto" value and a "link" object whose public fields carry one string
 * per language key.
 */
using System.Runtime.Serialization;

namespace calriVio.Account.UserCenter.Model
{
    [DataContract]
    public class BuyUrlModel
    {
        [DataMember(Name = "goto")]
        public string URLType { set; get; }
        [DataMember(Name = "link")]
        public UrlModel URL { set; get; }
    }
    public class UrlModel
    {
        public string en;
        public string de;
        public string fr;
        public string es;
        public string ar;
        public string jp;
    }
}

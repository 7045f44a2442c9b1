using System.Runtime.Serialization;

namespace calriVio.Core.GoogleManage.Models
{
    /// <summary>
    /// A contact's web site in the contacts feed (gContact$website). It stands here rather than
    /// beside the other entry parts in Model.contact because code that imports Model.contact with
    /// Shared.BasicData (PhoneTrans.Transmission.DataConversion) names Shared.BasicData.Website.
    /// </summary>
    [DataContract]
    public class Website
    {
        [DataMember(Name = "href")]
        public string href { get; set; }

        [DataMember(Name = "rel")]
        public string rel { get; set; }

        [DataMember(Name = "label")]
        public string label { get; set; }
    }
}

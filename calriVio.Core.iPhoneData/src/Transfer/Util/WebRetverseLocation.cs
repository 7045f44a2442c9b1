/*
 * Data shapes for a reverse-geocoding JSON reply, for use with System.Runtime.Serialization JSON
 * binding. WebReverseLocationData holds the top-level place record, and Address mirrors the fields
 * of its nested address object.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;


namespace calriVio.Core.iPhoneData.Transfer.Util
{
    /// <summary>
    /// Each property name already equals its DataMember name, so it maps to the same JSON key
    /// whichever naming the serializer applies.
    /// </summary>
    internal class WebReverseLocationData
    {
        [DataMember(Name = "place_id")]
        public int place_id { get; set; }

        [DataMember(Name = "licence")]
        public string licence { get; set; }

        [DataMember(Name = "osm_type")]
        public string osm_type { get; set; }

        [DataMember(Name = "osm_id")]
        public long osm_id { get; set; }

        /// <summary>
        /// Coordinates are strings, so callers must parse them before doing any arithmetic.
        /// </summary>
        [DataMember(Name = "lat")]
        public string lat { get; set; }

        [DataMember(Name = "lon")]
        public string lon { get; set; }

        [DataMember(Name = "display_name")]
        public string display_name { get; set; }

        /// <summary>
        /// Typed as object, so the nested address is not bound to Address automatically.
        /// </summary>
        [DataMember(Name = "address")]
        public object address { get; set; }

        [DataMember(Name = "boundingbox")]
        public List<string> boundingbox { get; set; }

    }

    public class Address
    {
        [DataMember(Name = "neighbourhood")]
        public string neighbourhood { get; set; }

        [DataMember(Name = "suburb")]
        public string suburb { get; set; }

        [DataMember(Name = "county")]
        public string county { get; set; }

        [DataMember(Name = "state")]
        public string state { get; set; }

        [DataMember(Name = "postcode")]
        public string postcode { get; set; }

        [DataMember(Name = "country")]
        public string country { get; set; }

        [DataMember(Name = "country_code")]
        public string country_code { get; set; }
    }
}

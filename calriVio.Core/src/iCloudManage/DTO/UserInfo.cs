/*
 * Binds the signed-in user's profile returned by the vendor account service and wraps it for the
 * application. UserLoginInfo holds names, contact and location data, timestamps, account-state
 * flags, linked OAuth identities and a token. UserInfo pairs that profile with an avatar, raw
 * image bytes, a login name and a password. Those four properties have internal setters, so only
 * code in this assembly fills them, while LoginInfo can be replaced by anyone.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace calriVio.Core.iCloudManage.DTO
{
    /// <summary>
    /// Sealed, with every key mapped by DataMember Name, so the snake_case member names mirror the
    /// wire keys one for one.
    /// </summary>
    [DataContract]
    public sealed class UserLoginInfo
    {
        [DataMember(Name = "nickname")]
        public string nickname { get; set; }
        [DataMember(Name = "firstname")]
        public string firstname { get; set; }
        [DataMember(Name = "lastname")]
        public string lastname { get; set; }
        [DataMember(Name = "lang")]
        public string lang { get; set; }
        [DataMember(Name = "avatar")]
        public string avatar { get; set; }
        [DataMember(Name = "email")]
        public string email { get; set; }
        [DataMember(Name = "phone")]
        public string phone { get; set; }
        [DataMember(Name = "country")]
        public string country { get; set; }
        [DataMember(Name = "region")]
        public string region { get; set; }
        [DataMember(Name = "city")]
        public string city { get; set; }
        [DataMember(Name = "post")]
        public string post { get; set; }
        /// <summary>
        /// Timestamps stay as strings and are not parsed into dates here.
        /// </summary>
        [DataMember(Name = "created_at")]
        public string created_at { get; set; }
        [DataMember(Name = "updated_at")]
        public string updated_at { get; set; }
        [DataMember(Name = "uid")]
        public string uid { get; set; }
        [DataMember(Name = "origin")]
        public string origin { get; set; }
        /// <summary>
        /// These three state values are declared as strings, unlike the four bool flags below, so
        /// their wire values are kept as text and not interpreted.
        /// </summary>
        [DataMember(Name = "is_illegal_registration")]
        public string is_illegal_registration { get; set; }
        [DataMember(Name = "is_probationary_period")]
        public string is_probationary_period { get; set; }
        [DataMember(Name = "trial_expired")]
        public string trial_expired { get; set; }
        /// <summary>
        /// A missing key leaves each of these bools at false, so an absent flag reads the same as
        /// an explicit false.
        /// </summary>
        [DataMember(Name = "is_default_password")]
        public bool is_default_password { get; set; }
        [DataMember(Name = "is_active")]
        public bool is_active { get; set; }
        [DataMember(Name = "is_disable")]
        public bool is_disable { get; set; }
        [DataMember(Name = "is_password")]
        public bool is_password { get; set; }
        /// <summary>
        /// Null when the key is absent, so check it before enumerating.
        /// </summary>
        [DataMember(Name = "oauths")]
        public List<OauthsItem> oauths { get; set; }

        [DataMember(Name = "token")]
        public string token { get; set; }

        /// <summary>
        /// One linked sign-in identity, with its own nickname, avatar and timestamps, which are
        /// separate from the profile's top-level ones.
        /// </summary>
        [DataContract]
        public class OauthsItem
        {
            [DataMember(Name = "oauth_id")]
            public string oauth_id { get; set; }
            [DataMember(Name = "service")]
            public string service { get; set; }
            [DataMember(Name = "nickname")]
            public string nickname { get; set; }
            [DataMember(Name = "created_at")]
            public string created_at { get; set; }
            [DataMember(Name = "updated_at")]
            public string updated_at { get; set; }
            [DataMember(Name = "avatar")]
            public string avatar { get; set; }
        }
    }

    /// <summary>
    /// Current user info
    /// </summary>
    public sealed class UserInfo
    {
        /// <summary>
        /// The only member with a public setter. The other members can be written only from within
        /// this assembly.
        /// </summary>
        public UserLoginInfo LoginInfo { get; set; }

        public string avatar { get; internal set; }

        /// <summary>
        /// Raw image bytes kept alongside the avatar string. Nothing here ties the two together.
        /// </summary>
        public byte[] image { get; internal set; }

        public string loginName { get; internal set; }

        public string Password { get; internal set; }
    }
}

using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// Identity Identity
    /// </summary>
    public class IdentityModel
    {
        /// <summary>
        /// Identity.Identity.displayName
        /// </summary>
        public String display_name { get; set; }
        /// <summary>
        /// Identity.Identity.address
        /// </summary>
        public String address { get; set; }
        /// <summary>
        /// Identity.Identity.firstName
        /// </summary>
        public String first_name { get; set; }
        /// <summary>
        /// Identity.Identity.lastName
        /// </summary>
        public String last_name { get; set; }
    }
}

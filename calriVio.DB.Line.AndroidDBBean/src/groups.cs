/*
 * Plain SqlSugar entity for a groups row, mapped by property name with no attributes. Most numeric
 * fields are int? and accept NULL, while created_time and the three flags at the end are plain int
 * and cannot.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class groups
    {
        public groups() { }
        public string id { get; set; }
        public string name { get; set; }
        public string picture_status { get; set; }
        public string creator { get; set; }
        public int? status { get; set; }
        public int? is_first { get; set; }
        public int? display_type { get; set; }
        public int? accepted_invitation_time { get; set; }
        public int? updated_time { get; set; }
        public int created_time { get; set; }
        public int? prevented_joinby_ticket { get; set; }
        public string invitation_ticket { get; set; }
        public int? favorite_timestamp { get; set; }
        public int invitation_enabled { get; set; }
        public int can_add_member_as_friend { get; set; }
        public int can_invite_by_ticket { get; set; }
    }
}

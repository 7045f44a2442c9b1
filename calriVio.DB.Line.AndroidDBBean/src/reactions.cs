using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    /// <summary>
    /// reaction_time_millis is typed as long, so it holds epoch millisecond values.
    /// </summary>
    public class reactions
    {
        public reactions() { }
        public int server_message_id { get; set; }
        public string member_id { get; set; }
        public string chat_id { get; set; }
        public long reaction_time_millis { get; set; }
        public string reaction_type { get; set; }
    }
}

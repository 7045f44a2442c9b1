using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    /// <summary>
    /// Typed as int, so it holds at most 2,147,483,647 (Int32.MaxValue).
    /// </summary>
    public class reactions
    {
        public reactions() { }
        public int server_message_id { get; set; }
        public string member_id { get; set; }
        public string chat_id { get; set; }
        public int reaction_time_millis { get; set; }
        public string reaction_type { get; set; }
    }
}

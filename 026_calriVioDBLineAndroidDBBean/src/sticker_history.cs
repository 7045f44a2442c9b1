using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class sticker_history
    {
        public sticker_history() { }
        public int sticker_id { get; set; }
        public int package_id { get; set; }
        /// <summary>
        /// Typed as int, so it holds at most 2,147,483,647 (Int32.MaxValue).
        /// </summary>
        public int last_used_in_millis { get; set; }
        public string plain_text { get; set; }
        public double weight { get; set; }
    }
}

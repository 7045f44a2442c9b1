using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class sticker_history
    {
        public sticker_history() { }
        public int sticker_id { get; set; }
        public int package_id { get; set; }
        /// <summary>
        /// Typed as long, so it holds epoch millisecond values.
        /// </summary>
        public long last_used_in_millis { get; set; }
        public string plain_text { get; set; }
        public double weight { get; set; }
    }
}

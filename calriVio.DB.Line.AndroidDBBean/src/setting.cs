/*
 * SqlSugar entity holding one string key and its string value.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class setting
    {
        public setting() { }
        public string key { get; set; }
        public string value { get; set; }
    }
}

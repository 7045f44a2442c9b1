/*
 * SqlSugar entity where only task_id is non-nullable.
 */
using SqlSugar;

namespace calriVio.DB.Line.AndroidDBBean
{
    public class permanent_tasks
    {
        public permanent_tasks() { }
        public int task_id { get; set; }
        public int? type { get; set; }
        public int? priority { get; set; }
        /// <summary>
        /// The @ prefix lets the keyword params be used as a property name, which is plain params.
        /// </summary>
        public string @params { get; set; }
        public int? created_time { get; set; }
        public int? last_executed_time { get; set; }
    }
}

using System;

namespace calriVio.Core.Backup.Model
{
    /// <summary>
    /// 实体属性对应映射的数据库列
    /// </summary>
    public class PropertyMappingAttribute : Attribute
    {
        /// <summary>
        /// 匹配名字
        /// </summary>
        [System.ComponentModel.Description("Match Database Column Name")]
        [System.ComponentModel.DefaultValue("")]
        public string MatchName { get; set; }
        
    }
}

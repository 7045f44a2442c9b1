/*
 * Holds one album-list row: a required Int64 key, nullable Int64 columns, and the ZUUID text. An
 * empty ZNEEDSREORDERINGNUMBER reads as null, which is distinct from a stored 0.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZALBUMLISTModel
    {
        //主键
        public Int64 Z_PK { get; set; }
        //表标识符
        public Int64? Z_ENT { get; set; }
        //表实例标识符
        public Int64? Z_OPT { get; set; }
        //专辑ID
        public Int64? ZIDENTIFIER { get; set; }
        //是否需要重新排序
        public Int64? ZNEEDSREORDERINGNUMBER { get; set; }
        //专辑UUID
        public string ZUUID { get; set; }
    }
}

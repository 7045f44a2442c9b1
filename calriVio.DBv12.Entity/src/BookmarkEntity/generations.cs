/*
 * A table holding one required Int64 column, generation.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.BookmarkEntity
{
    public class generations
    {
        public Int64 generation { get; set; }
    }
}

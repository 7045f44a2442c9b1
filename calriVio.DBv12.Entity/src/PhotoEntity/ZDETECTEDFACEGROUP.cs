/*
 * Maps one face-group row through SqlSugar by name; it declares long, which is the same type as
 * Int64 elsewhere, so the mapping behaves identically without importing System.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZDETECTEDFACEGROUP
    {
           public long Z_PK{get;set;}
           public long? Z_ENT{get;set;}
           public long? Z_OPT{get;set;}
           public long? ZPERSONBUILDERSTATE{get;set;}
           public long? ZUNNAMEDFACECOUNT{get;set;}
           public long? ZASSOCIATEDPERSON{get;set;}
           public long? ZKEYFACE{get;set;}
           public string ZUUID{get;set;}
    }
}

/*
 * Maps one keyword row, made of a key, two integer columns and a nullable title string.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZKEYWORD
    {
           public Int64 Z_PK{get;set;}
           public Int64? Z_ENT{get;set;}
           public Int64? Z_OPT{get;set;}
           public string ZTITLE{get;set;}
    }
}

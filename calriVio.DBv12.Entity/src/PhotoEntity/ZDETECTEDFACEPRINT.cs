/*
 * Loads one face-print row whose ZDATA column comes back as raw bytes with no parsing, so callers
 * interpret it themselves.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZDETECTEDFACEPRINT
    {
           public Int64 Z_PK{get;set;}
           public Int64? Z_ENT{get;set;}
           public Int64? Z_OPT{get;set;}
           public Int64? ZFACEPRINTVERSION{get;set;}
           public Int64? ZFACE{get;set;}
           public byte[] ZDATA{get;set;}
    }
}

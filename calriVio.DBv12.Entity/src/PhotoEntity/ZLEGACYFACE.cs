/*
 * Maps one legacy face row whose rectangle is kept as an unparsed byte array and which refers to
 * an asset by integer and to an album by string.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZLEGACYFACE
    {
           public Int64 Z_PK{get;set;}
           public Int64? Z_ENT{get;set;}
           public Int64? Z_OPT{get;set;}
           public Int64? ZIDENTIFIER{get;set;}
           public string ZALBUMUUID{get;set;}
           public Int64? ZASSET{get;set;}
           public Int64? Z30_ASSET{get;set;}
           public byte[] ZRELATIVERECTVALUE{get;set;}
    }
}

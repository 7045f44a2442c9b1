/*
 * Carries one face-rebuild record read by SqlSugar, with the class and property names used
 * directly as table and column names, so renaming any of them breaks the mapping.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZDEFERREDREBUILDFACE
    {
           public Int64 Z_PK{get;set;}
           public Int64? Z_ENT{get;set;}
           public Int64? Z_OPT{get;set;}
           /// <summary>
           /// Assets and persons are identified here by strings rather than integer keys.
           /// </summary>
           public string ZASSETCLOUDGUID{get;set;}
           public string ZASSETUUID{get;set;}
           public double? ZCENTERX{get;set;}
           public double? ZCENTERY{get;set;}
           public Int64? ZCLOUDNAMESOURCE{get;set;}
           public Int64? ZCLUSTERREJECTED{get;set;}
           public Int64? ZFACEALGORITHMVERSION{get;set;}
           public Int64? ZHIDDEN{get;set;}
           public Int64? ZMANUAL{get;set;}
           public Int64? ZNAMESOURCE{get;set;}
           public string ZPERSONUUID{get;set;}
           public Int64? ZREJECTED{get;set;}
           public Int64? ZREPRESENTATIVE{get;set;}
           public double? ZSIZE{get;set;}
    }
}

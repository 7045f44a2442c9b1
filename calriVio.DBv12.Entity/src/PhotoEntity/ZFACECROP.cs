/*
 * Maps one face-crop row by class and property name, linking to asset, face and person only
 * through nullable integer columns.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZFACECROP
    {
           public Int64 Z_PK{get;set;}
           public Int64? Z_ENT{get;set;}
           public Int64? Z_OPT{get;set;}
           public Int64? ZASSET{get;set;}
           public Int64? Z30_ASSET{get;set;}
           public Int64? ZCLOUDDELETESTATE{get;set;}
           public Int64? ZCLOUDLOCALSTATE{get;set;}
           public Int64? ZCLOUDTYPE{get;set;}
           public Int64? ZFACE{get;set;}
           public string ZINVALIDMERGECANDIDATEPERSONUUID{get;set;}
           /// <summary>
           /// Image data arrives as an unparsed byte array, and a NULL column yields null, so check
           /// it before use.
           /// </summary>
           public byte[] ZRESOURCEDATA{get;set;}
           public Int64? ZSTATE{get;set;}
           public Int64? ZPERSON{get;set;}
           public Int64? ZTYPE{get;set;}
           public string ZUUID{get;set;}
    }
}

/*
 * Maps one internal-resource row by name through SqlSugar, linking to an asset and to cloud
 * attributes by nullable integers and keeping the store key as raw bytes.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZINTERNALRESOURCE
    {
           public Int64 Z_PK{get;set;}
           public Int64? Z_ENT{get;set;}
           public Int64? Z_OPT{get;set;}
           /// <summary>
           /// The length is Int64, so large sizes fit; narrowing it to int would overflow above
           /// 2,147,483,647.
           /// </summary>
           public Int64? ZDATALENGTH{get;set;}
           public Int64? ZDATASTOREID{get;set;}
           public Int64? ZDATASTORESUBTYPE{get;set;}
           public Int64? ZLOCALAVAILABILITY{get;set;}
           public Int64? ZLOCALAVAILABILITYTARGET{get;set;}
           public Int64? ZORIENTATION{get;set;}
           public Int64? ZQUALITYSORTVALUE{get;set;}
           public Int64? ZRECIPEID{get;set;}
           public Int64? ZREMOTEAVAILABILITY{get;set;}
           public Int64? ZREMOTEAVAILABILITYTARGET{get;set;}
           public Int64? ZRESOURCETYPE{get;set;}
           /// <summary>
           /// The unoriented width and height are stored apart from ZORIENTATION, and combining
           /// them with it is left to callers.
           /// </summary>
           public Int64? ZUNORIENTEDHEIGHT{get;set;}
           public Int64? ZUNORIENTEDWIDTH{get;set;}
           public Int64? ZVERSION{get;set;}
           public Int64? ZASSET{get;set;}
           public Int64? Z30_ASSET{get;set;}
           public Int64? ZCLOUDATTRIBUTES{get;set;}
           public Int64? ZCLOUDMASTER{get;set;}
           public Int64? ZCODEC{get;set;}
           public Int64? ZCOLORSPACE{get;set;}
           /// <summary>
           /// The type identifier here is an integer column, unlike the string
           /// ZUNIFORMTYPEIDENTIFIER on ZGENERICASSET.
           /// </summary>
           public Int64? ZUNIFORMTYPEIDENTIFIER{get;set;}
           public string ZFINGERPRINT{get;set;}
           public byte[] ZDATASTOREKEYDATA{get;set;}
    }
}

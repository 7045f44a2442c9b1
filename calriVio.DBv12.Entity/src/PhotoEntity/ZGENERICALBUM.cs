/*
 * Describes one album row read through SqlSugar, which binds each column to the property of
 * identical name. Besides the title, dates and cached counts, it carries shared-album and owner
 * fields and several key-asset links, each held as a pair of nullable integers. Blob columns and
 * dates stay in their stored form, as byte arrays and doubles that callers decode.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZGENERICALBUM
    {
           public Int64 Z_PK{get;set;}
           public Int64? Z_ENT{get;set;}
           public Int64? Z_OPT{get;set;}
           /// <summary>
           /// Cached counts are read as stored; nothing in this class recounts assets to check
           /// them.
           /// </summary>
           public Int64? ZCACHEDCOUNT{get;set;}
           public string ZCLOUDGUID{get;set;}
           public Int64? ZCACHEDPHOTOSCOUNT{get;set;}
           public Int64? ZCACHEDVIDEOSCOUNT{get;set;}
           public Int64? ZCLOUDDELETESTATE{get;set;}
           public Int64? ZCLOUDLOCALSTATE{get;set;}
           public Int64? ZCUSTOMSORTASCENDING{get;set;}
           public Int64? ZCUSTOMSORTKEY{get;set;}
           /// <summary>
           /// Dates are doubles, not DateTime, so converting them is the caller's concern, and null
           /// means the column was NULL.
           /// </summary>
           public double? ZENDDATE{get;set;}
           public string ZIMPORTSESSIONID{get;set;}
           /// <summary>
           /// Boolean-like columns use Int64? so that NULL survives loading; compare them to
           /// numbers rather than casting to bool.
           /// </summary>
           public Int64? ZISPINNED{get;set;}
           public Int64? ZKIND{get;set;}
           public Int64? ZPENDINGITEMSCOUNT{get;set;}
           public Int64? ZPENDINGITEMSTYPE{get;set;}
           public double? ZSTARTDATE{get;set;}
           public Int64? ZSYNCEVENTORDERKEY{get;set;}
           public Int64? ZTRASHEDSTATE{get;set;}
           public double? ZTRASHEDDATE{get;set;}
           public string ZTITLE{get;set;}
           /// <summary>
           /// Each key-asset link appears as a pair of columns; the class keeps both values
           /// independently and never checks that they agree.
           /// </summary>
           public Int64? ZCUSTOMKEYASSET{get;set;}
           public Int64? Z30_CUSTOMKEYASSET{get;set;}
           public Int64? ZKEYASSET{get;set;}
           public Int64? Z30_KEYASSET{get;set;}
           public Int64? ZPARENTFOLDER{get;set;}
           public Int64? ZSECONDARYKEYASSET{get;set;}
           public Int64? Z30_SECONDARYKEYASSET{get;set;}
           public Int64? ZTERTIARYKEYASSET{get;set;}
           public Int64? Z30_TERTIARYKEYASSET{get;set;}
           public Int64? ZCLOUDALBUMSUBTYPE{get;set;}
           public Int64? ZCLOUDMULTIPLECONTRIBUTORSENABLED{get;set;}
           public Int64? ZCLOUDMULTIPLECONTRIBUTORSENABLEDLOCAL{get;set;}
           public Int64? ZCLOUDNOTIFICATIONSENABLED{get;set;}
           public Int64? ZCLOUDOWNEREMAILKEY{get;set;}
           public Int64? ZCLOUDOWNERISWHITELISTED{get;set;}
           public Int64? ZCLOUDPUBLICURLENABLED{get;set;}
           public Int64? ZCLOUDPUBLICURLENABLEDLOCAL{get;set;}
           public Int64? ZCLOUDRELATIONSHIPSTATE{get;set;}
           public Int64? ZCLOUDRELATIONSHIPSTATELOCAL{get;set;}
           public Int64? ZHASUNSEENCONTENT{get;set;}
           public Int64? ZISOWNED{get;set;}
           public Int64? ZUNSEENASSETSCOUNT{get;set;}
           public double? ZCLOUDCREATIONDATE{get;set;}
           public double? ZCLOUDLASTCONTRIBUTIONDATE{get;set;}
           public double? ZCLOUDLASTINTERESTINGCHANGEDATE{get;set;}
           public double? ZCLOUDSUBSCRIPTIONDATE{get;set;}
           public string ZCLOUDOWNERFIRSTNAME{get;set;}
           public string ZCLOUDOWNERFULLNAME{get;set;}
           public string ZCLOUDOWNERHASHEDPERSONID{get;set;}
           public string ZCLOUDOWNERLASTNAME{get;set;}
           public string ZCLOUDPERSONID{get;set;}
           public string ZPUBLICURL{get;set;}
           public Int64? ZKEYASSETFACEIDENTIFIER{get;set;}
           public Int64? ZKEYASSETFACETHUMBNAILINDEX{get;set;}
           /// <summary>
           /// Binary columns whose contents nothing in this class parses.
           /// </summary>
           public byte[] ZCLOUDMETADATA{get;set;}
           public string ZUUID{get;set;}
           public string ZCUSTOMQUERYTYPE{get;set;}
           public byte[] ZCUSTOMQUERYPARAMETERS{get;set;}
           public Int64? Z_FOK_PARENTFOLDER{get;set;}
    }
}

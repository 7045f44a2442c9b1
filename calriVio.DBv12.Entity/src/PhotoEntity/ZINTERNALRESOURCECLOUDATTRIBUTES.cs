/*
 * Holds one cloud-attributes row for a resource, reached through the nullable ZRESOURCE integer,
 * with its dates kept as raw doubles and its item identifier as a string.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZINTERNALRESOURCECLOUDATTRIBUTES
    {
           public Int64 Z_PK{get;set;}
           public Int64? Z_ENT{get;set;}
           public Int64? Z_OPT{get;set;}
           public Int64? ZCLOUDLOCALSTATE{get;set;}
           public string ZITEMIDENTIFIER{get;set;}
           public Int64? ZPREFETCHCOUNT{get;set;}
           public Int64? ZRESOURCE{get;set;}
           public double? ZDATECREATED{get;set;}
           public double? ZLASTONDEMANDDOWNLOADDATE{get;set;}
           public double? ZLASTPREFETCHDATE{get;set;}
           public double? ZPRUNEDAT{get;set;}
    }
}

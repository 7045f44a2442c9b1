/*
 * Loads one media-analysis row for an asset by name mapping: nullable double scores, an analysis
 * version, a timestamp and integer time fields.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZMEDIAANALYSISASSETATTRIBUTES
    {
           public Int64 Z_PK{get;set;}
           public Int64? Z_ENT{get;set;}
           public Int64? Z_OPT{get;set;}
           public double? ZACTIVITYSCORE{get;set;}
           public double? ZAUTOPLAYSUGGESTIONSCORE{get;set;}
           public double? ZBLURRINESSSCORE{get;set;}
           /// <summary>
           /// Key-frame and video-range times are each split into a value column and a timescale
           /// column that load as separate integers and are never combined here, so guard against a
           /// null or zero timescale before dividing.
           /// </summary>
           public Int64? ZBESTKEYFRAMETIMESCALE{get;set;}
           public Int64? ZBESTKEYFRAMEVALUE{get;set;}
           public Int64? ZBESTVIDEORANGEDURATIONTIMESCALE{get;set;}
           public Int64? ZBESTVIDEORANGEDURATIONVALUE{get;set;}
           public Int64? ZBESTVIDEORANGESTARTTIMESCALE{get;set;}
           public Int64? ZBESTVIDEORANGESTARTVALUE{get;set;}
           public Int64? ZASSET{get;set;}
           public Int64? Z30_ASSET{get;set;}
           public double? ZEXPOSURESCORE{get;set;}
           public Int64? ZFACECOUNT{get;set;}
           public Int64? ZMEDIAANALYSISVERSION{get;set;}
           public double? ZMEDIAANALYSISTIMESTAMP{get;set;}
           public double? ZVIDEOSCORE{get;set;}
    }
}

/*
 * Holds one row of per-asset computed scores read through SqlSugar, which, with no mapping
 * attributes present, binds the class name to the table and each property to the column of the
 * same spelling. Every score is a nullable double, so a row whose column is NULL still loads, with
 * that property null rather than zero.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZCOMPUTEDASSETATTRIBUTES
    {
           public Int64 Z_PK{get;set;}
           public Int64? Z_ENT{get;set;}
           public Int64? Z_OPT{get;set;}
           /// <summary>
           /// Asset link kept as a raw nullable integer; there is no navigation property, so any
           /// join on it is written in the caller's query.
           /// </summary>
           public Int64? ZASSET{get;set;}
           public Int64? Z30_ASSET{get;set;}
           public double? ZFAILURESCORE{get;set;}
           public double? ZHARMONIOUSCOLORSCORE{get;set;}
           public double? ZIMMERSIVENESSSCORE{get;set;}
           public double? ZINTERESTINGSUBJECTSCORE{get;set;}
           public double? ZINTRUSIVEOBJECTPRESENCESCORE{get;set;}
           public double? ZLIVELYCOLORSCORE{get;set;}
           public double? ZLOWLIGHT{get;set;}
           public double? ZNOISESCORE{get;set;}
           public double? ZPLEASANTCAMERATILTSCORE{get;set;}
           public double? ZPLEASANTCOMPOSITIONSCORE{get;set;}
           public double? ZPLEASANTLIGHTINGSCORE{get;set;}
           public double? ZPLEASANTPATTERNSCORE{get;set;}
           public double? ZPLEASANTPERSPECTIVESCORE{get;set;}
           public double? ZPLEASANTPOSTPROCESSINGSCORE{get;set;}
           public double? ZPLEASANTREFLECTIONSSCORE{get;set;}
           public double? ZPLEASANTSYMMETRYSCORE{get;set;}
           public double? ZSHARPLYFOCUSEDSUBJECTSCORE{get;set;}
           public double? ZTASTEFULLYBLURREDSCORE{get;set;}
           public double? ZWELLCHOSENSUBJECTSCORE{get;set;}
           public double? ZWELLFRAMEDSUBJECTSCORE{get;set;}
           public double? ZWELLTIMEDSHOTSCORE{get;set;}
    }
}

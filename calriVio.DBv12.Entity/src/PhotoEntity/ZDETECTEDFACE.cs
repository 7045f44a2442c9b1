/*
 * Represents one detected-face row loaded by SqlSugar through name-based mapping of class to table
 * and of properties to columns. Links to the asset, face group, face crop, face print and person
 * are plain nullable integers with no navigation properties, so code that needs those rows issues
 * its own queries. Classification fields such as the age, gender and smile types are integer codes
 * whose meanings are not defined here. Landmark positions are nullable doubles.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZDETECTEDFACE
    {
           /// <summary>
           /// The only non-nullable property, so every loaded row carries a value here while any
           /// other column may be NULL.
           /// </summary>
           public Int64 Z_PK{get;set;}
           public Int64? Z_ENT{get;set;}
           public Int64? Z_OPT{get;set;}
           public Int64? ZAGETYPE{get;set;}
           public Int64? ZASSET{get;set;}
           public Int64? ZASSETVISIBLE{get;set;}
           public double? ZADJUSTMENTVERSION{get;set;}
           public Int64? ZBALDTYPE{get;set;}
           public double? ZBLURSCORE{get;set;}
           public Int64? Z30_ASSET{get;set;}
           public double? ZCENTERX{get;set;}
           public double? ZCENTERY{get;set;}
           public Int64? ZCLOUDLOCALSTATE{get;set;}
           public Int64? ZCLOUDNAMESOURCE{get;set;}
           public Int64? ZCLUSTERSEQUENCENUMBER{get;set;}
           public Int64? ZCONFIRMEDFACECROPGENERATIONSTATE{get;set;}
           public Int64? ZEYEMAKEUPTYPE{get;set;}
           public Int64? ZEYESSTATE{get;set;}
           public Int64? ZFACECROP{get;set;}
           public Int64? ZFACEALGORITHMVERSION{get;set;}
           public Int64? ZFACIALHAIRTYPE{get;set;}
           public Int64? ZFACEGROUP{get;set;}
           public Int64? ZFACEGROUPBEINGKEYFACE{get;set;}
           public Int64? ZFACEPRINT{get;set;}
           public Int64? ZGENDERTYPE{get;set;}
           public string ZGROUPINGIDENTIFIER{get;set;}
           public Int64? ZGLASSESTYPE{get;set;}
           public Int64? ZHAIRCOLORTYPE{get;set;}
           /// <summary>
           /// Flags such as smile, hidden, trash and closed eyes are Int64? rather than bool, so
           /// callers compare against numbers and must treat null as distinct from zero.
           /// </summary>
           public Int64? ZHASSMILE{get;set;}
           public Int64? ZHIDDEN{get;set;}
           public Int64? ZISINTRASH{get;set;}
           public Int64? ZISLEFTEYECLOSED{get;set;}
           public Int64? ZISRIGHTEYECLOSED{get;set;}
           public double? ZLEFTEYEX{get;set;}
           public double? ZLEFTEYEY{get;set;}
           public Int64? ZLIPMAKEUPTYPE{get;set;}
           public Int64? ZMANUAL{get;set;}
           public string ZMASTERIDENTIFIER{get;set;}
           public double? ZMOUTHX{get;set;}
           public double? ZMOUTHY{get;set;}
           public Int64? ZNAMESOURCE{get;set;}
           public Int64? ZPERSON{get;set;}
           public Int64? ZPERSONBEINGKEYFACE{get;set;}
           public double? ZPOSEYAW{get;set;}
           public Int64? ZQUALITYMEASURE{get;set;}
           public double? ZRIGHTEYEX{get;set;}
           public double? ZRIGHTEYEY{get;set;}
           public double? ZSIZE{get;set;}
           public Int64? ZSMILETYPE{get;set;}
           /// <summary>
           /// Source dimensions are integers, while the centre, eye and mouth coordinates above are
           /// doubles; no conversion between them happens in this class.
           /// </summary>
           public Int64? ZSOURCEHEIGHT{get;set;}
           public Int64? ZSOURCEWIDTH{get;set;}
           public Int64? ZTRAININGTYPE{get;set;}
           public string ZUUID{get;set;}
    }
}

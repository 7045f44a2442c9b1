/*
 * Carries one detected-face row, mapped by property name through SqlSugar: integer columns come in
 * as nullable longs, positions and measurements as nullable doubles, and identifiers as strings.
 * The face is tied to its asset, crop, group, face print and person only by bare numbers, so
 * following any of them takes a separate query on that table. No property validates or converts
 * its value.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZDETECTEDFACE
	{
		public long Z_PK
		{
			get;
			set;
		}

		public long? Z_ENT
		{
			get;
			set;
		}

		public long? Z_OPT
		{
			get;
			set;
		}

		/// <summary>
		/// The type and state columns from here down are raw integer codes with no enum attached,
		/// so what each number means has to come from outside this class.
		/// </summary>
		public long? ZAGETYPE
		{
			get;
			set;
		}

		public long? ZASSETVISIBLE
		{
			get;
			set;
		}

		public long? ZBALDTYPE
		{
			get;
			set;
		}

		public long? ZCLOUDLOCALSTATE
		{
			get;
			set;
		}

		public long? ZCLOUDNAMESOURCE
		{
			get;
			set;
		}

		public long? ZCLUSTERSEQUENCENUMBER
		{
			get;
			set;
		}

		public long? ZCONFIRMEDFACECROPGENERATIONSTATE
		{
			get;
			set;
		}

		public long? ZEYEMAKEUPTYPE
		{
			get;
			set;
		}

		public long? ZEYESSTATE
		{
			get;
			set;
		}

		public long? ZFACEALGORITHMVERSION
		{
			get;
			set;
		}

		public long? ZFACIALHAIRTYPE
		{
			get;
			set;
		}

		public long? ZGENDERTYPE
		{
			get;
			set;
		}

		public long? ZGLASSESTYPE
		{
			get;
			set;
		}

		public long? ZHAIRCOLORTYPE
		{
			get;
			set;
		}

		public long? ZHASSMILE
		{
			get;
			set;
		}

		public long? ZHIDDEN
		{
			get;
			set;
		}

		public long? ZISINTRASH
		{
			get;
			set;
		}

		public long? ZISLEFTEYECLOSED
		{
			get;
			set;
		}

		public long? ZISRIGHTEYECLOSED
		{
			get;
			set;
		}

		public long? ZLIPMAKEUPTYPE
		{
			get;
			set;
		}

		public long? ZMANUAL
		{
			get;
			set;
		}

		public long? ZNAMESOURCE
		{
			get;
			set;
		}

		public long? ZQUALITYMEASURE
		{
			get;
			set;
		}

		public long? ZSMILETYPE
		{
			get;
			set;
		}

		public long? ZSOURCEHEIGHT
		{
			get;
			set;
		}

		public long? ZSOURCEWIDTH
		{
			get;
			set;
		}

		public long? ZTRAININGTYPE
		{
			get;
			set;
		}

		public long? ZVIPMODELTYPE
		{
			get;
			set;
		}

		public long? ZASSET
		{
			get;
			set;
		}

		public long? ZFACECROP
		{
			get;
			set;
		}

		public long? ZFACEGROUP
		{
			get;
			set;
		}

		/// <summary>
		/// ZFACEGROUPBEINGKEYFACE and ZPERSONBEINGKEYFACE are separate columns from ZFACEGROUP and
		/// ZPERSON, so each pair can hold different values, and nothing here keeps them consistent.
		/// </summary>
		public long? ZFACEGROUPBEINGKEYFACE
		{
			get;
			set;
		}

		public long? ZFACEPRINT
		{
			get;
			set;
		}

		public long? ZPERSON
		{
			get;
			set;
		}

		public long? ZPERSONBEINGKEYFACE
		{
			get;
			set;
		}

		public double? ZADJUSTMENTVERSION
		{
			get;
			set;
		}

		public double? ZBLURSCORE
		{
			get;
			set;
		}

		/// <summary>
		/// Positions and angles are raw doubles with no range check, and a null here means the
		/// column was NULL, not a zero coordinate.
		/// </summary>
		public double? ZCENTERX
		{
			get;
			set;
		}

		public double? ZCENTERY
		{
			get;
			set;
		}

		public double? ZLEFTEYEX
		{
			get;
			set;
		}

		public double? ZLEFTEYEY
		{
			get;
			set;
		}

		public double? ZMOUTHX
		{
			get;
			set;
		}

		public double? ZMOUTHY
		{
			get;
			set;
		}

		public double? ZPOSEYAW
		{
			get;
			set;
		}

		public double? ZQUALITY
		{
			get;
			set;
		}

		public double? ZRIGHTEYEX
		{
			get;
			set;
		}

		public double? ZRIGHTEYEY
		{
			get;
			set;
		}

		public double? ZROLL
		{
			get;
			set;
		}

		public double? ZSIZE
		{
			get;
			set;
		}

		public double? ZYAW
		{
			get;
			set;
		}

		public string ZGROUPINGIDENTIFIER
		{
			get;
			set;
		}

		public string ZMASTERIDENTIFIER
		{
			get;
			set;
		}

		public string ZUUID
		{
			get;
			set;
		}
	}
}

/*
 * Holds one row of per-asset computed scores for SqlSugar, which by default matches the class name
 * to the table and each property name to a column. Renaming the class or any property therefore
 * breaks the mapping. Every score is a nullable double, so a NULL column arrives as null rather
 * than zero, and callers must tell the two apart before comparing or averaging.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.PhotoEntity
{
	public class ZCOMPUTEDASSETATTRIBUTES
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
		/// ZASSET is a bare number with no navigation property, so reaching the scored asset takes
		/// a separate query or join.
		/// </summary>
		public long? ZASSET
		{
			get;
			set;
		}

		public double? ZBEHAVIORALSCORE
		{
			get;
			set;
		}

		public double? ZFAILURESCORE
		{
			get;
			set;
		}

		public double? ZHARMONIOUSCOLORSCORE
		{
			get;
			set;
		}

		public double? ZIMMERSIVENESSSCORE
		{
			get;
			set;
		}

		public double? ZINTERACTIONSCORE
		{
			get;
			set;
		}

		public double? ZINTERESTINGSUBJECTSCORE
		{
			get;
			set;
		}

		public double? ZINTRUSIVEOBJECTPRESENCESCORE
		{
			get;
			set;
		}

		public double? ZLIVELYCOLORSCORE
		{
			get;
			set;
		}

		public double? ZLOWLIGHT
		{
			get;
			set;
		}

		public double? ZNOISESCORE
		{
			get;
			set;
		}

		public double? ZPLEASANTCAMERATILTSCORE
		{
			get;
			set;
		}

		public double? ZPLEASANTCOMPOSITIONSCORE
		{
			get;
			set;
		}

		public double? ZPLEASANTLIGHTINGSCORE
		{
			get;
			set;
		}

		public double? ZPLEASANTPATTERNSCORE
		{
			get;
			set;
		}

		public double? ZPLEASANTPERSPECTIVESCORE
		{
			get;
			set;
		}

		public double? ZPLEASANTPOSTPROCESSINGSCORE
		{
			get;
			set;
		}

		public double? ZPLEASANTREFLECTIONSSCORE
		{
			get;
			set;
		}

		public double? ZPLEASANTSYMMETRYSCORE
		{
			get;
			set;
		}

		public double? ZSHARPLYFOCUSEDSUBJECTSCORE
		{
			get;
			set;
		}

		public double? ZTASTEFULLYBLURREDSCORE
		{
			get;
			set;
		}

		public double? ZWELLCHOSENSUBJECTSCORE
		{
			get;
			set;
		}

		public double? ZWELLFRAMEDSUBJECTSCORE
		{
			get;
			set;
		}

		public double? ZWELLTIMEDSHOTSCORE
		{
			get;
			set;
		}
	}
}

/*
 * Holds one row of float? scores for a single int? ZASSET number, so an unscored column stays null
 * rather than reading as 0.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZCOMPUTEDASSETATTRIBUTES
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZASSET { get; set; }
        /// <summary>
        /// Scores are stored as read, with no range check, normalization or combining; float? keeps
        /// about seven significant digits, so 0.123456789 reads back near 0.1234568.
        /// </summary>
        public float? ZBEHAVIORALSCORE { get; set; }
        public float? ZFAILURESCORE { get; set; }
        public float? ZHARMONIOUSCOLORSCORE { get; set; }
        public float? ZIMMERSIVENESSSCORE { get; set; }
        public float? ZINTERACTIONSCORE { get; set; }
        public float? ZINTERESTINGSUBJECTSCORE { get; set; }
        public float? ZINTRUSIVEOBJECTPRESENCESCORE { get; set; }
        public float? ZLIVELYCOLORSCORE { get; set; }
        /// <summary>
        /// ZLOWLIGHT does not follow the ...SCORE naming, but it has the same float? type and is
        /// handled no differently.
        /// </summary>
        public float? ZLOWLIGHT { get; set; }
        public float? ZNOISESCORE { get; set; }
        public float? ZPLEASANTCAMERATILTSCORE { get; set; }
        public float? ZPLEASANTCOMPOSITIONSCORE { get; set; }
        public float? ZPLEASANTLIGHTINGSCORE { get; set; }
        public float? ZPLEASANTPATTERNSCORE { get; set; }
        public float? ZPLEASANTPERSPECTIVESCORE { get; set; }
        public float? ZPLEASANTPOSTPROCESSINGSCORE { get; set; }
        public float? ZPLEASANTREFLECTIONSSCORE { get; set; }
        public float? ZPLEASANTSYMMETRYSCORE { get; set; }
        public float? ZSHARPLYFOCUSEDSUBJECTSCORE { get; set; }
        public float? ZTASTEFULLYBLURREDSCORE { get; set; }
        public float? ZWELLCHOSENSUBJECTSCORE { get; set; }
        public float? ZWELLFRAMEDSUBJECTSCORE { get; set; }
        public float? ZWELLTIMEDSHOTSCORE { get; set; }
    }
}

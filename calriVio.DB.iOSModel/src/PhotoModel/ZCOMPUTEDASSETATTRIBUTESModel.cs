/*
 * Holds one row of computed scores for an asset as plain settable properties, with no logic. Every
 * score is a nullable double, so a column that is NULL in the row stays null here instead of
 * becoming zero. ZASSET ties the row to an asset by number.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZCOMPUTEDASSETATTRIBUTESModel
    {
        /// <summary>
        /// This is the only non-nullable member, so an instance that was never filled reports 0
        /// here until a reader sets it.
        /// </summary>
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZASSET { get; set; }

        /// <summary>
        /// No range is enforced, and whatever the reader assigns is kept. Callers that sort or
        /// compare scores must check HasValue first, because a null score has no order against a
        /// number.
        /// </summary>
        public Double? ZBEHAVIORALSCORE { get; set; }

        public Double? ZFAILURESCORE { get; set; }

        public Double? ZHARMONIOUSCOLORSCORE { get; set; }

        public Double? ZIMMERSIVENESSSCORE { get; set; }

        public Double? ZINTERACTIONSCORE { get; set; }

        public Double? ZINTERESTINGSUBJECTSCORE { get; set; }

        public Double? ZINTRUSIVEOBJECTPRESENCESCORE { get; set; }

        public Double? ZLIVELYCOLORSCORE { get; set; }

        public Double? ZLOWLIGHT { get; set; }

        public Double? ZNOISESCORE { get; set; }

        public Double? ZPLEASANTCAMERATILTSCORE { get; set; }

        public Double? ZPLEASANTCOMPOSITIONSCORE { get; set; }

        public Double? ZPLEASANTLIGHTINGSCORE { get; set; }

        public Double? ZPLEASANTPATTERNSCORE { get; set; }

        public Double? ZPLEASANTPERSPECTIVESCORE { get; set; }

        public Double? ZPLEASANTPOSTPROCESSINGSCORE { get; set; }

        public Double? ZPLEASANTREFLECTIONSSCORE { get; set; }

        public Double? ZPLEASANTSYMMETRYSCORE { get; set; }

        public Double? ZSHARPLYFOCUSEDSUBJECTSCORE { get; set; }

        public Double? ZTASTEFULLYBLURREDSCORE { get; set; }

        public Double? ZWELLCHOSENSUBJECTSCORE { get; set; }

        public Double? ZWELLFRAMEDSUBJECTSCORE { get; set; }

        public Double? ZWELLTIMEDSHOTSCORE { get; set; }
    }
}

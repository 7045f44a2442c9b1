/*
 * Holds one properties row keyed by the plain-long Z_PK, with nullable Z_ENT and Z_OPT numbers and
 * five ZTIMER_ values typed double?, so they may carry fractions and read as null when absent.
 */
namespace calriVio.DB.iOSModel.CallHistoryModel
{
    public class ZCALLDBPROPERTIESModel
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
        public double? ZTIMER_ALL
        {
            get;
            set;
        }
        public double? ZTIMER_INCOMING
        {
            get;
            set;
        }
        public double? ZTIMER_LAST
        {
            get;
            set;
        }
        public double? ZTIMER_LIFETIME
        {
            get;
            set;
        }
        public double? ZTIMER_OUTGOING
        {
            get;
            set;
        }
    }
}

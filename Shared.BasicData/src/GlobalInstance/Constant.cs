/*
 * Values shared by the converters between the phone app's records and the universal models.
 */
namespace Shared.GlobalInstance
{
    public static class Constant
    {
        /// <summary>
        /// Seconds per millisecond: a universal time in seconds divided by it gives the phone app's
        /// milliseconds.
        /// </summary>
        public const double DateTimeProportion = 0.001;
    }
}

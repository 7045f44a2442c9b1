/*
 * Holds a track source and a URL argument as static state. IsCustomTrack is true only when both
 * are non-empty, and trackSource stays null, which makes it false, until other code sets it.
 */
using System;

namespace AppTrans.Shell.Utilities
{
    public static class GoogleSubmitManager
    {
        public static string trackSource;

        public static string urlArgument = "examplevendor";

        public static bool IsCustomTrack
        {
            get
            {
                if (!string.IsNullOrEmpty(trackSource) && !String.IsNullOrEmpty(GoogleSubmitManager.urlArgument))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the same result as IsCustomTrack, using the same two non-empty checks.
        /// </summary>
        static bool CheckTrackSource()
        {
            bool isCustomTrack = false;

            if (!string.IsNullOrEmpty(trackSource) && !String.IsNullOrEmpty(GoogleSubmitManager.urlArgument))
            {
                isCustomTrack = true;
            }
           
            return isCustomTrack;
        }
    }
}

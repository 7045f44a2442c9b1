/*
 * Video categories, implicitly numbered from zero, so MOVIES is the default.
 */
using System;

namespace Shared.BasicData.Enums
{
    [Serializable]
    public enum UniversalVideoType
    {
        MOVIES,
        PODCASTS,
        ITUNES_U_COURSES,
        MUSIC_VIDEOS,
        TV_SHOWS,
        HOME_VIDEOS,
    }
}

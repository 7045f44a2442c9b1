/*
 * Nine placement values: Center, plus four sides, each with a centered variant.
 */
using System;

namespace AppTrans.Theme.Default.Enum
{
    public enum PlacementEnum
    {
        Center,
        Top,
        TopCenter,
        Bottom,
        BottomCenter,
        Left,
        LeftCenter,
        Right,
        RightCenter,
    }
}

using System;
using System.Globalization;

namespace calriVio.Utilities.UnitConversion
{
    /// <summary>
    /// 文件大小单位换算，1 KB = 1024 B.
    /// </summary>
    public static class UnitTool
    {
        private const double Step = 1024;

        /// <summary>
        /// The size with a unit, chosen automatically: 1536 with one decimal gives "1.5 KB".
        /// </summary>
        public static string GetFileSizeString(long size, int decimals = 2)
        {
            UnitType unit = UnitType.Auto;
            string value = GetFileSizeString(size, decimals, ref unit);
            return $"{value} {(unit == UnitType.Byte ? UnitType.B : unit)}";
        }

        /// <summary>
        /// The size as a number in unit or bigger: unit comes in as the smallest unit to show
        /// (Auto, Byte or B: bytes) and goes out as the unit used, which grows while the number
        /// is 1024 or more, up to TB. Byte stays Byte while no bigger unit is needed.
        /// 1536 from B with one decimal gives "1.5" and KB; 1536 from GB with two gives "0" and GB.
        /// </summary>
        public static string GetFileSizeString(long size, int decimals, ref UnitType unit)
        {
            UnitType start = unit == UnitType.Auto ? UnitType.B : unit;
            int level = Level(start);
            double value = size / Math.Pow(Step, level);
            while (value >= Step && level < Level(UnitType.TB))
            {
                value /= Step;
                level++;
            }
            unit = level == Level(start) ? start : UnitType.KB + (level - 1);
            return Math.Round(value, Math.Max(0, decimals), MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The marketed capacity of a storage of the given bytes: the power of two in GB that it
        /// fills, as phones are sold (59.6 GB of space is a 64 GB phone), and TB from 1024 GB on.
        /// </summary>
        public static long GetStorageStandard(long size, out UnitType unit)
        {
            unit = UnitType.GB;
            if (size <= 0)
            {
                return 0;
            }
            double gb = size / Math.Pow(Step, 3);
            long standard = 1;
            while (standard < gb)
            {
                standard *= 2;
            }
            if (standard >= 1024)
            {
                unit = UnitType.TB;
                return standard / 1024;
            }
            unit = UnitType.GB;
            return standard;
        }

        private static int Level(UnitType unit)
        {
            switch (unit)
            {
                case UnitType.KB:
                    return 1;
                case UnitType.MB:
                    return 2;
                case UnitType.GB:
                    return 3;
                case UnitType.TB:
                    return 4;
                default:
                    return 0;
            }
        }
    }
}

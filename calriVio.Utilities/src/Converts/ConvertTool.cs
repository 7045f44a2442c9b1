using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace calriVio.Utilities.Converts
{
    public static class ConvertTool
    {
        /// <summary>
        /// 版本号字符串转 Version："16.1" gives 16.1, "9" gives 9.0, "10.3.3 (14G60)" gives 10.3.3.
        /// Only the leading dotted numbers count (at most four); null or text without a number
        /// gives 0.0.
        /// </summary>
        public static Version ConverStringToVersion(this string version)
        {
            Match match = Regex.Match(version ?? "", @"\d+(\.\d+){0,3}");
            if (!match.Success)
            {
                return new Version(0, 0);
            }
            int[] parts = match.Value.Split('.').Select(p => int.TryParse(p, out int n) ? n : 0).ToArray();
            switch (parts.Length)
            {
                case 1:
                    return new Version(parts[0], 0);
                case 2:
                    return new Version(parts[0], parts[1]);
                case 3:
                    return new Version(parts[0], parts[1], parts[2]);
                default:
                    return new Version(parts[0], parts[1], parts[2], parts[3]);
            }
        }
    }
}

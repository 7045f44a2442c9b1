/*
 * Declares SQL functions and collations for System.Data.SQLite under the names given in their
 * attributes, so that statements against the copied device databases which call those names can
 * run. Each returns a fixed value except ML3Section, which computes a section number from the
 * first character of a string.
 */
using System;
using System.Data.SQLite;
namespace calriVio.Core.iPhoneData.Parsers.PlayCounts.Sqlite
{
    /// <summary>
    /// Ignores its argument and always returns the same two-byte blob.
    /// </summary>
    [SQLiteFunction(Name = "iPhoneSortKey", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class IPhoneSortKey : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return new byte[] { 49, 45 };
        }
    }

    /// <summary>
    /// Ignores its argument and always returns 12.
    /// </summary>
    [SQLiteFunction(Name = "iPhoneSortSection", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class IPhoneSortSection : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return 12;
        }
    }

    [SQLiteFunction(Name = "icu_data_for_string", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class IcuDataForString : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return null;
        }
    }

    [SQLiteFunction(Name = "icu_section_data_for_string", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class IcuSectionDataForString : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return null;
        }
    }

    /// <summary>
    /// Returns 0 for NULL or an empty string. Otherwise it upper-cases the string and takes the
    /// first character's code, subtracting 64 when that code is 65 or more. So "banana" → 'B' (66)
    /// → 2, "Zoo" → 26, and "1999" → '1' (49), which is returned as 49.
    /// </summary>
    [SQLiteFunction(Name = "ML3Section", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class ML3Section : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is System.DBNull)
                return 0;

            string s = (string)args[0];

            if (s.Length == 0)
                return 0;

            s = s.ToUpperInvariant();
            int begin = s[0];
            if (begin >= 65)
            {
                begin -= 64;
            }
            return begin;
        }
    }

    /// <summary>
    /// The two collation classes are registered only by name, and their Invoke always returns null.
    /// </summary>
    [SQLiteFunction(Name = "ML3SortCollation", FuncType = FunctionType.Collation)]
    public class ML3SortCollation : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return null;
        }
    }

    [SQLiteFunction(Name = "ML3SearchCollation", FuncType = FunctionType.Collation)]
    public class ML3SearchCollation : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return null;
        }
    }
}

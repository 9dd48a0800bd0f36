// Stand-in for the Jet engine's built-in functions and value handling (shared/DESIGN.md): the
// VBA functions that the program's SQL calls, registered as SQLite functions, and the conversion
// of values between .NET and the SQLite file (dates as text 'yyyy-MM-dd HH:mm:ss', Yes/No as 0/1).
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetValue
    {
        private static readonly Regex IsoDate = new Regex(@"^\d{4}-\d{2}-\d{2}( \d{2}:\d{2}:\d{2})?$");

        public static void Register()
        {
            foreach (Type t in new[] { typeof(CDate), typeof(CStr), typeof(CInt), typeof(Format), typeof(Mid),
                                       typeof(Len), typeof(Year), typeof(Month), typeof(Day), typeof(DateDiff) })
                SqliteFunction.RegisterFunction(t);
        }

        public static string Iso(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }

        public static bool IsIso(object v) { return v is string && IsoDate.IsMatch((string)v); }

        public static DateTime ToDate(object v)
        {
            if (v is DateTime) return (DateTime)v;
            if (v is double || v is long) return DateTime.FromOADate(Convert.ToDouble(v));
            if (IsIso(v)) return DateTime.ParseExact((string)v, new[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" },
                                                     CultureInfo.InvariantCulture, DateTimeStyles.None);
            return DateTime.Parse(v.ToString(), CultureInfo.CurrentCulture);
        }

        /// <summary>The value a parameter stores or compares with, as Jet would convert it.</summary>
        public static object ToDb(OleDbParameter p)
        {
            object v = p.Value;
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is char) return v.ToString();
            switch (p.Typed ? p.OleDbType : (OleDbType)(-1))
            {
                case OleDbType.DBDate: return Iso(ToDate(v).Date);
                case OleDbType.Date: return Iso(ToDate(v));
                case OleDbType.Boolean: return Convert.ToBoolean(v) ? 1L : 0L;
                case OleDbType.Integer:
                case OleDbType.SmallInt: return Convert.ToInt64(v);
                case OleDbType.Single: return (double)Convert.ToDecimal(Convert.ToSingle(v));
            }
            if (v is DateTime) return Iso((DateTime)v);
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is float) return (double)Convert.ToDecimal((float)v);
            if (v is Enum) return Convert.ToInt64(v);
            string s = v as string;
            if (s == null) return v;
            DateTime d;
            // An untyped text parameter holding DateTime.ToString() is compared with dates by Jet.
            if (!p.Typed && DateTime.TryParse(s, out d) && d.ToString() == s) return Iso(d);
            return p.Size > 0 && s.Length > p.Size ? s.Substring(0, p.Size) : s;
        }

        /// <summary>The .NET type of a column declared with this SQL type; null when undeclared.</summary>
        public static Type DeclaredType(string decl)
        {
            string d = (decl ?? "").ToUpperInvariant();
            if (d == "") return null;
            if (d.Contains("SMALLINT")) return typeof(short);
            if (d.Contains("INT") || d == "COUNTER" || d == "LONG") return typeof(int);
            if (d.Contains("BIT") || d.Contains("BOOL") || d == "YESNO") return typeof(bool);
            if (d.Contains("DATE") || d.Contains("TIME")) return typeof(DateTime);
            // Every numeric type that is not an integer maps to float here, DOUBLE, CURRENCY and
            // DECIMAL included, whereas the Jet provider gives double for DOUBLE and decimal for
            // CURRENCY and DECIMAL.
            if (d.Contains("REAL") || d.Contains("FLOA") || d.Contains("SINGLE") || d.Contains("CURRENCY")
                || d.Contains("DOUB") || d.Contains("NUM") || d.Contains("DEC")) return typeof(float);
            return typeof(string);
        }

        /// <summary>The type of a computed column, from its values.</summary>
        public static Type InferType(Collections.Generic.List<object[]> rows, int col)
        {
            bool text = false, real = false, number = false, iso = true, wide = false;
            foreach (object[] row in rows)
            {
                object v = row[col];
                if (v is DBNull) continue;
                if (v is string) { text = true; iso &= IsIso(v) && ((string)v).Length > 10; }
                else if (v is double) real = true;
                else if (v is long) { number = true; wide |= (long)v > int.MaxValue || (long)v < int.MinValue; }
                else return v.GetType();
            }
            if (text) return iso && !real && !number ? typeof(DateTime) : typeof(string);
            if (real) return typeof(double);
            if (number) return wide ? typeof(long) : typeof(int);
            return typeof(string);
        }

        public static object FromDb(object v, Type t)
        {
            if (v is DBNull) return v;
            if (t == typeof(DateTime)) return (v as string) == "" ? (object)DBNull.Value : ToDate(v);
            if (t == typeof(string)) return Convert.ToString(v, CultureInfo.CurrentCulture);
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        public static object DateOrNull(object v, Func<DateTime, object> f)
        {
            return v is DBNull || v == null ? DBNull.Value : f(ToDate(v));
        }
    }

    // Jet's VBA functions, as the program's SQL uses them.
    [SqliteFunction(Name = "cdate", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class CDate : SqliteFunction
    {
        public override object Invoke(object[] a) { return JetValue.DateOrNull(a[0], d => JetValue.Iso(d)); }
    }

    [SqliteFunction(Name = "cstr", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class CStr : SqliteFunction
    {
        public override object Invoke(object[] a)
        {
            object v = a[0];
            if (v is DBNull) return v;
            // Any text in the yyyy-MM-dd form, whether a stored date or a plain text column, is
            // read as a date and comes back in the local date format, whereas Jet's CStr returns a
            // text value unchanged.
            if (JetValue.IsIso(v))
            {
                DateTime d = JetValue.ToDate(v);
                return d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString();
            }
            if (v is double) return (double)(float)(double)v == (double)v ? ((float)(double)v).ToString() : v.ToString();
            return v.ToString();
        }
    }

    [SqliteFunction(Name = "cint", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class CInt : SqliteFunction
    {
        public override object Invoke(object[] a)
        {
            double d;
            // Unreadable text gives null here, and results outside the 16-bit range come back as
            // they are, whereas Jet's CInt reports an error in both cases.
            if (a[0] is DBNull || !double.TryParse(a[0].ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out d))
                return DBNull.Value;
            return (long)Math.Round(d, MidpointRounding.ToEven);
        }
    }

    /// <summary>
    /// The function is registered for exactly two arguments, so SQLite rejects a one-argument
    /// format(x), which Jet's Format accepts.
    /// </summary>
    [SqliteFunction(Name = "format", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class Format : SqliteFunction
    {
        public override object Invoke(object[] a)
        {
            object v = a[0];
            string f = a[1].ToString();
            if (v is DBNull) return v;
            if (f.IndexOfAny("YyMDd".ToCharArray()) >= 0)
                return JetValue.ToDate(v).ToString(f.Replace("YYYY", "yyyy").Replace("DD", "dd"));
            return Convert.ToDouble(v, CultureInfo.InvariantCulture).ToString(f);
        }
    }

    [SqliteFunction(Name = "mid", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal sealed class Mid : SqliteFunction
    {
        public override object Invoke(object[] a)
        {
            if (a[0] is DBNull) return a[0];
            string s = a[0].ToString();
            int start = Math.Min(Convert.ToInt32(a[1]) - 1, s.Length);
            return s.Substring(start, Math.Min(Convert.ToInt32(a[2]), s.Length - start));
        }
    }

    [SqliteFunction(Name = "len", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class Len : SqliteFunction
    {
        public override object Invoke(object[] a) { return a[0] is DBNull ? a[0] : (object)(long)a[0].ToString().Length; }
    }

    [SqliteFunction(Name = "year", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class Year : SqliteFunction
    {
        public override object Invoke(object[] a) { return JetValue.DateOrNull(a[0], d => (long)d.Year); }
    }

    [SqliteFunction(Name = "month", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class Month : SqliteFunction
    {
        public override object Invoke(object[] a) { return JetValue.DateOrNull(a[0], d => (long)d.Month); }
    }

    [SqliteFunction(Name = "day", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class Day : SqliteFunction
    {
        public override object Invoke(object[] a) { return JetValue.DateOrNull(a[0], d => (long)d.Day); }
    }

    // Only the 'd' (days) interval is used.
    [SqliteFunction(Name = "datediff", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal sealed class DateDiff : SqliteFunction
    {
        public override object Invoke(object[] a)
        {
            if (a[1] is DBNull || a[2] is DBNull) return DBNull.Value;
            // The interval in a[0] is never read, so every call counts days, whereas Jet's
            // DateDiff counts in the unit it is given, such as 'm' for months.
            return (long)(JetValue.ToDate(a[2]).Date - JetValue.ToDate(a[1]).Date).TotalDays;
        }
    }
}

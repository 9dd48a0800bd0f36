/*
 * Parses strings with the TryParse methods under the current culture and never throws on bad text.
 * bool and int fall back to the caller's default, or to 0 for int's one-argument form; long and
 * float fall back to 0, and DateTime to the current time.
 */
using System;

namespace CalmeVik.GBMMS.Common
{
    /// <summary>
    /// 字符串转换,转换失败时返回默认值
    /// </summary>
    public sealed class Converter
    {
        public static bool StrToBool(string value, bool defValue)
        {
            bool result;
            return bool.TryParse(value, out result) ? result : defValue;
        }

        public static int StrToInt(string value)
        {
            return StrToInt(value, 0);
        }

        public static int StrToInt(string value, int defValue)
        {
            int result;
            return int.TryParse(value, out result) ? result : defValue;
        }

        public static long StrToLong(string value)
        {
            long result;
            return long.TryParse(value, out result) ? result : 0;
        }

        public static float StrToFloat(string value)
        {
            float result;
            return float.TryParse(value, out result) ? result : 0;
        }

        public static DateTime StrToDateTime(string value)
        {
            DateTime result;
            // A failed parse yields DateTime.Now rather than MinValue, so bad text can't be told
            // apart from a real current time.
            return DateTime.TryParse(value, out result) ? result : DateTime.Now;
        }
    }
}

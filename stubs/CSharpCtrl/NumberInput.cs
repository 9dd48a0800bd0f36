// Stand-in for part of CalmeVik.CSharp.Ctrl (the maker's library, which can't be had): the number
// rule shared by NumEditBox and the NumEditDataGridViewColumn editor.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    internal static class NumberInput
    {
        /// <summary>
        /// True when the key may be typed into the box: control keys always, and a digit or the
        /// decimal point only when the text it gives is digits with at most one point and at most
        /// decimalLength places after it (no point at all when decimalLength is 0).
        /// </summary>
        public static bool Accepts(TextBoxBase box, char c, int decimalLength)
        {
            if (char.IsControl(c))
                return true;
            if (!char.IsDigit(c) && c != '.')
                return false;
            string text = box.Text.Remove(box.SelectionStart, box.SelectionLength).Insert(box.SelectionStart, c.ToString());
            string pattern = decimalLength > 0 ? @"^\d*(\.\d{0," + decimalLength + @"})?$" : @"^\d*$";
            return Regex.IsMatch(text, pattern);
        }

        /// <summary>The text as a number with decimalLength places; text that is no number is kept.</summary>
        public static string Format(string text, int decimalLength)
        {
            decimal value;
            if (text.Trim().Length == 0)
                value = 0;
            else if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
                return text;
            return value.ToString("F" + decimalLength, CultureInfo.InvariantCulture);
        }
    }
}

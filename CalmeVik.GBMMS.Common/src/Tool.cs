/*
 * Shared helpers for the forms: pinyin initials of Chinese text, and padding that counts width in
 * GB2312 bytes (one per ASCII character, two per Chinese one). They also write a money amount in
 * uppercase Chinese, and clear, copy and read DataGridView rows. The width and pinyin helpers
 * share one GB2312 encoding, and PadRightFaxed cuts text to fit before padding it through
 * PadRightString.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Common
{
    /// <summary>
    /// 公用工具
    /// </summary>
    public sealed class Tool
    {
        private static readonly Encoding gb2312 = Encoding.GetEncoding("GB2312");

        /// <summary>
        /// 是否64位系统
        /// </summary>
        public static bool Is64System()
        {
            // This checks the pointer size of the current process, so a 32-bit process on 64-bit
            // Windows reports false. Unix platforms always report false.
            return IntPtr.Size == 8 && Environment.OSVersion.Platform != PlatformID.Unix;
        }

        /// <summary>
        /// 取汉字拼音首字母(字母、数字原样保留并大写)
        /// </summary>
        public static string ToChsCode(string name)
        {
            // GB2312一级汉字按拼音排序,每个首字母对应一段区位码
            int[] areas = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC,
                            0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
            // There are 23 letters against 24 bounds, so letter i covers codes from areas[i] up to
            // but excluding areas[i + 1]. The initials I, U and V are absent.
            string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";
            StringBuilder code = new StringBuilder();
            foreach (char c in name)
            {
                // ASCII letters and digits are kept and uppercased; spaces, punctuation and other
                // ASCII characters are dropped.
                if (c < 128)
                {
                    if (char.IsLetterOrDigit(c))
                        code.Append(char.ToUpper(c));
                    continue;
                }
                byte[] bytes = gb2312.GetBytes(c.ToString());
                // Characters that GB2312 can't encode as a two-byte pair add nothing.
                if (bytes.Length < 2)
                    continue;
                // The code is the lead byte times 256 plus the trail byte. A code below areas[0]
                // or at or above the last bound matches no letter and adds nothing.
                int value = bytes[0] * 256 + bytes[1];
                for (int i = 0; i < letters.Length; i++)
                {
                    if (value >= areas[i] && value < areas[i + 1])
                    {
                        code.Append(letters[i]);
                        break;
                    }
                }
            }
            return code.ToString();
        }

        /// <summary>
        /// 按显示宽度(汉字占2位)右补齐
        /// </summary>
        public static string PadRightString(string value, int width, char pad)
        {
            // Width is counted in GB2312 bytes, and the pad count never goes below 0. "药A" counts
            // 3, so width 6 adds 3 pads, while text that is already wider comes back unchanged.
            return value + new string(pad, Math.Max(0, width - gb2312.GetByteCount(value)));
        }

        /// <summary>
        /// 按显示宽度左补齐
        /// </summary>
        public static string PadLeftString(string value, int width, char pad)
        {
            return new string(pad, Math.Max(0, width - gb2312.GetByteCount(value))) + value;
        }

        /// <summary>
        /// 按显示宽度右补齐,超出宽度时截断
        /// </summary>
        public static string PadRightFaxed(string value, int width, char pad)
        {
            StringBuilder result = new StringBuilder();
            int length = 0;
            foreach (char c in value)
            {
                int size = gb2312.GetByteCount(c.ToString());
                // A character that would pass the width stops the copy, so a two-byte character
                // never straddles the edge: "中药" at width 3 keeps "中" and gets 1 pad.
                if (length + size > width)
                    break;
                result.Append(c);
                length += size;
            }
            return PadRightString(result.ToString(), width, pad);
        }

        /// <summary>
        /// 按字符数右补齐
        /// </summary>
        public static string StrPadRight(string value, int width, char pad)
        {
            // Counts characters, not display width, unlike the two pad methods above.
            return value.PadRight(width, pad);
        }

        /// <summary>
        /// 金额转大写汉字
        /// </summary>
        public static string GetLargeMoney(double money)
        {
            string digits = "零壹贰叁肆伍陆柒捌玖";
            string units = "分角元拾佰仟万拾佰仟亿拾佰仟";
            // Works in whole cents of the absolute value, and Math.Round's default rounds a half
            // cent to even. The sign is added at the end.
            long value = (long)Math.Round(Math.Abs(money) * 100);
            if (value == 0)
                return "零元整";
            StringBuilder result = new StringBuilder();
            bool zero = false;
            // Digit i, counting up from the cents, takes units[i]. The walk ends when no digits
            // remain or the units run out.
            for (int i = 0; value > 0 && i < units.Length; i++, value /= 10)
            {
                int d = (int)(value % 10);
                // Indexes 2, 6 and 10 are 元, 万 and 亿, which are written even over a zero digit.
                bool keyUnit = i == 2 || i == 6 || i == 10;
                if (d == 0)
                {
                    if (keyUnit)
                        result.Insert(0, units[i]);
                    else if (!zero && result.Length > 0)
                        result.Insert(0, '零');
                    zero = true;
                }
                else
                {
                    result.Insert(0, digits[d].ToString() + units[i]);
                    zero = false;
                }
            }
            string text = result.ToString();
            // When the cents digit is zero the text lacks 分, so any trailing 零 is trimmed and 整 is
            // appended. An amount with cents gets no 整.
            if (!text.EndsWith("分"))
                text = text.TrimEnd('零') + "整";
            return (money < 0 ? "负" : "") + text;
        }

        /// <summary>
        /// 清空表格的行
        /// </summary>
        public static void ClearDataGrid(DataGridView grid)
        {
            // The rows of a data-bound grid can't be removed through Rows.Clear, so the grid is
            // unbound instead; an unbound grid has its rows removed.
            if (grid.DataSource == null)
                grid.Rows.Clear();
            else
                grid.DataSource = null;
        }

        /// <summary>
        /// 将一个表格的行复制到另一个同列表格
        /// </summary>
        public static void CopyDataGrid(DataGridView source, DataGridView target)
        {
            target.Rows.Clear();
            // A held sale's grids (DelayPay) start with no columns: they take the source's, and
            // hold only the rows copied (no new-row line, so an empty one counts no rows).
            if (target.Columns.Count == 0)
            {
                target.AllowUserToAddRows = false;
                foreach (DataGridViewColumn column in source.Columns)
                    target.Columns.Add((DataGridViewColumn)column.Clone());
            }
            foreach (DataGridViewRow row in source.Rows)
            {
                if (row.IsNewRow)
                    continue;
                // The row comes in whole, so the target's change events see no half-copied row.
                DataGridViewRow copy = new DataGridViewRow();
                // CreateCells builds one cell per target column, each of that column's type.
                copy.CreateCells(target);
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // Cells are matched by column index, so the target's columns must line up with
                    // the source's by position.
                    copy.Cells[cell.ColumnIndex].Value = cell.Value;
                    // A drop-down cell also keeps the list and look it was given as its line was added.
                    DataGridViewComboBoxCell combo = cell as DataGridViewComboBoxCell, to = copy.Cells[cell.ColumnIndex] as DataGridViewComboBoxCell;
                    if (combo == null)
                        continue;
                    to.Items.AddRange(combo.Items);
                    to.DisplayMember = combo.DisplayMember;
                    to.ValueMember = combo.ValueMember;
                    to.Style = combo.Style;
                }
                target.Rows.Add(copy);
            }
        }

        /// <summary>
        /// 将表格当前行(或首个选中行)的值按列名(或绑定行的字段名)写入模型的同名公共字段及属性
        /// </summary>
        public static object ToModelValue(DataGridView grid, object model)
        {
            // DataGridExtend in the CalmeVik.CSharp.Ctrl library does the work.
            return CalmeVik.CSharp.Ctrl.DataGridExtend.ToModelValue(grid, model);
        }
    }
}

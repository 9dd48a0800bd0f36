// Stand-in for CalmeVik.CSharp.Ctrl.DataGridExtend (the maker's library, which can't be had): a
// DataGridView that exports its visible columns and rows to a spreadsheet file and copies the
// current row into a model.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Net;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    public class DataGridExtend : DataGridView
    {
        /// <summary>Export progress in percent.</summary>
        public delegate void ToExcelHandler(int present);

        /// <summary>Raised as ToExcel writes rows, with the percent done; the last call carries 100.</summary>
        public event ToExcelHandler ExcelCompelete;

        public DataGridExtend(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>
        /// Writes the visible columns, in display order, and the rows to an .xls file as an HTML
        /// table, which spreadsheets open. A bare name (the callers pass one) is offered in a save
        /// dialog over the owner; a full path is written directly.
        /// </summary>
        public void ToExcel(string path, Form owner)
        {
            if (Path.GetExtension(path) == "")
                path += ".xls";
            if (!Path.IsPathRooted(path))
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.FileName = path;
                    dialog.DefaultExt = "xls";
                    dialog.Filter = "Excel (*.xls)|*.xls";
                    if (dialog.ShowDialog(owner) != DialogResult.OK)
                        return;
                    path = dialog.FileName;
                }
            }

            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in this.Columns)
                if (column.Visible)
                    columns.Add(column);
            columns.Sort(delegate(DataGridViewColumn a, DataGridViewColumn b) { return a.DisplayIndex.CompareTo(b.DisplayIndex); });

            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in this.Rows)
                if (row.Visible && !row.IsNewRow)
                    rows.Add(row);

            using (StreamWriter writer = new StreamWriter(path, false, new UTF8Encoding(true)))
            {
                writer.WriteLine("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body><table border=\"1\">");
                writer.Write("<tr>");
                foreach (DataGridViewColumn column in columns)
                    writer.Write("<th>" + Html(column.HeaderText) + "</th>");
                writer.WriteLine("</tr>");

                int done = -1;
                for (int i = 0; i < rows.Count; i++)
                {
                    writer.Write("<tr>");
                    foreach (DataGridViewColumn column in columns)
                    {
                        DataGridViewCell cell = rows[i].Cells[column.Index];
                        object formatted = cell.FormattedValue;
                        // Text stays text (long codes, leading zeros); numbers and dates stay numbers.
                        string style = cell.Value is string ? " style=\"mso-number-format:'\\@'\"" : "";
                        writer.Write("<td" + style + ">" + Html(Convert.ToString(formatted)) + "</td>");
                    }
                    writer.WriteLine("</tr>");
                    int percent = (i + 1) * 100 / rows.Count;
                    if (percent != done)
                    {
                        done = percent;
                        OnExcelCompelete(percent);
                    }
                }
                writer.WriteLine("</table></body></html>");
            }
            if (rows.Count == 0)
                OnExcelCompelete(100);
        }

        /// <summary>
        /// Mono raises RowsRemoved with no rows when the columns are cleared; Windows doesn't.
        /// </summary>
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            if (e.RowCount > 0)
                base.OnRowsRemoved(e);
        }

        private DataTable sheet;

        /// <summary>
        /// Opens a sheet written by ToExcel (an HTML table): the first row names the columns.
        /// Returns null when the file holds no table.
        /// </summary>
        public DataTable ExecleDs(string file)
        {
            sheet = null;
            MatchCollection rows = Regex.Matches(File.ReadAllText(file), @"<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (rows.Count == 0)
                return null;
            DataTable table = new DataTable();
            for (int r = 0; r < rows.Count; r++)
            {
                MatchCollection cells = Regex.Matches(rows[r].Groups[1].Value, @"<t[hd][^>]*>(.*?)</t[hd]>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                if (r == 0)
                {
                    foreach (Match cell in cells)
                        table.Columns.Add(WebUtility.HtmlDecode(cell.Groups[1].Value));
                    continue;
                }
                DataRow row = table.NewRow();
                for (int c = 0; c < cells.Count && c < table.Columns.Count; c++)
                    row[c] = WebUtility.HtmlDecode(cells[c].Groups[1].Value);
                table.Rows.Add(row);
            }
            sheet = table;
            return table;
        }

        /// <summary>
        /// The text of a cell of the open sheet (rowIndex counts data rows from 0).
        /// </summary>
        public string Excel_GetCellValue(int rowIndex, int colIndex)
        {
            return Convert.ToString(sheet.Rows[rowIndex][colIndex]);
        }

        /// <summary>
        /// The index of the open sheet's column with this header, or -1.
        /// </summary>
        public int Excel_GetColIndex(string header)
        {
            return sheet.Columns.IndexOf(header);
        }

        public void Excel_Close()
        {
            sheet = null;
        }

        private static string Html(string text)
        {
            return (text ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        private void OnExcelCompelete(int percent)
        {
            if (this.ExcelCompelete != null)
                this.ExcelCompelete(percent);
        }

        /// <summary>
        /// Copies the current row (or else the first selected row) into the model's public fields
        /// and properties of the same name as a column or a field of the bound row, and returns
        /// the model. Empty cells leave a member as it was.
        /// </summary>
        public object ToModelValue(object model)
        {
            return ToModelValue(this, model);
        }

        /// <summary>
        /// The same for any grid.
        /// </summary>
        public static object ToModelValue(DataGridView grid, object model)
        {
            DataGridViewRow row = grid.CurrentRow;
            if (row == null && grid.SelectedRows.Count > 0)
                row = grid.SelectedRows[0];
            if (row == null || model == null)
                return model;

            DataRowView bound = row.DataBoundItem as DataRowView;
            foreach (MemberInfo member in model.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                FieldInfo field = member as FieldInfo;
                PropertyInfo property = member as PropertyInfo;
                Type type;
                if (field != null && !field.IsInitOnly)
                    type = field.FieldType;
                else if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
                    type = property.PropertyType;
                else
                    continue;

                object value;
                if (grid.Columns.Contains(member.Name))
                    value = row.Cells[member.Name].Value;
                else if (bound != null && bound.Row.Table.Columns.Contains(member.Name))
                    value = bound[member.Name];
                else
                    continue;
                if (value == null || value == DBNull.Value)
                    continue;

                Type target = Nullable.GetUnderlyingType(type) ?? type;
                if (!target.IsInstanceOfType(value))
                {
                    if (value is string && ((string)value).Length == 0 && target != typeof(string))
                        continue;
                    value = Convert.ChangeType(value, target);
                }
                if (field != null)
                    field.SetValue(model, value);
                else
                    property.SetValue(model, value, null);
            }
            return model;
        }
    }
}

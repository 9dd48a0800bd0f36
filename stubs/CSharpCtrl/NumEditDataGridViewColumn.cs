// Stand-in for CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn (the maker's library, which can't be
// had): a grid column for numbers, shown and edited with DecimalLength places.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    public class NumEditDataGridViewColumn : DataGridViewColumn
    {
        public NumEditDataGridViewColumn()
            : base(new NumEditDataGridViewCell())
        {
        }

        /// <summary>Places shown and kept after the decimal point.</summary>
        public int DecimalLength
        {
            get { return ((NumEditDataGridViewCell)this.CellTemplate).DecimalLength; }
            set { ((NumEditDataGridViewCell)this.CellTemplate).DecimalLength = value; }
        }
    }

    public class NumEditDataGridViewCell : DataGridViewTextBoxCell
    {
        public int DecimalLength { get; set; }

        public override object Clone()
        {
            NumEditDataGridViewCell cell = (NumEditDataGridViewCell)base.Clone();
            cell.DecimalLength = this.DecimalLength;
            return cell;
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value != null && value != DBNull.Value && !(value is string) && value is IConvertible)
            {
                try
                {
                    return Convert.ToDecimal(value).ToString("F" + this.DecimalLength, CultureInfo.InvariantCulture);
                }
                catch (OverflowException)
                {
                }
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// Edits in the grid's own text box (Mono's text cell always puts that one in place), with
        /// a key filter that acts while a cell of this type is the one being edited.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            TextBox editor = this.DataGridView.EditingControl as TextBox;
            if (editor != null)
            {
                editor.KeyPress -= EditorKeyPress;
                editor.KeyPress += EditorKeyPress;
            }
        }

        private static void EditorKeyPress(object sender, KeyPressEventArgs e)
        {
            IDataGridViewEditingControl editor = sender as IDataGridViewEditingControl;
            NumEditDataGridViewCell cell = editor == null || editor.EditingControlDataGridView == null
                ? null : editor.EditingControlDataGridView.CurrentCell as NumEditDataGridViewCell;
            if (cell != null && !NumberInput.Accepts((TextBoxBase)sender, e.KeyChar, cell.DecimalLength))
                e.Handled = true;
        }
    }
}

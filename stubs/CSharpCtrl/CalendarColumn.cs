// Stand-in for CalmeVik.CSharp.Ctrl.CalendarColumn (the maker's library, which can't be had): a grid
// column of dates, shown as yyyy-MM-dd and edited as that text.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    public class CalendarColumn : DataGridViewColumn
    {
        public CalendarColumn()
            : base(new CalendarCell())
        {
        }
    }

    public class CalendarCell : DataGridViewTextBoxCell
    {
        private const string DATE_FORMAT = "yyyy-MM-dd";

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            DateTime date;
            if (value is DateTime)
                return ((DateTime)value).ToString(DATE_FORMAT);
            if (value is string && DateTime.TryParse((string)value, out date))
                return date.ToString(DATE_FORMAT);
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
    }
}

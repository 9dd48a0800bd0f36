/*
 * A TextBoxComm for numbers. It takes digits and one decimal point only, with at most
 * DecimalLength places after the point (none when DecimalLength is 0), and keeps the number as
 * typed: a typed 0 reads "0", as its callers compare. Value is the number, 0 when the text is
 * none. An empty text, set from code or left on leaving, reads "0".
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Ctrl
{
    public class EditNumBox : TextBoxComm
    {
        private int decimalLength;

        public EditNumBox()
        {
            this.Text = "";
        }

        /// <summary>
        /// Places after the point; a number already shown is shown again with them.
        /// </summary>
        public int DecimalLength
        {
            get { return this.decimalLength; }
            set
            {
                this.decimalLength = value;
                this.Text = this.Value.ToString("F" + this.decimalLength, CultureInfo.InvariantCulture);
            }
        }

        public decimal Value
        {
            get
            {
                decimal value;
                return decimal.TryParse(this.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
            }
        }

        /// <summary>
        /// An empty text set from code reads back as "0".
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = string.IsNullOrEmpty(value) ? "0" : value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                string text = this.Text.Remove(this.SelectionStart, this.SelectionLength)
                    .Insert(this.SelectionStart, e.KeyChar.ToString());
                string pattern = this.decimalLength > 0 ? @"^\d*(\.\d{0," + this.decimalLength + @"})?$" : @"^\d*$";
                if (!Regex.IsMatch(text, pattern))
                    e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (this.Text.Trim().Length == 0)
                this.Text = "0";
            base.OnLeave(e);
        }
    }
}

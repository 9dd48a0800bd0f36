// Stand-in for CalmeVik.CSharp.Ctrl.NumEditBox (the maker's library, which can't be had): a text
// box for numbers that takes digits and one decimal point, and keeps DecimalLength places.
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    public class NumEditBox : TextBox
    {
        private int decimalLength;

        /// <summary>Places kept after the decimal point; 0 takes whole numbers only.</summary>
        public int DecimalLength
        {
            get { return this.decimalLength; }
            set { this.decimalLength = value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!NumberInput.Accepts(this, e.KeyChar, this.decimalLength))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnLeave(System.EventArgs e)
        {
            this.Text = NumberInput.Format(this.Text, this.decimalLength);
            base.OnLeave(e);
        }
    }
}

// Stand-in for CalmeVik.CSharp.Ctrl.DateEdit (the maker's library, which can't be had): a date box
// whose Value is the date as text, yyyy-MM-dd, and "    -  -" while it is empty.
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    public class DateEdit : MaskedTextBox
    {
        private ErrorProvider error;

        public DateEdit()
        {
            this.Mask = "0000-00-00";
            this.PromptChar = ' ';
        }

        public Control FoucUpContrl { get; set; }
        public Control FoucDownContrl { get; set; }
        public Control FoucLeftContrl { get; set; }
        public Control FoucRightContrl { get; set; }
        public Control FoucEnterContrl { get; set; }

        /// <summary>The date as text; setting "" or "    -  -" empties the box.</summary>
        public string Value
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>Shows the message beside the box; an empty message clears it.</summary>
        public void SetError(string message)
        {
            if (this.error == null)
                this.error = new ErrorProvider();
            this.error.SetError(this, message);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (GBMMS.Ctrl.FoucKeys.Move(e.KeyData, FoucUpContrl, FoucDownContrl, FoucLeftContrl, FoucRightContrl, FoucEnterContrl,
                this.SelectionStart == 0, this.SelectionStart >= this.TextLength))
                e.SuppressKeyPress = true;
            base.OnKeyDown(e);
        }
    }
}

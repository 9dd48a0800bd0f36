/*
 * The common text box of the forms: a TextBox whose arrow keys and Enter move focus to the
 * controls set in FoucUpContrl, FoucDownContrl, FoucLeftContrl, FoucRightContrl and
 * FoucEnterContrl. Focus moves before the KeyDown event is raised, so a form's own KeyDown
 * handler can still send focus elsewhere.
 */
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Ctrl
{
    public class TextBoxComm : TextBox
    {
        public Control FoucUpContrl { get; set; }
        public Control FoucDownContrl { get; set; }
        public Control FoucLeftContrl { get; set; }
        public Control FoucRightContrl { get; set; }
        public Control FoucEnterContrl { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (FoucKeys.Move(e.KeyData, FoucUpContrl, FoucDownContrl, FoucLeftContrl, FoucRightContrl, FoucEnterContrl,
                this.SelectionStart == 0 && this.SelectionLength == 0, this.SelectionStart >= this.TextLength))
                e.SuppressKeyPress = true;
            base.OnKeyDown(e);
        }
    }
}

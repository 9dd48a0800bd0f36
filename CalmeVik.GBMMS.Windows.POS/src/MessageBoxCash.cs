// Missing from the first commit: the question SellMedicine.MemberPay asks when the member card's
// balance does not cover the sale: Yes pays the shortfall in cash, No overdraws the card, Cancel
// gives up the card payment.
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Windows.POS
{
    public class MessageBoxCash : Form
    {
        private Label lblMessage;
        private Button btnYes;
        private Button btnNo;
        private Button btnCancel;

        /// <summary>
        /// Each button carries its own DialogResult, so a click closes the form when it is shown
        /// with ShowDialog and returns Yes, No or Cancel without any click handler.
        /// </summary>
        public MessageBoxCash()
        {
            this.lblMessage = new Label();
            this.btnYes = new Button();
            this.btnNo = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Size = new Size(330, 60);
            // The two \n characters split the message into three lines, and the 330×60 label is
            // sized to hold them.
            this.lblMessage.Text = "会员卡余额不足！\n<现金补足>：不足部分用现金支付；\n<透支>：从会员卡透支。";
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnYes.Location = new Point(12, 80);
            this.btnYes.Size = new Size(100, 25);
            this.btnYes.Text = "现金补足(&Y)";
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.Location = new Point(125, 80);
            this.btnNo.Size = new Size(100, 25);
            this.btnNo.Text = "透支(&N)";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(238, 80);
            this.btnCancel.Size = new Size(100, 25);
            this.btnCancel.Text = "取消(&C)";
            // Enter chooses Yes (cash makes up the rest) and Esc chooses Cancel, so overdrawing
            // the card takes a click or Alt+N; closing the window returns Cancel as well.
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(354, 117);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnCancel);
            // A fixed border and no maximize or minimize buttons keep the buttons where they are
            // placed inside the 354×117 client area.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxCash";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "提示";
            this.ResumeLayout(false);
        }
    }
}

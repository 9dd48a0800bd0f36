// Missing from the first commit: the checkout confirmation that SellMedicine (and the wholesale
// desk) shows for member sales. The message has a {0} for the amount due; where the sale may be
// discounted (Home, or the check box), the amount due can be lowered down to the lowest discount
// the system parameters allow, the way PayCash does. Discount (percent) and Pay give the result.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Windows.BaseCommon
{
    /// <summary>
    /// Modal checkout confirmation: it shows the caller's message with the amount due and, when
    /// price editing is allowed, lets the operator lower that amount; the caller reads Discount and
    /// Pay after a DialogResult of OK.
    /// </summary>
    public class MemberPayWayFrm : Form
    {
        private Label lblMessage;
        private Label lblPay;
        private EditNumBox nebPay;
        private CheckBox chkEdit;
        private Label lblDiscount;
        private Button btnOk;
        private Button btnCancel;
        private ErrorProvider error;
        private IContainer components = null;

        /// <summary>
        /// Composite format string from the caller; its {0} is filled with the amount due, first
        /// with the full amount and then with each edited amount.
        /// </summary>
        private string message = "";
        private decimal allCash = 0;
        /// <summary>
        /// Percentage of allCash that the entered amount represents, rounded to three decimals; it
        /// stays 100 while nothing is edited.
        /// </summary>
        private decimal discount = 100;
        /// <summary>
        /// Amount due as text with two decimals; it starts as allCash and changes only when OK
        /// succeeds, so after Cancel it still holds the full amount.
        /// </summary>
        private string pay = "0.00";

        /// <summary>
        /// 折扣(百分比)
        /// </summary>
        public decimal Discount
        {
            get { return discount; }
        }

        /// <summary>
        /// 应付款
        /// </summary>
        public string Pay
        {
            get { return pay; }
        }

        /// <summary>
        /// allCashs is read with decimal.Parse, so text that is not a number throws here before the
        /// form is shown.
        /// </summary>
        public MemberPayWayFrm(string display, string allCashs, bool isDiscount)
        {
            InitializeComponent();
            message = display;
            allCash = decimal.Parse(allCashs);
            pay = allCash.ToString("0.00");
            nebPay.Text = pay;
            nebPay.ReadOnly = true;
            // Editing needs both the caller's isDiscount flag and the system's IsPayDiscount
            // switch; if either is false the amount stays read-only and the Home shortcut does
            // nothing.
            chkEdit.Enabled = isDiscount && SysDispositionFCD.IsPayDiscount;
            lblMessage.Text = string.Format(message, pay);
        }

        private void chkEdit_CheckedChanged(object sender, EventArgs e)
        {
            nebPay.ReadOnly = !chkEdit.Checked;
            if (chkEdit.Checked) nebPay.Focus();
        }

        /// <summary>
        /// This gives live feedback only, and it skips read-only or empty-total cases and text that
        /// is not a positive number; for example, 33.33 of 50.00 gives 66.660, shown as "66%".
        /// </summary>
        private void nebPay_TextChanged(object sender, EventArgs e)
        {
            if (nebPay.ReadOnly || allCash == 0) return;
            decimal num;
            if (!decimal.TryParse(nebPay.Text, out num) || num <= 0) return;
            discount = Math.Round(num * 100 / allCash, 3);
            // The label shows whole percent and is capped at 100, although discount itself keeps
            // the uncapped value.
            lblDiscount.Text = (discount <= 100 ? Math.Truncate(discount) : 100).ToString() + "%";
            lblMessage.Text = string.Format(message, num.ToString("0.00"));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            error.Clear();
            decimal num;
            if (!decimal.TryParse(nebPay.Text, out num) || num <= 0)
            {
                error.SetError(nebPay, "未输入应付款或输入不正确！");
                return;
            }
            // The discount is recomputed from the final text, so the check does not depend on what
            // TextChanged last stored; a zero total counts as 100%.
            discount = allCash == 0 ? 100 : Math.Round(num * 100 / allCash, 3);
            if (discount > 100)
            {
                error.SetError(nebPay, "输入的应付款已经超出实际应付款：" + allCash.ToString("0.00"));
                return;
            }
            // For example, with MinDiscount 80 and a total of 50.00, any amount below 40.00 is
            // refused.
            if (discount < (decimal)SysDispositionFCD.MinDiscount)
            {
                error.SetError(nebPay, "已经低于允许的最低折扣：" + SysDispositionFCD.MinDiscount.ToString() + "%");
                return;
            }
            pay = num.ToString("0.00");
            // Setting DialogResult closes the modal form; every failed check above returns first
            // and leaves the form open with the error icon set.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Home checks the edit box, and its CheckedChanged handler then unlocks and focuses the
        /// amount; returning true stops the key going any further.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Home && chkEdit.Enabled)
            {
                chkEdit.Checked = true;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblPay = new System.Windows.Forms.Label();
            this.nebPay = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.chkEdit = new System.Windows.Forms.CheckBox();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(300, 110);
            this.lblPay.AutoSize = true;
            this.lblPay.Location = new System.Drawing.Point(12, 133);
            this.lblPay.Name = "lblPay";
            this.lblPay.Text = "应付";
            this.nebPay.Location = new System.Drawing.Point(50, 130);
            this.nebPay.Name = "nebPay";
            this.nebPay.Size = new System.Drawing.Size(100, 21);
            this.nebPay.TabIndex = 1;
            this.nebPay.TextChanged += new System.EventHandler(this.nebPay_TextChanged);
            this.chkEdit.AutoSize = true;
            this.chkEdit.Location = new System.Drawing.Point(160, 132);
            this.chkEdit.Name = "chkEdit";
            this.chkEdit.TabIndex = 2;
            this.chkEdit.Text = "改价(Home)";
            this.chkEdit.CheckedChanged += new System.EventHandler(this.chkEdit_CheckedChanged);
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(260, 133);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Text = "100%";
            this.btnOk.Location = new System.Drawing.Point(130, 165);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定(&O)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(225, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消(&C)";
            this.error.ContainerControl = this;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 202);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblPay);
            this.Controls.Add(this.nebPay);
            this.Controls.Add(this.chkEdit);
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MemberPayWayFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "结帐确认";
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

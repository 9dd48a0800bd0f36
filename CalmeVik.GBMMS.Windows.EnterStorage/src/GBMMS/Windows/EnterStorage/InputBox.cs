/*
 * Modal prompt that collects one search value and whether it is an in-storage number or an invoice
 * number. The caller shows it, checks for DialogResult.OK, then reads Value and IsInStorageID. The
 * two radio buttons share the form as their container, so checking one clears the other.
 */
using System;
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Windows.EnterStorage
{
    /// <summary>
    /// 输入框:输入要查找的入库单号或发票单号
    /// </summary>
    public class InputBox : Form
    {
        private Label lblPrompt;
        private TextBox txtValue;
        private RadioButton rdoInStorageID;
        private RadioButton rdoVoucherNo;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// 输入的值
        /// </summary>
        public string Value
        {
            // Trimmed on every read, so input made only of spaces comes back as an empty string
            // that the caller must still reject.
            get { return txtValue.Text.Trim(); }
        }

        /// <summary>
        /// 是否按入库单号查找(否则按发票单号)
        /// </summary>
        public bool IsInStorageID
        {
            // False means the invoice-number option is chosen, since the two options exclude each
            // other.
            get { return rdoInStorageID.Checked; }
        }

        /// <summary>
        /// Builds every control in code. title sets the caption and defaultValue pre-fills the text
        /// box.
        /// </summary>
        public InputBox(string title, string prompt, string defaultValue)
        {
            lblPrompt = new Label();
            txtValue = new TextBox();
            rdoInStorageID = new RadioButton();
            rdoVoucherNo = new RadioButton();
            btnOk = new Button();
            btnCancel = new Button();

            lblPrompt.AutoSize = true;
            lblPrompt.Location = new System.Drawing.Point(12, 12);
            lblPrompt.Text = prompt;
            rdoInStorageID.AutoSize = true;
            // The in-storage option starts selected, so IsInStorageID is true unless the user
            // switches.
            rdoInStorageID.Checked = true;
            rdoInStorageID.Location = new System.Drawing.Point(14, 34);
            rdoInStorageID.Name = "rdoInStorageID";
            rdoInStorageID.Text = "入库单号";
            rdoVoucherNo.AutoSize = true;
            rdoVoucherNo.Location = new System.Drawing.Point(110, 34);
            rdoVoucherNo.Name = "rdoVoucherNo";
            rdoVoucherNo.Text = "发票单号";
            txtValue.Location = new System.Drawing.Point(14, 58);
            txtValue.Name = "txtValue";
            txtValue.Size = new System.Drawing.Size(260, 21);
            txtValue.Text = defaultValue;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(118, 90);
            btnOk.Name = "btnOk";
            btnOk.Text = "确定";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(199, 90);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "取消";

            // Enter presses OK and Esc presses Cancel, and each button's DialogResult closes the
            // dialog with that result.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(288, 124);
            Controls.AddRange(new Control[] { lblPrompt, rdoInStorageID, rdoVoucherNo, txtValue, btnOk, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InputBox";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = title;
        }
    }
}

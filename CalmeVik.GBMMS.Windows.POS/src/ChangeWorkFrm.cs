// Missing from the first commit: the shift handover list that SellMedicine.tmnuUserLogout_Click
// shows before the next cashier logs in. It lists the shift's takings by pay way for medicines and
// herbal medicines (the SellMedicine pay dictionaries) and their total, less the returns of earlier
// days ("过天退药"). OK prints the handover slip (WorkTicket) and hands over.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.POS.Print;
using CalmeVik.GBMMS.Windows.POS.PrintBase;

namespace CalmeVik.GBMMS.Windows.POS
{
    public class ChangeWorkFrm : Form
    {
        private const string RETURN_MDC = "过天退药";

        private DataGridView dgvPay;
        private Label lblSum;
        private Button btnOk;
        private Button btnCancel;

        private WorkTicket workTicket = new WorkTicket();

        /// <summary>
        /// 交班小票数据
        /// </summary>
        public WorkTicket WorkTicket
        {
            get { return workTicket; }
        }

        public ChangeWorkFrm(Dictionary<string, decimal> mdcUserPay, Dictionary<string, decimal> mdcChsUserPay)
        {
            InitializeComponent();
            // The keys are the union of both dictionaries, with the medicine keys first and then
            // the herbal keys not already listed, so each pay way gets exactly one row.
            List<string> keys = new List<string>(mdcUserPay.Keys);
            foreach (string key in mdcChsUserPay.Keys)
            {
                if (!keys.Contains(key)) keys.Add(key);
            }
            foreach (string key in keys)
            {
                decimal mdc = 0, chs = 0;
                // TryGetValue leaves 0 in the out value when the key is absent, so a pay way used
                // on only one side shows 0.00 in the other column.
                mdcUserPay.TryGetValue(key, out mdc);
                mdcChsUserPay.TryGetValue(key, out chs);
                dgvPay.Rows.Add(key, mdc.ToString("0.00"), chs.ToString("0.00"), (mdc + chs).ToString("0.00"));
                // The list above removed duplicate keys, so Add cannot meet the same key twice
                // here; EndPay stores the combined medicine and herbal amount.
                workTicket.EndPay.Add(key, mdc + chs);
                // Returns of earlier days are subtracted: with cash 100 and 过天退药 20 the sum is 80,
                // while that row and EndPay still show +20.
                workTicket.Sum += key == RETURN_MDC ? -(mdc + chs) : mdc + chs;
            }
            // ToString formats the time in the current culture.
            workTicket.Time = DateTime.Now.ToString();
            workTicket.WorkOver = UserLogin.UserName;
            lblSum.Text = "合计：" + workTicket.Sum.ToString("0.00") + "元";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The slip is printed only when PayedPrint is set; either way, setting DialogResult
            // closes the modal dialog with OK.
            if (POSConfig.PayedPrint)
            {
                new PosPrint(POSConfig.PosPrinter).Print(workTicket);
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.dgvPay = new DataGridView();
            this.lblSum = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPay)).BeginInit();
            this.SuspendLayout();
            this.dgvPay.AllowUserToAddRows = false;
            this.dgvPay.AllowUserToDeleteRows = false;
            this.dgvPay.ReadOnly = true;
            this.dgvPay.RowHeadersVisible = false;
            this.dgvPay.Columns.Add("PayWay", "付款方式");
            this.dgvPay.Columns.Add("Mdc", "西药");
            this.dgvPay.Columns.Add("MdcChs", "中药");
            this.dgvPay.Columns.Add("Sum", "合计");
            this.dgvPay.Location = new Point(12, 12);
            this.dgvPay.Name = "dgvPay";
            this.dgvPay.Size = new Size(410, 180);
            this.lblSum.Location = new Point(12, 203);
            this.lblSum.Name = "lblSum";
            this.lblSum.Size = new Size(200, 20);
            this.btnOk.Location = new Point(246, 200);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(85, 25);
            this.btnOk.Text = "交班(&O)";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(337, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 25);
            this.btnCancel.Text = "取消(&C)";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(434, 237);
            this.Controls.Add(this.dgvPay);
            this.Controls.Add(this.lblSum);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeWorkFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "交接班";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPay)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

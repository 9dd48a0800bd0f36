// Missing from the first commit: the return of sold medicine that SellMedicine's 退药 menu (and
// the wholesale desk) opens. The sale is found by its number (an "X" in it: medicines, else herbal
// medicines); the cashier types the quantity returned on each line and a reason. Saving goes
// through ReturnedMedicineFCD: the ReturnedMedicine record, the stock back into its batch, the
// sale line, the sale's totals and payments, and for a member sale the card's points (and the
// money, where the card paid).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Windows.POS
{
    /// <summary>
    /// Finds a sale by its number, lets the cashier type a returned quantity on each line, and
    /// writes the return through ReturnedMedicineFCD. The refund ends up in ReturnSum.
    /// </summary>
    public class ReturnedMedicineFrm : Form
    {
        /// <summary>
        /// The PayWay text that marks a sale paid by member card. Only then is the refunded sum put
        /// back on the card's cash.
        /// </summary>
        private const string MEMBERCARD = "会员卡";

        private Label lblConsumptionID;
        private TextBox txtConsumptionID;
        private Button btnFind;
        private DataGridView dgvReturn;
        private Label lblReason;
        private TextBox txtReason;
        private Label lblSum;
        private Button btnOk;
        private Button btnCancel;

        private ReturnedMedicineFCD returnedMedicineFCD = new ReturnedMedicineFCD();
        /// <summary>
        /// Chooses between the medicine and herbal paths in SaveReturn. The constructor sets it,
        /// but each FindConsumption call sets it again from the sale number.
        /// </summary>
        private bool isMdc = true;
        /// <summary>
        /// The trimmed number of the last sale searched. SaveReturn uses it for every stock, sale
        /// and member update.
        /// </summary>
        private string consumptionID = "";

        /// <summary>
        /// 退药金额
        /// </summary>
        public float ReturnSum = 0;

        public ReturnedMedicineFrm(bool isMdc)
        {
            InitializeComponent();
            this.isMdc = isMdc;
        }

        /// <summary>
        /// 查找销售单
        /// </summary>
        public void FindConsumption(string id)
        {
            consumptionID = id.Trim();
            // A number containing "X" loads medicine lines; any other number loads herbal lines.
            // This overrides the value passed to the constructor.
            isMdc = consumptionID.IndexOf('X') >= 0;
            DataTable dt = isMdc ? returnedMedicineFCD.GetReturnMedicine(consumptionID) : returnedMedicineFCD.GetReturnMedicineChs(consumptionID);
            // These columns are added only when the query lacks them. ReturnCount is typed by the
            // cashier, and ComputeRow fills SUM, Cost and Fraction. Columns the query already
            // returns keep their values.
            if (!dt.Columns.Contains("ReturnCount")) dt.Columns.Add("ReturnCount", typeof(float));
            if (!dt.Columns.Contains("SUM")) dt.Columns.Add("SUM", typeof(float));
            if (!dt.Columns.Contains("Cost")) dt.Columns.Add("Cost", typeof(float));
            if (!dt.Columns.Contains("Fraction")) dt.Columns.Add("Fraction", typeof(float));
            dgvReturn.DataSource = dt;
            // Every column starts hidden and read-only, except that ReturnCount alone stays
            // editable. The loop below then shows the five listed columns in the listed order.
            foreach (DataGridViewColumn column in dgvReturn.Columns)
            {
                column.ReadOnly = column.Name != "ReturnCount";
                column.Visible = false;
            }
            string[,] shown = { { "Name", "药品名称" }, { "BatchNumber", "批号" }, { "OutPrice", "单价" }, { "Count", "销售数量" }, { "ReturnCount", "退药数量" } };
            for (int i = 0; i < shown.GetLength(0); i++)
            {
                // A listed column that is missing from the loaded table is skipped instead of
                // throwing.
                if (!dgvReturn.Columns.Contains(shown[i, 0])) continue;
                dgvReturn.Columns[shown[i, 0]].Visible = true;
                dgvReturn.Columns[shown[i, 0]].HeaderText = shown[i, 1];
                dgvReturn.Columns[shown[i, 0]].DisplayIndex = i;
            }
            // The grid is rebound before this check, so an empty result also clears the lines of
            // any earlier sale.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("没有找到该销售单！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 保存退药
        /// </summary>
        public void SaveReturn(string reason)
        {
            // Running totals over the returned lines: sum is the refund, cost is the returned
            // cost, and fraction is the points to take off the member card.
            float sum = 0, cost = 0, fraction = 0;
            string payWay = "";
            // Every line is checked before any is written, so a refusal writes nothing.
            foreach (DataGridViewRow row in dgvReturn.Rows)
            {
                // Lines with a blank ReturnCount are not part of the return.
                if (row.Cells["ReturnCount"].Value == null || row.Cells["ReturnCount"].Value.ToString() == "") continue;
                // For example, selling 3 and returning 4 throws here. Because this first pass only
                // checks, nothing has been written yet.
                if (float.Parse(row.Cells["ReturnCount"].Value.ToString()) > float.Parse(row.Cells["Count"].Value.ToString()))
                {
                    throw new ApplicationException(string.Format("[{0}]的退药数量大于销售数量！", row.Cells["Name"].Value));
                }
            }
            // The second pass does the writes, one returned line at a time.
            foreach (DataGridViewRow row in dgvReturn.Rows)
            {
                if (row.Cells["ReturnCount"].Value == null || row.Cells["ReturnCount"].Value.ToString() == "") continue;
                float returnCount = float.Parse(row.Cells["ReturnCount"].Value.ToString());
                float count = float.Parse(row.Cells["Count"].Value.ToString());
                // Zero or negative quantities pass the check above but are skipped here, so they
                // write nothing.
                if (returnCount <= 0) continue;
                // Fills the row's SUM, Cost and Fraction. This must come before the record is
                // saved and before those cells are added to the totals below.
                returnedMedicineFCD.ComputeRow(row);
                returnedMedicineFCD.SaveReturnedMedicine(row, reason);
                float outPrice = float.Parse(row.Cells["OutPrice"].Value.ToString());
                DateTime inDate = DateTime.Parse(row.Cells["InStorageDate"].Value.ToString());
                if (isMdc)
                {
                    string barCode = row.Cells["BarCode"].Value.ToString();
                    // Medicine stock goes back as a whole number, since the cast truncates (1.5
                    // becomes 1). The sale line keeps count minus returnCount, e.g. 5 - 2 = 3.
                    returnedMedicineFCD.ReturnMdcRoom(barCode, (int)returnCount, outPrice, inDate);
                    returnedMedicineFCD.UpdateRetail(Convert.ToString(row.Cells["SNO"].Value), barCode, consumptionID, (int)(count - returnCount), inDate);
                }
                else
                {
                    string id = row.Cells["ChsMdcID"].Value.ToString();
                    // Herbal quantities stay as float, both for the stock returned and for the
                    // quantity left on the sale line.
                    returnedMedicineFCD.ReturnMdcChsRoom(id, returnCount, outPrice, inDate);
                    returnedMedicineFCD.UpdateRetailChs(id, consumptionID, count - returnCount, inDate);
                }
                sum += float.Parse(row.Cells["SUM"].Value.ToString());
                cost += float.Parse(row.Cells["Cost"].Value.ToString());
                fraction += float.Parse(row.Cells["Fraction"].Value.ToString());
                // After the loop, payWay holds the PayWay of the last returned line. That value
                // alone decides whether the card gets cash back.
                payWay = Convert.ToString(row.Cells["PayWay"].Value);
            }
            // If nothing was returned (every line blank or zero), the sale, payments and card are
            // left untouched and ReturnSum stays 0.
            if (sum == 0 && cost == 0) return;

            // Carries the returned cost and refund for this sale, with Amount 0. ReturnPay is then
            // given the same refund sum.
            Consumption consumption = new Consumption();
            consumption.ID = consumptionID;
            consumption.Cost = cost;
            consumption.RealPay = sum;
            consumption.Amount = 0;
            returnedMedicineFCD.ReturnConsumption(consumption);
            returnedMedicineFCD.ReturnPay(consumptionID, sum);

            MemberConsumption memberConsumption = returnedMedicineFCD.GetMemberConsumption(consumptionID);
            // The member steps run only when the sale has a member record with an identity card.
            if (!string.IsNullOrEmpty(memberConsumption.IdentityCard))
            {
                returnedMedicineFCD.ReturnMemberConsumption(consumptionID, fraction, sum);
                DataTable card = returnedMedicineFCD.GetMemberCardByIdentity(memberConsumption.IdentityCard);
                if (card.Rows.Count > 0)
                {
                    float cash = Convert.ToSingle(card.Rows[0]["Cash"]);
                    // Points always come off the card, but cash goes back only for card payments.
                    // Example: Cash 50, Fraction 120, a refund of 20 and 5 points, paid by card,
                    // give Cash 70 and Fraction 115.
                    if (payWay == MEMBERCARD) cash += sum;
                    returnedMedicineFCD.UpdateMemberCard(card.Rows[0]["ID"].ToString(), memberConsumption.IdentityCard,
                        cash, Convert.ToSingle(card.Rows[0]["Fraction"]) - fraction);
                }
            }
            // Set only after every write has succeeded, so btnOk_Click reports the amount actually
            // refunded.
            ReturnSum = sum;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty sale number does nothing, so the grid keeps its current lines.
                if (txtConsumptionID.Text.Trim() == "") return;
                FindConsumption(txtConsumptionID.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Every row is recomputed on each edit to show the running refund. If any parse fails,
        /// e.g. letters typed as a quantity, the label shows no amount.
        /// </summary>
        private void dgvReturn_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                float sum = 0;
                foreach (DataGridViewRow row in dgvReturn.Rows)
                {
                    returnedMedicineFCD.ComputeRow(row);
                    sum += Convert.ToSingle(row.Cells["SUM"].Value);
                }
                lblSum.Text = "退款：" + sum.ToString("0.00");
            }
            catch
            {
                lblSum.Text = "退款：";
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // With no sale loaded there is nothing to return, so no confirmation is asked.
                if (dgvReturn.Rows.Count == 0) return;
                if (MessageBox.Show("确定退药吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
                // Exceptions from SaveReturn, such as a quantity larger than the sale's, go to the
                // catch below, and the dialog stays open.
                SaveReturn(txtReason.Text);
                MessageBox.Show("退药完成，退款：" + ReturnSum.ToString("0.00") + "元", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.lblConsumptionID = new Label();
            this.txtConsumptionID = new TextBox();
            this.btnFind = new Button();
            this.dgvReturn = new DataGridView();
            this.lblReason = new Label();
            this.txtReason = new TextBox();
            this.lblSum = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReturn)).BeginInit();
            this.SuspendLayout();
            this.lblConsumptionID.AutoSize = true;
            this.lblConsumptionID.Location = new Point(12, 15);
            this.lblConsumptionID.Text = "销售单号";
            this.txtConsumptionID.Location = new Point(80, 12);
            this.txtConsumptionID.Name = "txtConsumptionID";
            this.txtConsumptionID.Size = new Size(180, 21);
            this.txtConsumptionID.TabIndex = 0;
            this.btnFind.Location = new Point(270, 10);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new Size(75, 25);
            this.btnFind.TabIndex = 1;
            this.btnFind.Text = "查找(&F)";
            this.btnFind.Click += new EventHandler(this.btnFind_Click);
            this.dgvReturn.AllowUserToAddRows = false;
            this.dgvReturn.AllowUserToDeleteRows = false;
            this.dgvReturn.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvReturn.Location = new Point(12, 42);
            this.dgvReturn.Name = "dgvReturn";
            this.dgvReturn.Size = new Size(660, 260);
            this.dgvReturn.TabIndex = 2;
            this.dgvReturn.CellEndEdit += new DataGridViewCellEventHandler(this.dgvReturn_CellEndEdit);
            this.lblReason.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblReason.AutoSize = true;
            this.lblReason.Location = new Point(12, 315);
            this.lblReason.Text = "退药原因";
            this.txtReason.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtReason.Location = new Point(80, 312);
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new Size(260, 21);
            this.txtReason.TabIndex = 3;
            this.lblSum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblSum.Location = new Point(350, 315);
            this.lblSum.Name = "lblSum";
            this.lblSum.Size = new Size(130, 20);
            this.lblSum.Text = "退款：";
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(506, 310);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(80, 25);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "退药(&O)";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(592, 310);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "关闭(&C)";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(684, 345);
            this.Controls.Add(this.lblConsumptionID);
            this.Controls.Add(this.txtConsumptionID);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.dgvReturn);
            this.Controls.Add(this.lblReason);
            this.Controls.Add(this.txtReason);
            this.Controls.Add(this.lblSum);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.Name = "ReturnedMedicineFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "退药";
            ((System.ComponentModel.ISupportInitialize)(this.dgvReturn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

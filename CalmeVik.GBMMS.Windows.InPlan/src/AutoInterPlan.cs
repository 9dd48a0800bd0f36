/*
 * System purchase plan (InterPlanFrm "系统采购"): lists the medicines of a category whose stock is
 * below their minimum stock, proposes the quantity that brings them up to their maximum stock (or the
 * minimum when no larger maximum is set), and on save writes each row with a quantity into the
 * purchase plan through InterPlanFCD, updating a plan entry that already exists.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.POS.PrintBase;

namespace CalmeVik.GBMMS.Windows.InPlan
{
    /// <summary>
    /// The constructor fills the categories and Load selects one. Each selection change runs
    /// LoadPlan to query and propose quantities, and btnSave_Click writes the plan and closes with
    /// OK.
    /// </summary>
    public class AutoInterPlan : Form
    {
        /// <summary>
        /// One facade instance serves every category lookup, stock query and plan write in this
        /// form.
        /// </summary>
        private InterPlanFCD interPlanFCD = new InterPlanFCD();
        /// <summary>
        /// Picks the Chinese-medicine path or the other path in every query, save and quantity
        /// column type below.
        /// </summary>
        private MdcType mdcType;

        private ComboBox cboType;
        private Label lblType;
        private Label lblMsg;
        private DataGridExtend dgvPlan;
        private Button btnSave;
        private Button btnClose;

        /// <param name="typeTxt">分类名称, "全部" for every category</param>
        /// <param name="mdcType">药品 or 中药</param>
        public AutoInterPlan(string typeTxt, MdcType mdcType)
        {
            this.mdcType = mdcType;
            InitializeComponent();
            this.Text = mdcType == MdcType.ChsMedicine ? "中药系统采购计划" : "药品系统采购计划";
            try
            {
                this.cboType.DisplayMember = "Name";
                this.cboType.ValueMember = "Code";
                // The items are Bind objects, and LoadPlan reads SelectedItem back as Bind to use
                // its Code.
                this.cboType.Items.AddRange(mdcType == MdcType.ChsMedicine ? interPlanFCD.GetAutoChsPlanType() : interPlanFCD.GetAutoPlanType());
                // Stays 0 when no category name equals typeTxt, so the first category is selected
                // in that case.
                int index = 0;
                for (int i = 0; i < this.cboType.Items.Count; i++)
                {
                    if (((Bind)this.cboType.Items[i]).Name == typeTxt)
                    {
                        index = i;
                        break;
                    }
                }
                // Selecting the type loads the proposal, once the form is shown: under Mono the grid
                // rebuilds its columns when its window is made, which would drop the headers.
                this.Load += delegate { this.cboType.SelectedIndex = index; };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps the rows below their minimum stock and adds the proposed quantity as InCount.
        /// </summary>
        private DataTable ToPlan(DataTable room)
        {
            // Chinese-medicine quantities may be fractional and are stored as float. Other
            // quantities are whole numbers.
            room.Columns.Add("InCount", mdcType == MdcType.ChsMedicine ? typeof(float) : typeof(int));
            foreach (DataRow row in room.Rows)
            {
                // Null values count as zero, so a row with no minimum set is kept only when its
                // stock is below zero.
                double count = row["Count"] == DBNull.Value ? 0 : Convert.ToDouble(row["Count"]);
                double min = row["MinStorage"] == DBNull.Value ? 0 : Convert.ToDouble(row["MinStorage"]);
                double max = row["MaxStorage"] == DBNull.Value ? 0 : Convert.ToDouble(row["MaxStorage"]);
                if (count >= min)
                {
                    // Rows at or above their minimum get no proposal. AcceptChanges below commits
                    // these deletions before the table is bound to the grid.
                    row.Delete();
                    continue;
                }
                // Fills up to the larger of maximum and minimum. For example, count 3, min 5, max
                // 10 gives 7, and count 2, min 5, max 0 gives 3.
                double inCount = (max > min ? max : min) - count;
                // Other medicines round the shortfall up. For example, count 2.5, min 5 and no max
                // gives 2.5, which is stored as 3.
                if (mdcType == MdcType.ChsMedicine)
                    row["InCount"] = (float)inCount;
                else
                    row["InCount"] = (int)Math.Ceiling(inCount);
            }
            room.AcceptChanges();
            return room;
        }

        private void LoadPlan()
        {
            Bind type = this.cboType.SelectedItem as Bind;
            if (type == null)
                return;
            DataTable room;
            // Code "*" selects the overload without a category, which loads all categories.
            if (mdcType == MdcType.ChsMedicine)
                room = type.Code == "*" ? interPlanFCD.GetInChsPlanRoom() : interPlanFCD.GetInChsPlanRoom(type.Code);
            else
                room = type.Code == "*" ? interPlanFCD.GetInPlanRoom() : interPlanFCD.GetInPlanRoom(type.Code);
            this.dgvPlan.DataSource = ToPlan(room);
            foreach (DataGridViewColumn column in this.dgvPlan.Columns)
            {
                // Only the proposed quantity is editable. Columns whose names end in Code, plus ID
                // and BarCode, stay bound but are hidden.
                column.ReadOnly = column.Name != "InCount";
                column.Visible = !column.Name.EndsWith("Code") && column.Name != "ID" && column.Name != "BarCode";
            }
            string[,] headers = { { "Type", "分类" }, { "Name", "名称" }, { "Unit", "单位" }, { "Standards", "规格" }, { "ProductionFactory", "生产厂商" },
                                  { "ProductionArea", "产地" }, { "SupplyFactory", "供应厂商" }, { "InPrice", "进价" }, { "Count", "库存" },
                                  { "MinStorage", "库存下限" }, { "MaxStorage", "库存上限" }, { "InCount", "采购数量" }, { "DrugForm", "剂型" },
                                  { "LicenseTitle", "批准文号" }, { "EffectiveDate", "有效期" }, { "RetailDate", "最近销售" } };
            // Headers are set only for columns the query returned, and any other column keeps its
            // field name.
            for (int i = 0; i < headers.GetLength(0); i++)
            {
                if (this.dgvPlan.Columns.Contains(headers[i, 0]))
                    this.dgvPlan.Columns[headers[i, 0]].HeaderText = headers[i, 1];
            }
            // Counts the rows left after ToPlan dropped those already at or above their minimum.
            this.lblMsg.Text = string.Format("找到:{0}条记录", this.dgvPlan.Rows.Count);
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                LoadPlan();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes every row with a positive quantity into the purchase plan.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a quantity still being typed, so the loop below sees the edited value.
                this.dgvPlan.EndEdit();
                foreach (DataGridViewRow row in this.dgvPlan.Rows)
                {
                    // Empty and non-positive quantities are skipped, so clearing or zeroing a cell
                    // leaves that medicine out of the plan.
                    if (row.IsNewRow || row.Cells["InCount"].Value == null || row.Cells["InCount"].Value == DBNull.Value || Convert.ToDouble(row.Cells["InCount"].Value) <= 0)
                        continue;
                    if (mdcType == MdcType.ChsMedicine)
                    {
                        InterChsPlan plan = interPlanFCD.ToInterChsPlan(row);
                        // An entry with the same medicine ID and name is updated rather than
                        // inserted a second time.
                        if (interPlanFCD.IsInterChsPlanExistName(plan.ChsMdcID, plan.Name))
                            interPlanFCD.UpdateInterChsPlan(plan);
                        else
                            interPlanFCD.InsertInterChsPlan(plan);
                    }
                    else
                    {
                        InterPlan plan = interPlanFCD.ToInterPlan(row);
                        // Other medicines are matched by bar code and name.
                        if (interPlanFCD.IsInterPlanExistName(plan.BarCode, plan.Name))
                            interPlanFCD.UpdateInterPlan(plan);
                        else
                            interPlanFCD.InsertInterPlan(plan);
                    }
                }
                // Reached only after every row is written. As a modal dialog, the form then closes
                // with OK.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The loop stops at the failing row. Rows written before it stay written, and the
                // form stays open.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// DropDownList limits the choice to the loaded categories. Users may delete proposal rows
        /// but not add them, and btnClose doubles as CancelButton so Esc closes the form with
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblType = new Label();
            this.cboType = new ComboBox();
            this.lblMsg = new Label();
            this.dgvPlan = new DataGridExtend(new System.ComponentModel.Container());
            this.btnSave = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlan)).BeginInit();
            this.SuspendLayout();

            this.lblType.Text = "分类";
            this.lblType.AutoSize = true;
            this.lblType.Location = new Point(8, 12);
            this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboType.Location = new Point(50, 8);
            this.cboType.Size = new Size(160, 20);
            this.cboType.Name = "cboType";
            this.cboType.SelectedIndexChanged += new EventHandler(this.cboType_SelectedIndexChanged);
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new Point(230, 12);
            this.lblMsg.Name = "lblMsg";

            this.dgvPlan.Location = new Point(8, 36);
            this.dgvPlan.Size = new Size(784, 390);
            this.dgvPlan.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvPlan.AllowUserToAddRows = false;
            this.dgvPlan.AllowUserToDeleteRows = true;
            this.dgvPlan.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvPlan.Name = "dgvPlan";

            this.btnSave.Text = "生成采购计划(&S)";
            this.btnSave.Size = new Size(120, 25);
            this.btnSave.Location = new Point(572, 436);
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.Size = new Size(80, 25);
            this.btnClose.Location = new Point(712, 436);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Name = "btnClose";
            this.btnClose.DialogResult = DialogResult.Cancel;

            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(800, 470);
            this.Controls.AddRange(new Control[] { this.lblType, this.cboType, this.lblMsg, this.dgvPlan, this.btnSave, this.btnClose });
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Name = "AutoInterPlan";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlan)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

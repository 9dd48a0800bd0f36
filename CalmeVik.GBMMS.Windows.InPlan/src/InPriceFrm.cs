/*
 * Price analysis (InterPlanFrm "价格分析"): lists the prices the suppliers have offered for the plan's
 * medicine (supply registration, newest first). Choosing an offer sets the plan's price on the passed
 * view and hands the supplier back in SupplyFactoryBind; the caller writes both through
 * InterPlanFCD.UpdateInterPlan / UpdateInterChsPlan.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Windows.InPlan
{
    public class InPriceFrm : Form
    {
        /// <summary>
        /// Raised only by ShowData, with the value 100, once the grid is filled and its headers are
        /// set. It is not raised when loading fails.
        /// </summary>
        public delegate void CompleteHandler(int present);
        public event CompleteHandler Completed;

        /// <summary>
        /// The supplier of the chosen offer, read by the caller after OK.
        /// </summary>
        public Bind SupplyFactoryBind;

        /// <summary>
        /// Exactly one of the two views below is set, depending on the constructor used. A null
        /// interChsPlanView sends ShowData and btnOK_Click down the InterPlanView path.
        /// </summary>
        private InterPlanFCD interPlanFCD = new InterPlanFCD();
        private InterPlanView interPlanView;
        private InterChsPlanView interChsPlanView;

        private Label lblMdc;
        private DataGridExtend dgvPrice;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The label shows name, standards, production factory and plan price. The query runs on
        /// Load, so nothing is read until the form is shown. It lists offers with the same name,
        /// cheapest first, and newest registration first among equal prices.
        /// </summary>
        public InPriceFrm(InterPlanView interPlanView)
        {
            this.interPlanView = interPlanView;
            InitializeComponent();
            this.lblMdc.Text = string.Format("{0}  {1}  {2}  计划进价:{3}", interPlanView.Name, interPlanView.Standards, interPlanView.ProductionFactory, interPlanView.Price);
            this.Load += delegate { ShowData(string.Format(" where Name='{0}' order by Price,LoginDate desc", Escape(interPlanView.Name))); };
        }

        /// <summary>
        /// Same as the other constructor, but the label shows ProductionArea, and ShowData later
        /// reads through GetSupplyMdcChs.
        /// </summary>
        public InPriceFrm(InterChsPlanView interChsPlanView)
        {
            this.interChsPlanView = interChsPlanView;
            InitializeComponent();
            this.lblMdc.Text = string.Format("{0}  {1}  {2}  计划进价:{3}", interChsPlanView.Name, interChsPlanView.Standards, interChsPlanView.ProductionArea, interChsPlanView.Price);
            this.Load += delegate { ShowData(string.Format(" where Name='{0}' order by Price,LoginDate desc", Escape(interChsPlanView.Name))); };
        }

        /// <summary>
        /// Doubles every single quote so the name stays inside the quoted literal of the where
        /// clause, and turns null into an empty name. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string Escape(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        private void ShowData(string where)
        {
            try
            {
                this.dgvPrice.DataSource = interChsPlanView == null ? interPlanFCD.GetSupplyMdc(where) : interPlanFCD.GetSupplyMdcChs(where);
                foreach (DataGridViewColumn column in this.dgvPrice.Columns)
                    column.Visible = !column.Name.EndsWith("Code") && column.Name != "ID";
                string[,] headers = { { "SupplyFactory", "供应厂商" }, { "Price", "进价" }, { "LoginDate", "登记日期" }, { "Name", "名称" },
                                      { "Standards", "规格" }, { "Unit", "单位" }, { "ProductionFactory", "生产厂商" }, { "ProductionArea", "产地" },
                                      { "DrugForm", "剂型" }, { "LicenseTitle", "批准文号" } };
                for (int i = 0; i < headers.GetLength(0); i++)
                {
                    // Columns absent from the result are skipped rather than indexed.
                    if (this.dgvPrice.Columns.Contains(headers[i, 0]))
                        this.dgvPrice.Columns[headers[i, 0]].HeaderText = headers[i, 1];
                }
                // With no offers there is nothing to choose, so OK stays disabled.
                this.btnOK.Enabled = this.dgvPrice.Rows.Count > 0;
                if (this.Completed != null) this.Completed(100);
            }
            catch (Exception ex)
            {
                // On failure the grid keeps its previous contents and Completed is not raised.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Double-clicking a cell also ends up here, with null arguments. CurrentRow is null
            // when the grid has no rows.
            DataGridViewRow row = this.dgvPrice.CurrentRow;
            if (row == null)
                return;
            // Reads cells by column name, so the query result must contain both SupplyFactory and
            // SupplyFactoryCode.
            SupplyFactoryBind = new Bind(row.Cells["SupplyFactory"].Value.ToString(), row.Cells["SupplyFactoryCode"].Value.ToString());
            float price = Convert.ToSingle(row.Cells["Price"].Value);
            // The chosen price goes onto whichever view this form was built with.
            if (interChsPlanView == null)
                interPlanView.Price = price;
            else
                interChsPlanView.Price = price;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblMdc = new Label();
            this.dgvPrice = new DataGridExtend(new System.ComponentModel.Container());
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).BeginInit();
            this.SuspendLayout();

            this.lblMdc.AutoSize = true;
            this.lblMdc.Location = new Point(8, 10);
            this.lblMdc.Name = "lblMdc";
            this.dgvPrice.Location = new Point(8, 32);
            this.dgvPrice.Size = new Size(584, 300);
            this.dgvPrice.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvPrice.AllowUserToAddRows = false;
            this.dgvPrice.AllowUserToDeleteRows = false;
            this.dgvPrice.ReadOnly = true;
            this.dgvPrice.MultiSelect = false;
            this.dgvPrice.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrice.Name = "dgvPrice";
            this.dgvPrice.CellDoubleClick += delegate { this.btnOK_Click(null, null); };

            this.btnOK.Text = "选定(&O)";
            this.btnOK.Size = new Size(80, 25);
            this.btnOK.Location = new Point(412, 342);
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Size = new Size(80, 25);
            this.btnCancel.Location = new Point(512, 342);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(600, 376);
            this.Controls.AddRange(new Control[] { this.lblMdc, this.dgvPrice, this.btnOK, this.btnCancel });
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.Text = "价格分析";
            this.Name = "InPriceFrm";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

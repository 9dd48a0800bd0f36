/*
 * Binds the purchase rows of one consumption ID to a read-only grid, using one of two column
 * layouts. The constructor reads the first character of the ID. "X" builds the InitMdc columns and
 * binds GetRetailList. Any other character builds the InitChsMdc columns and binds
 * GetRetailChsList. The choice is stored in isChs. When the form loads, RetailList_Load reads
 * isChs and runs the matching ordering method, which finds the columns built earlier by name and
 * then reorders, hides and resizes them.
 */
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.Member;
using CalmeVik.CSharp.Ctrl;

namespace CalmeVik.GBMMS.Windows.Member
{
    public partial class RetailList : Form
    {
        /// <summary>
        /// Facade object created with the form. Only the constructor uses it, to fetch the rows for
        /// the grid.
        /// </summary>
        private MemberCardFCD memberCardFCD = new MemberCardFCD();
        /// <summary>
        /// Records which column set the constructor built. Load relies on it because each ordering
        /// method looks columns up by name. For example, GridColumnOrder asks for
        /// ProductionFactory, LicenseTitle and BarCode, which InitChsMdc never adds. A name lookup
        /// that misses returns null, so running the wrong method would throw on the first missing
        /// column.
        /// </summary>
        private bool isChs = false;
        public RetailList(string consumptionID)
        {
            InitializeComponent();
            // The ID needs at least one character: Substring(0, 1) throws on an empty string, and
            // a null ID throws too. The test is ordinal and case-sensitive. For example, "X0012"
            // takes the first branch, while "x0012" or "C0012" takes the second.
            if (consumptionID.Substring(0, 1) == "X")
            {
                // Columns are built before DataSource is set, so that the bound properties land in
                // these columns through their DataPropertyName.
                InitMdc();
                dgvRetailList.DataSource = memberCardFCD.GetRetailList(consumptionID);
                isChs = false;
            }
            else
            {
                InitChsMdc();
                dgvRetailList.DataSource = memberCardFCD.GetRetailChsList(consumptionID);
                isChs = true;
            }
        }

        /// <summary>
        /// Clears any existing columns, then adds 15 columns. Each column's Name equals its
        /// DataPropertyName, and that Name is the key GridColumnOrder uses to find it.
        /// </summary>
        private void InitMdc()
        {
            this.dgvRetailList.Columns.Clear();
            DataGridViewTextBoxColumn dgCol;

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "分类";
            dgCol.DataPropertyName = "Type";
            dgCol.Name = "Type";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "名称";
            dgCol.DataPropertyName = "Name";
            dgCol.Name = "Name";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "单位";
            dgCol.DataPropertyName = "Unit";
            dgCol.Name = "Unit";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "生产厂商";
            dgCol.DataPropertyName = "ProductionFactory";
            dgCol.Name = "ProductionFactory";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "批准文号";
            dgCol.DataPropertyName = "LicenseTitle";
            dgCol.Name = "LicenseTitle";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "规格";
            dgCol.DataPropertyName = "Standards";
            dgCol.Name = "Standards";
            this.dgvRetailList.Columns.Add(dgCol);

            // NumEditDataGridViewColumn comes from CalmeVik.CSharp.Ctrl. Here Count gets
            // DecimalLength 0, while InitChsMdc gives the same column 3.
            NumEditDataGridViewColumn dgNumCol;
            dgNumCol = new NumEditDataGridViewColumn();
            dgNumCol.HeaderText = "出售数量";
            dgNumCol.DataPropertyName = "Count";
            dgNumCol.Name = "Count";
            dgNumCol.DecimalLength = 0;
            this.dgvRetailList.Columns.Add(dgNumCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "进价";
            dgCol.DataPropertyName = "InPrice";
            dgCol.Name = "InPrice";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "售价";
            dgCol.DataPropertyName = "OutPrice";
            dgCol.Name = "OutPrice";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "条形码";
            dgCol.DataPropertyName = "BarCode";
            dgCol.Name = "BarCode";
            this.dgvRetailList.Columns.Add(dgCol);

            // Discount uses the same numeric column type with DecimalLength 0, the same as in the
            // other layout.
            dgNumCol = new NumEditDataGridViewColumn();
            dgNumCol.HeaderText = "打折";
            dgNumCol.DataPropertyName = "Discount";
            dgNumCol.Name = "Discount";
            dgNumCol.DecimalLength = 0;
            this.dgvRetailList.Columns.Add(dgNumCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "出售时间";
            dgCol.DataPropertyName = "RetailDate";
            dgCol.Name = "RetailDate";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "消费号";
            dgCol.DataPropertyName = "ConsumptionID";
            dgCol.Name = "ConsumptionID";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "品种";
            dgCol.DataPropertyName = "Amount";
            dgCol.Name = "Amount";
            this.dgvRetailList.Columns.Add(dgCol);
            
            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "出售人员";
            dgCol.DataPropertyName = "Worker";
            dgCol.Name = "Worker";
            this.dgvRetailList.Columns.Add(dgCol);
        }

        /// <summary>
        /// 修改列顺序。
        /// </summary>
        private void GridColumnOrder()
        {
            // Assigns display positions 0 to 14, one to each of the 15 columns. DisplayIndex
            // changes only the on-screen order, not the index in the Columns collection. For
            // example, Name was added second but is shown first, and Type was added first but is
            // shown last. Setting the positions in ascending order leaves the final order exactly
            // as listed.
            dgvRetailList.Columns["Name"].DisplayIndex = 0;
            dgvRetailList.Columns["Standards"].DisplayIndex = 1;
            dgvRetailList.Columns["Unit"].DisplayIndex = 2;
            dgvRetailList.Columns["OutPrice"].DisplayIndex = 3;
            dgvRetailList.Columns["Discount"].DisplayIndex = 4;
            dgvRetailList.Columns["Count"].DisplayIndex = 5;
            dgvRetailList.Columns["Amount"].DisplayIndex = 6;
            dgvRetailList.Columns["RetailDate"].DisplayIndex = 7;
            dgvRetailList.Columns["Worker"].DisplayIndex = 8;
            dgvRetailList.Columns["ProductionFactory"].DisplayIndex = 9;
            dgvRetailList.Columns["LicenseTitle"].DisplayIndex = 10;
            dgvRetailList.Columns["InPrice"].DisplayIndex = 11;
            dgvRetailList.Columns["BarCode"].DisplayIndex = 12;
            dgvRetailList.Columns["ConsumptionID"].DisplayIndex = 13;
            dgvRetailList.Columns["Type"].DisplayIndex = 14;
            // Hidden columns stay bound to their data; they are only not shown. This layout hides
            // InPrice, ConsumptionID and Amount.
            dgvRetailList.Columns["InPrice"].Visible = false;
            dgvRetailList.Columns["ConsumptionID"].Visible = false;
            dgvRetailList.Columns["Amount"].Visible = false;
            // Widths are in pixels. Columns not listed here keep the default width.
            dgvRetailList.Columns["Unit"].Width = 40;
            dgvRetailList.Columns["Discount"].Width = 40;
            dgvRetailList.Columns["OutPrice"].Width = 60;
            dgvRetailList.Columns["Amount"].Width = 40;
            dgvRetailList.Columns["Count"].Width = 70;
            dgvRetailList.Columns["Worker"].Width = 80;
        }


        /// <summary>
        /// Clears the grid and adds 14 columns. Compared with InitMdc, ProductionArea takes the
        /// place of both ProductionFactory and LicenseTitle, ChsMdcID takes the place of BarCode,
        /// Amount has a different header, and Count has DecimalLength 3.
        /// </summary>
        private void InitChsMdc()
        {
            this.dgvRetailList.Columns.Clear();
            DataGridViewTextBoxColumn dgCol;

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "分类";
            dgCol.DataPropertyName = "Type";
            dgCol.Name = "Type";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "名称";
            dgCol.DataPropertyName = "Name";
            dgCol.Name = "Name";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "单位";
            dgCol.DataPropertyName = "Unit";
            dgCol.Name = "Unit";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "产地";
            dgCol.DataPropertyName = "ProductionArea";
            dgCol.Name = "ProductionArea";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "规格";
            dgCol.DataPropertyName = "Standards";
            dgCol.Name = "Standards";
            this.dgvRetailList.Columns.Add(dgCol);

            NumEditDataGridViewColumn dgNumCol;
            dgNumCol = new NumEditDataGridViewColumn();
            dgNumCol.HeaderText = "出售数量";
            dgNumCol.DataPropertyName = "Count";
            dgNumCol.Name = "Count";
            dgNumCol.DecimalLength = 3;
            this.dgvRetailList.Columns.Add(dgNumCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "进价";
            dgCol.DataPropertyName = "InPrice";
            dgCol.Name = "InPrice";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "售价";
            dgCol.DataPropertyName = "OutPrice";
            dgCol.Name = "OutPrice";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "ID";
            dgCol.DataPropertyName = "ChsMdcID";
            dgCol.Name = "ChsMdcID";
            this.dgvRetailList.Columns.Add(dgCol);

            dgNumCol = new NumEditDataGridViewColumn();
            dgNumCol.HeaderText = "打折";
            dgNumCol.DataPropertyName = "Discount";
            dgNumCol.Name = "Discount";
            dgNumCol.DecimalLength = 0;
            this.dgvRetailList.Columns.Add(dgNumCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "出售时间";
            dgCol.DataPropertyName = "RetailDate";
            dgCol.Name = "RetailDate";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "消费号";
            dgCol.DataPropertyName = "ConsumptionID";
            dgCol.Name = "ConsumptionID";
            this.dgvRetailList.Columns.Add(dgCol);

            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "剂量";
            dgCol.DataPropertyName = "Amount";
            dgCol.Name = "Amount";
            this.dgvRetailList.Columns.Add(dgCol);
            
            dgCol = new DataGridViewTextBoxColumn();
            dgCol.HeaderText = "出售人员";
            dgCol.DataPropertyName = "Worker";
            dgCol.Name = "Worker";
            this.dgvRetailList.Columns.Add(dgCol);
        }

        /// <summary>
        /// 修改列顺序。
        /// </summary>
        private void GridChsColumnOrder()
        {
            // Assigns display positions 0 to 13 across all 14 columns of the InitChsMdc set.
            // Calling this method against the InitMdc set would fail when it looks up
            // ProductionArea or ChsMdcID.
            dgvRetailList.Columns["Name"].DisplayIndex = 0;
            dgvRetailList.Columns["Standards"].DisplayIndex = 1;
            dgvRetailList.Columns["Unit"].DisplayIndex = 2;
            dgvRetailList.Columns["OutPrice"].DisplayIndex = 3;
            dgvRetailList.Columns["Discount"].DisplayIndex = 4;
            dgvRetailList.Columns["Count"].DisplayIndex = 5;
            dgvRetailList.Columns["Amount"].DisplayIndex = 6;
            dgvRetailList.Columns["RetailDate"].DisplayIndex = 7;
            dgvRetailList.Columns["Worker"].DisplayIndex = 8;
            dgvRetailList.Columns["ProductionArea"].DisplayIndex = 9;
            dgvRetailList.Columns["InPrice"].DisplayIndex = 10;
            dgvRetailList.Columns["ChsMdcID"].DisplayIndex = 11;
            dgvRetailList.Columns["ConsumptionID"].DisplayIndex = 12;
            dgvRetailList.Columns["Type"].DisplayIndex = 13;
            // Unlike GridColumnOrder, only InPrice and ConsumptionID are hidden here, so Amount
            // stays visible.
            dgvRetailList.Columns["InPrice"].Visible = false;
            dgvRetailList.Columns["ConsumptionID"].Visible = false;
            // Widths are in pixels. Amount gets 40 here and is shown, since this layout leaves it
            // visible.
            dgvRetailList.Columns["Unit"].Width = 40;
            dgvRetailList.Columns["Discount"].Width = 40;
            dgvRetailList.Columns["OutPrice"].Width = 60;
            dgvRetailList.Columns["Amount"].Width = 40;
            dgvRetailList.Columns["Count"].Width = 70;
            dgvRetailList.Columns["Worker"].Width = 80;
        }
        /// <summary>
        /// Runs after the constructor has built and bound the columns. It picks the ordering method
        /// that matches the column set chosen from the consumption ID.
        /// </summary>
        private void RetailList_Load(object sender, EventArgs e)
        {
            if (isChs)
                GridChsColumnOrder();
            else
                GridColumnOrder();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closes the form. This is the only action on the form besides viewing the grid.
            this.Close();
        }
    }
  
    
}

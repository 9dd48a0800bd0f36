/*
 * Shows one herbal-medicine item, or one batch of it, and records a stock-check adjustment. Either
 * constructor first gets a new check number (Init), then fills the controls from the first row of
 * a lookup (ShowData). On confirm, ToConsumption and ToRetail turn the form into two records,
 * which the facade saves. The visibility of the inbound-date label set by the constructor later
 * picks the batch or whole-item save path.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Windows.CheckStorage
{
    public partial class CheckOutChsStorageFrm : Form
    {
        /// <summary>
        /// One facade instance serves both the lookups during construction and the saves on
        /// confirm.
        /// </summary>
        CheckStorageFCD checkStorageFCD = new CheckStorageFCD();
        public CheckOutChsStorageFrm(string id)
        {
            InitializeComponent();
            Init();
            ShowData(checkStorageFCD.GetMdcChsUnCheckStorage(id));

            // Hiding the date controls makes the confirm handler take the whole-item path.
            this.lblInStorageDate.Visible = false;
            this.dtpCheckStorageDate.Visible = false;
        }

        public CheckOutChsStorageFrm(string id, DateTime inStorageDate)
        {
            InitializeComponent();
            Init();
            ShowData(checkStorageFCD.GetCheckBatchChsStorageItem(id, inStorageDate));
            // Showing the date label marks batch mode, which the confirm handler checks later.
            this.Text = "批次盘点";
            this.lblInStorageDate.Visible = true;
            this.dtpCheckStorageDate.Visible = true;
        }

        private void Init()
        {
            this.cboProductionFactory.Height = 20;
            this.cboSupplyFactory.Height = 20;
            // The check number is fetched once per dialog and shown in the label, and both saved
            // records reuse it.
            this.lblConsumptionID.Text = checkStorageFCD.GetNewMdcChsConsumptionID();
        }

        /// <summary>
        /// Only the first row is used, and an empty table leaves the designer defaults. If a field
        /// fails, for example a column is absent, the empty catch stops the fill there, so the
        /// fields after it keep their defaults.
        /// </summary>
        private void ShowData(DataTable tbl)
        {
            try
            {
                if (tbl.Rows.Count > 0)
                {
                    DataRow dr = tbl.Rows[0];

                    if (dr["ID"] != null)
                        this.txtID.Text = dr["ID"].ToString();

                    if (dr["Type"] != null)
                        this.cboMdcType.Text = dr["Type"].ToString();

                    if (dr["Name"] != null)
                        this.txtName.Text = dr["Name"].ToString();

                    if (dr["ProductionArea"] != null)
                        this.cboProductionFactory.Text = dr["ProductionArea"].ToString();

                    if (dr["Standards"] != null)
                        this.txtStandards.Text = dr["Standards"].ToString();

                    if (dr["SupplyFactory"] != null)
                        this.cboSupplyFactory.Text = dr["SupplyFactory"].ToString();

                    if (dr["Unit"] != null)
                        this.cboUnit.Text = dr["Unit"].ToString();

                    if (dr["UnitCode"] != null)
                        this.cboUnit.Tag = dr["UnitCode"].ToString();

                    if (dr["Count"] != null)
                        this.nebCount.Text = this.nebCheckCount.Text = dr["Count"].ToString();

                    if (dr["OutPrice"] != null)
                        this.nebOutPrice.Text = dr["OutPrice"].ToString();

                    if (dr["InPrice"] != null)
                        this.nebInPrice.Text = dr["InPrice"].ToString();

                    if (dr["InStorageDate"] != null && dr["InStorageDate"] != DBNull.Value)
                        this.dtpCheckStorageDate.Value = Convert.ToDateTime(dr["InStorageDate"].ToString());

                    if (dr["PriceCode"] != null)
                        this.lblPriceCode.Text = dr["PriceCode"].ToString();
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds the header record for the check: amount 1, no cost or payment, dated today and
        /// credited to the logged-in user.
        /// </summary>
        private Consumption ToConsumption()
        {
            Consumption consumption = new Consumption();
            consumption.Amount = 1;
            consumption.Cost = 0;
            consumption.ID = this.lblConsumptionID.Text;
            consumption.PayDate = DateTime.Now.Date;
            consumption.RealPay = 0;
            consumption.Worker = UserLogin.UserName;
            return consumption;
        }

        private RetailChs ToRetail()
        {
            RetailChs retail = new RetailChs();
            retail.ConsumptionID = this.lblConsumptionID.Text;
            retail.ChsMdcID = this.txtID.Text;
            // Stock minus counted: stock 10.5 and count 9 give 1.5, while a count of 12 gives
            // -1.5. Text that does not parse throws here, and the confirm handler reports it.
            retail.Count = float.Parse(this.nebCount.Text) - float.Parse(this.nebCheckCount.Text);
            retail.Discount = 100;
            retail.InPrice = float.Parse(this.nebInPrice.Text);
            retail.OutPrice = float.Parse(this.nebOutPrice.Text);
            retail.RetailDate = DateTime.Now.Date;
            if (this.cboUnit.Tag != null)
                retail.UnitCode = this.cboUnit.Tag as string;
            retail.InStorageDate = this.dtpCheckStorageDate.Value;
            retail.PriceCode = this.lblPriceCode.Text;

            return retail;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// The header is inserted before the adjustment. DialogResult becomes OK only after both
        /// calls succeed. Otherwise the error is shown and the dialog stays open.
        /// </summary>
        private void btnCheckOutStorage_Click(object sender, EventArgs e)
        {
            try
            {
                RetailChs retail = ToRetail();
                this.checkStorageFCD.InsertConsumption(ToConsumption());
                if (this.lblInStorageDate.Visible)
                {
                    // The batch path also receives the counted quantity itself, not just the
                    // difference.
                    checkStorageFCD.CheckOutBatchChsStorage(retail, float.Parse(this.nebCheckCount.Text));
                }
                else
                    this.checkStorageFCD.CheckOutChsStorage(retail);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void nebCheckCount_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the counted box runs the same confirm logic, and the null
            // arguments are never read.
            if (e.KeyCode == Keys.Return)
            {
                btnCheckOutStorage_Click(null, null);
            }
        }
    }
}

/*
 * Shows a stocked drug's details read-only, takes a maintenance count, a condition note and a
 * memo, and saves them as a maintenance record through MaintenanceFCD. The barcode constructor
 * fills the drug panel from the stock lookup; with a non-empty id it also loads that record, shows
 * the id as the maintenance number and switches saving from Insert to Update. Pressing Enter moves
 * focus from count to condition to memo, and Enter in the memo runs the same save as the confirm
 * button. Saving requires non-blank condition text, builds the model from the controls and closes
 * with OK. Any failure shows a message box and leaves the form open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Common;

namespace CalmeVik.GBMMS.Windows.Maintenance
{
    /// <summary>
    /// 药品养护
    /// </summary>
    public partial class MdcMaintenanceFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 药品养护业务逻辑层
        /// </summary>
        MaintenanceFCD checkStorageFCD = new MaintenanceFCD();

        /// <summary>
        /// 是否修改养护单
        /// </summary>
        private bool IsModify = false;

        #region 构造器
        /// <summary>
        /// 药品养护
        /// </summary>
        public MdcMaintenanceFrm(string barCode, string id)
        {
            InitializeComponent();
            // Init must run before the id is applied, because it writes a newly generated number
            // into lblConsumptionID and would otherwise overwrite the existing id.
            this.Init();
            this.dtpCheckStorageDate.Visible = false;
            this.lblInStorageDate.Visible = false;
            this.ShowData(this.checkStorageFCD.GetUnMdcMaintenanceByBarCode(barCode));
            // An empty id means a new record, so Init's generated number is kept. A null id throws
            // here, since Length is read directly.
            if (id.Length > 0)
            {
                this.ShowMaintenance(this.checkStorageFCD.GetMdcMaintenance(id));
                this.lblConsumptionID.Text = id;
                // This flag is the only thing that makes btnCheckOutStorage_Click call Update
                // instead of Insert.
                this.IsModify = true;
            }
        }

        /// <summary>
        /// 药品养护
        /// </summary>
        public MdcMaintenanceFrm(string barCode, DateTime inStorage)
        {
            InitializeComponent();
            this.Init();
            this.dtpCheckStorageDate.Visible = true;
            this.lblInStorageDate.Visible = true;
            this.ShowData(this.checkStorageFCD.GetUnMdcMaintenanceByBarCode(barCode));
            this.dtpCheckStorageDate.Value = inStorage;
        }
        #endregion

        #region Event

        /// <summary>
        /// 退出窗体
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            // No, unlike the OK set after a successful save, lets the caller tell a cancel from a
            // save.
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void btnCheckOutStorage_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.error.Clear();
                // Whitespace counts as empty: "  " trims to length 0, so the field is marked and
                // nothing is saved.
                if (this.txtMaintenanceInfo.Text.Trim().Length == 0)
                {
                    this.error.SetError(this.txtMaintenanceInfo, "未录入养护情况！");
                    return;
                }
                if (this.IsModify)
                {
                    // ToMdcMaintenance runs inside the try, so a conversion error while building
                    // the model is reported the same way as a facade failure.
                    this.checkStorageFCD.Update(this.ToMdcMaintenance());
                }
                else
                {
                    this.checkStorageFCD.Insert(this.ToMdcMaintenance());
                }
                // This line is reached only when Insert or Update returned without throwing.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception e1)
            {
                // The form stays open with everything the user typed, so the save can be retried.
                MessageBox.Show(e1.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        private void nebCheckCount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.txtMaintenanceInfo.Focus();
            }
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void CheckOutStorageFrm_Load(object sender, System.EventArgs e)
        {
            this.nebMaintenanceCount.Focus();
        }

        private void txtMaintenanceInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.txtMemo.Focus();
            }
        }

        private void txtMemo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The handler reads neither sender nor e, so passing null for both is enough to
                // run the full save and validation.
                this.btnCheckOutStorage_Click(null, null);
            }
        }

        private void txtMaintenanceInfo_Validated(object sender, System.EventArgs e)
        {
            // Checks the same rule as saving as soon as focus leaves the field. Clearing first
            // removes an old mark once text has been entered.
            this.error.Clear();
            if (this.txtMaintenanceInfo.Text.Trim().Length == 0)
            {
                this.error.SetError(this.txtMaintenanceInfo, "未录入养护情况！");
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            this.txtMaintenanceInfo.BackColor = GBMMSColor.Info;
            this.cboProductionFactory.Height = 20;
            this.cboSupplyFactory.Height = 20;
            // This label's text later becomes the record ID in ToMdcMaintenance.
            this.lblConsumptionID.Text  = this.checkStorageFCD.GetNewMaintenanceID();
        }

        /// <summary>
        /// 加载药品养护数据
        /// </summary>
        private void ShowMaintenance(DataTable storageItem)
        {
            try
            {
                // An empty table leaves the designer defaults, including the condition text 无异常. A
                // DBNull field is not null, so it passes the checks and ToString gives an empty
                // string. Any exception, such as a missing column, is swallowed.
                if (storageItem.Rows.Count > 0)
                {
                    DataRow row = storageItem.Rows[0];
                    if (row["MaintenanceInfo"] != null)
                        this.txtMaintenanceInfo.Text = row["MaintenanceInfo"].ToString();
                    if (row["Memo"] != null)
                        this.txtMemo.Text = row["Memo"].ToString();
                    if (row["MaintenanceCount"] != null)
                        this.nebMaintenanceCount.Text = row["MaintenanceCount"].ToString();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 加载药品数据
        /// </summary>
        private void ShowData(DataTable storageItem)
        {
            try
            {
                // When no row comes back, every drug control keeps its designer default.
                if (storageItem.Rows.Count > 0)
                {
                    //药品数据
                    DataRow row = storageItem.Rows[0];
                    if (row["BarCode"] != null)
                        this.txtBarCode.Text = row["BarCode"].ToString();
                    if (row["Type"] != null)
                        this.cboMdcType.Text = row["Type"].ToString();
                    if (row["Name"] != null)
                        this.txtName.Text = row["Name"].ToString();
                    if (row["ProductionFactory"] != null)
                        this.cboProductionFactory.Text = row["ProductionFactory"].ToString();
                    if (row["LicenseTitle"] != null)
                        this.txtLicenseTitle.Text = row["LicenseTitle"].ToString();
                    if (row["SupplyFactory"] != null)
                        this.cboSupplyFactory.Text = row["SupplyFactory"].ToString();
                    if (row["Standards"] != null)
                        this.txtStandards.Text = row["Standards"].ToString();
                    if (row["Unit"] != null)
                        this.cboUnit.Text = row["Unit"].ToString();
                    if (row["UnitCode"] != null)
                        this.cboUnit.Tag = row["UnitCode"].ToString();
                    if (row["InPrice"] != null)
                        this.nebInPrice.Text = row["InPrice"].ToString();
                    if (row["OutPrice"] != null)
                        this.nebOutPrice.Text = row["OutPrice"].ToString();
                    if (row["Count"] != null)
                        this.nebCurCount.Text = this.nebMaintenanceCount.Text = row["Count"].ToString();
                    if (row["InStorageDate"] != null && row["InStorageDate"] != DBNull.Value)
                        this.dtpCheckStorageDate.Value = Convert.ToDateTime(row["InStorageDate"]);
                    if (row["PriceCode"] != null)
                        this.lblPriceCode.Text = row["PriceCode"].ToString();
                }
            }
            catch
            { }
        }

        //出库表
        private Model.Retail ToRetail()
        {
            Model.Retail retail = new CalmeVik.GBMMS.Model.Retail();
            retail.ConsumptionID = this.lblConsumptionID.Text;
            retail.BarCode = this.txtBarCode.Text;
            retail.Count = int.Parse(this.nebCurCount.Text) - int.Parse(this.nebMaintenanceCount.Text);
            retail.Discount = 100;
            retail.InPrice = float.Parse(this.nebInPrice.Text);
            retail.OutPrice = float.Parse(this.nebOutPrice.Text);
            retail.RetailDate = System.DateTime.Now.Date;
            if (this.cboUnit.Tag != null)
                retail.UnitCode = cboUnit.Tag as string;
            retail.InStorageDate = this.dtpCheckStorageDate.Value;
            retail.PriceCode = this.lblPriceCode.Text;
            return retail;
        }

        /// <summary>
        /// 药品养护
        /// </summary>
        private Model.MdcMaintenance ToMdcMaintenance()
        {
            Model.MdcMaintenance model = new CalmeVik.GBMMS.Model.MdcMaintenance();
            model.BarCode = this.txtBarCode.Text;
            model.ID = this.lblConsumptionID.Text;
            // The date comes from the picker, which ShowData fills from the stock row and the
            // barcode-and-date constructor sets.
            // Otherwise it keeps the picker's own default value.
            model.InStorageDate = this.dtpCheckStorageDate.Value;
            // If the entered count cannot be converted, this throws, and the click handler catches
            // it and shows the message.
            model.MaintenanceCount = Convert.ToInt32(this.nebMaintenanceCount.Value);
            // Only the date part of the current time is stored.
            model.MaintenanceDate = System.DateTime.Now.Date;
            model.MaintenanceInfo = this.txtMaintenanceInfo.Text;
            // The maintenance person is taken from UserLogin.UserName rather than from anything
            // shown on the form.
            model.MaintenancePerson = UserLogin.UserName;
            model.Memo = this.txtMemo.Text;
            return model;
        }
    }
}

/*
 * Loads one herbal medicine's details and stock count through MaintenanceFCD, lets the user enter
 * a maintenance count, a condition and a memo, and writes a MdcChsMaintenance record back through
 * the same facade. The first constructor fills the item fields from the lookup by mdcChsId. When
 * an existing id is given, it then lays the saved record over them and sets IsModify, so saving
 * calls Update instead of Insert. The second constructor only sets up the batch-check layout: it
 * shows the storage date and retitles the form. Pressing Enter moves focus from the count to the
 * condition to the memo, and then saves.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms; 
using System.Data;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS;

namespace CalmeVik.GBMMS.Windows.Maintenance
{
	/// <summary>
	/// 中药养护
	/// </summary>
	public class MdcChsMaintenanceFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblPriceCode;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Single facade instance, shared by Init, both loaders and the save handler.
        /// </summary>
        private MaintenanceFCD maintenanceFCD = new MaintenanceFCD();
        private Combox cboUnit;
        private Button btnCheckOutStorage;
        private EditNumBox nebCount;
		private System.Windows.Forms.Label lblCount;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.ErrorProvider error;
		private System.Windows.Forms.GroupBox groupBox1;
		private EditNumBox nebInPrice;
        private ComboxChsCode cboSupplyFactory;
		private Combox cboMdcType;
		private ComboxChsCode cboProductionFactory;
        private TextBoxComm txtName;
		private System.Windows.Forms.Label lblBarCode;
		private System.Windows.Forms.Label lblTypeCode;
		private TextBoxComm txtStandards;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblSupplyFactory;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.Label lblProductionFactory;
		private TextBoxComm txtID;
		private System.Windows.Forms.Label lblStandards;
		private System.Windows.Forms.ImageList imlTable;
		private CalmeVik.GBMMS.Ctrl.EditNumBox nebMaintenanceCount;
		private System.Windows.Forms.Label lblCheckCount;
		private CalmeVik.CSharp.Ctrl.NumEditBox nebOutPrice;
		private DateTimePicker dtpCheckStorageDate;
		private Label lblConsumptionID;
		private Label lblCheckNo;
		private Label lblInStorageDate;
		/// <summary>
		/// Set only by the first constructor when an id is given; it selects Update over Insert on
		/// save.
		/// </summary>
		private bool IsModify = false;
		private TextBox txtMemo;
		private TextBox txtMaintenanceInfo;
		private Label label2;
		private Label label1;

		/// <summary>
		/// 初始化中药养护
		/// </summary>
		/// <param name="mdcChsId">中药材编码</param>
		/// <param name="id">中药养护ID</param>
		public MdcChsMaintenanceFrm(string mdcChsId,string id)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			Init();
			// ShowData also copies the stock Count into nebMaintenanceCount, so a new record
			// defaults to the whole stock. It must run before ShowMaintenance so that a saved
			// count overrides it.
			ShowData(maintenanceFCD.GetUnMdcChsMaintenanceByBarCode(mdcChsId));
            lblInStorageDate.Visible = false;
            dtpCheckStorageDate.Visible = false;
			// An empty id means a new record, and the number generated in Init stays in
			// lblConsumptionID.
			if (id.Length > 0)
			{
				ShowMaintenance(maintenanceFCD.GetMdcChsMaintenance(id));
				// Replaces Init's freshly generated number with the existing record's id;
				// ToMdcMaintenance reads this label as info.ID.
				this.lblConsumptionID.Text=id;
                IsModify = true;
			}
		}
        /// <summary>
        /// 批次盘点专用
        /// </summary>
        /// <param name="id"></param>
        /// <param name="inStorageDate"></param>
        public MdcChsMaintenanceFrm(string id, DateTime inStorageDate)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            Init();
            this.Text = "批次盘点";
            ShowData(maintenanceFCD.GetUnMdcChsMaintenanceByBarCode(id));
            this.dtpCheckStorageDate.Value = inStorageDate;
            // The picker is disabled in the designer, so it stays read-only even when shown.
            lblInStorageDate.Visible = true;
            dtpCheckStorageDate.Visible = true;
        }
		private void Init()
		{
			// Overrides the designer's SystemColors.Info with GBMMSColor.Info.
			txtMaintenanceInfo.BackColor = GBMMSColor.Info;

            this.cboProductionFactory.Height = 20;
            this.cboSupplyFactory.Height = 20;

            // Every form instance asks the facade for a new maintenance number; the edit path
            // overwrites it afterwards.
            this.lblConsumptionID.Text = this.maintenanceFCD.GetNewChsMaintenanceID();
		}
		/// <summary>
		/// 显示养护信息
		/// </summary>
		/// <param name="storageItem">中药养护信息</param>
		private void ShowMaintenance(DataTable storageItem)
		{
			
			try
			{
				DataRow drv;

				// Only the first row is used; an empty table leaves the designer defaults
				// (condition "无异常", count 0.000). The empty catch means a failing column stops
				// filling at that field with no message.
				if (storageItem.Rows.Count > 0)
				{
					drv = storageItem.Rows[0];

					//养护情况
					if (drv["MaintenanceInfo"] != null)
						txtMaintenanceInfo.Text = drv["MaintenanceInfo"].ToString();

					//备注
					if (drv["Memo"] != null)
						txtMemo.Text = drv["Memo"].ToString();

					//养护数量
					if (drv["MaintenanceCount"] != null)
						nebMaintenanceCount.Text = drv["MaintenanceCount"].ToString();
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// 显示中药材信息
		/// </summary>
		/// <param name="tbl">中药材信息</param>
        private void ShowData(System.Data.DataTable tbl)
        {
            // A DBNull cell passes these null checks, because DBNull is not null, and writes an
            // empty string. A DBNull InStorageDate is skipped, so the picker keeps its value.
            try
            {
                DataRow drv;

                if (tbl.Rows.Count > 0)
                {
                    drv = tbl.Rows[0];

                    //条形码
                    if (drv["ID"] != null)
                        txtID.Text = drv["ID"].ToString();

                    //分类
                    if (drv["Type"] != null)
                        cboMdcType.Text = drv["Type"].ToString();

                    //中药材名称
                    if (drv["Name"] != null)
                        txtName.Text = drv["Name"].ToString();

                    //产地
                    if (drv["ProductionArea"] != null)
                        cboProductionFactory.Text = drv["ProductionArea"].ToString();

                    //规格
                    if (drv["Standards"] != null)
                        txtStandards.Text = drv["Standards"].ToString();

                    //供应厂商
                    if (drv["SupplyFactory"] != null)
                        cboSupplyFactory.Text = drv["SupplyFactory"].ToString();

                    //单位
                    if (drv["Unit"] != null)
                        cboUnit.Text = drv["Unit"].ToString();

                    //单位编码
                    if (drv["UnitCode"] != null)
                        this.cboUnit.Tag = drv["UnitCode"].ToString();

                    //库存数量
                    if (drv["Count"] != null)
                        nebCount.Text = this.nebMaintenanceCount.Text = drv["Count"].ToString();

                    //销价
                    if (drv["OutPrice"] != null)
                        this.nebOutPrice.Text = drv["OutPrice"].ToString();

                    //进价
                    if (drv["InPrice"] != null)
                        this.nebInPrice.Text = drv["InPrice"].ToString();

                    //入库日期
                    if (drv["InStorageDate"] != null && drv["InStorageDate"] != DBNull.Value)
                        this.dtpCheckStorageDate.Value = Convert.ToDateTime(drv["InStorageDate"].ToString());

                    //价格编码
                    if (drv["PriceCode"] != null)
                        this.lblPriceCode.Text = drv["PriceCode"].ToString();
                }
            }
            catch
            {
            }
        }

		/// <summary>
		/// 转换中药养护model
		/// </summary>
		/// <returns></returns>
        private MdcChsMaintenance ToMdcMaintenance()
        {
            MdcChsMaintenance info = new MdcChsMaintenance();
            info.ChsMdcID = this.txtID.Text;
            info.ID = this.lblConsumptionID.Text;
            // Taken from the picker whether or not it is visible.
            info.InStorageDate = dtpCheckStorageDate.Value;
            info.MaintenanceCount = Convert.ToSingle(nebMaintenanceCount.Value);
            // Date only: a save at 15:30 records midnight of that day.
            info.MaintenanceDate = System.DateTime.Now.Date;
            info.MaintenanceInfo = txtMaintenanceInfo.Text;
            // Records the user currently logged in through UserLogin, not the author of any
            // earlier record being updated.
            info.MaintenancePerson = UserLogin.UserName;
            info.Memo = txtMemo.Text;

            return info;
        }

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// For a form shown with ShowDialog, setting DialogResult closes it without saving.
			this.DialogResult = DialogResult.No;
		}

		/// <summary>
		/// 保存中药养护信息
		/// </summary>
		private void btnCheckOutStorage_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Removes a marker left by an earlier attempt or by the Validated handler.
				error.Clear();
				// Trim makes whitespace-only input count as empty, so nothing is saved.
				if (txtMaintenanceInfo.Text.Trim().Length == 0)
				{
					error.SetError(txtMaintenanceInfo,"未录入养护情况！");
					return;
				}
				// The model is built at save time, so it reflects the current field values.
				if (IsModify)
				{
					maintenanceFCD.Update(ToMdcMaintenance());
				}
				else
				{
					maintenanceFCD.Insert(ToMdcMaintenance());
				}
				// OK tells the caller that a record was written.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch(Exception ex)
			{
				// Facade errors are shown and the form stays open with its entries intact.
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Wired to nebMaintenanceCount's KeyDown despite its name; Enter moves to the condition
		/// box.
		/// </summary>
		private void nebCheckCount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				txtMaintenanceInfo.Focus();
			}
		}

		private void txtMaintenanceInfo_Validated(object sender, System.EventArgs e)
		{
			// Runs after focus leaves the condition box; Clear removes every marker on the
			// provider before re-checking this one.
			error.Clear();

			if (txtMaintenanceInfo.Text.Trim().Length == 0)
			{
				error.SetError(txtMaintenanceInfo,"未录入养护情况！");
			}
		}

		private void txtMaintenanceInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Second step of the Enter chain: condition, then memo.
				txtMemo.Focus();
			}
		}

		private void txtMemo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Enter in the memo saves directly; the save handler reads neither sender nor
				// args, so nulls are accepted.
				this.btnCheckOutStorage_Click(null, null);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The components container holds the error provider, the image list and the Combox
				// instances created with it.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdcChsMaintenanceFrm));
			this.btnCheckOutStorage = new System.Windows.Forms.Button();
			this.lblCount = new System.Windows.Forms.Label();
			this.btnExit = new System.Windows.Forms.Button();
			this.error = new System.Windows.Forms.ErrorProvider(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblPriceCode = new System.Windows.Forms.Label();
			this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
			this.nebOutPrice = new CalmeVik.CSharp.Ctrl.NumEditBox();
			this.nebInPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
			this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
			this.cboMdcType = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
			this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
			this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.lblBarCode = new System.Windows.Forms.Label();
			this.lblTypeCode = new System.Windows.Forms.Label();
			this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.lblName = new System.Windows.Forms.Label();
			this.lblSupplyFactory = new System.Windows.Forms.Label();
			this.lblUnit = new System.Windows.Forms.Label();
			this.lblProductionFactory = new System.Windows.Forms.Label();
			this.txtID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.lblStandards = new System.Windows.Forms.Label();
			this.dtpCheckStorageDate = new System.Windows.Forms.DateTimePicker();
			this.imlTable = new System.Windows.Forms.ImageList(this.components);
			this.lblCheckCount = new System.Windows.Forms.Label();
			this.lblConsumptionID = new System.Windows.Forms.Label();
			this.lblCheckNo = new System.Windows.Forms.Label();
			this.nebMaintenanceCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
			this.nebCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
			this.lblInStorageDate = new System.Windows.Forms.Label();
			this.txtMemo = new System.Windows.Forms.TextBox();
			this.txtMaintenanceInfo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCheckOutStorage
			// 
			this.btnCheckOutStorage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCheckOutStorage.Image = global::CalmeVik.GBMMS.Windows.Maintenance.Properties.Resources._06238;
			this.btnCheckOutStorage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnCheckOutStorage.Location = new System.Drawing.Point(257, 304);
			this.btnCheckOutStorage.Name = "btnCheckOutStorage";
			this.btnCheckOutStorage.Size = new System.Drawing.Size(78, 35);
			this.btnCheckOutStorage.TabIndex = 188;
			this.btnCheckOutStorage.Text = "确定";
			this.btnCheckOutStorage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnCheckOutStorage.UseVisualStyleBackColor = true;
			this.btnCheckOutStorage.Click += new System.EventHandler(this.btnCheckOutStorage_Click);
			// 
			// lblCount
			// 
			this.lblCount.AutoSize = true;
			this.lblCount.Location = new System.Drawing.Point(12, 208);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(53, 12);
			this.lblCount.TabIndex = 167;
			this.lblCount.Text = "库存数量";
			// 
			// btnExit
			// 
			this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnExit.Image = global::CalmeVik.GBMMS.Windows.Maintenance.Properties.Resources.back;
			this.btnExit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnExit.Location = new System.Drawing.Point(340, 304);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(78, 35);
			this.btnExit.TabIndex = 185;
			this.btnExit.Text = "取消";
			this.btnExit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// error
			// 
			this.error.ContainerControl = this;
			this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblPriceCode);
			this.groupBox1.Controls.Add(this.cboUnit);
			this.groupBox1.Controls.Add(this.nebOutPrice);
			this.groupBox1.Controls.Add(this.nebInPrice);
			this.groupBox1.Controls.Add(this.cboSupplyFactory);
			this.groupBox1.Controls.Add(this.cboMdcType);
			this.groupBox1.Controls.Add(this.cboProductionFactory);
			this.groupBox1.Controls.Add(this.txtName);
			this.groupBox1.Controls.Add(this.lblBarCode);
			this.groupBox1.Controls.Add(this.lblTypeCode);
			this.groupBox1.Controls.Add(this.txtStandards);
			this.groupBox1.Controls.Add(this.lblName);
			this.groupBox1.Controls.Add(this.lblSupplyFactory);
			this.groupBox1.Controls.Add(this.lblUnit);
			this.groupBox1.Controls.Add(this.lblProductionFactory);
			this.groupBox1.Controls.Add(this.txtID);
			this.groupBox1.Controls.Add(this.lblStandards);
			this.groupBox1.Enabled = false;
			this.groupBox1.Location = new System.Drawing.Point(11, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(431, 143);
			this.groupBox1.TabIndex = 184;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "中药信息";
			// 
			// lblPriceCode
			// 
			this.lblPriceCode.AutoSize = true;
			this.lblPriceCode.Location = new System.Drawing.Point(352, 116);
			this.lblPriceCode.Name = "lblPriceCode";
			this.lblPriceCode.Size = new System.Drawing.Size(41, 12);
			this.lblPriceCode.TabIndex = 193;
			this.lblPriceCode.Text = "000001";
			this.lblPriceCode.Visible = false;
			// 
			// cboUnit
			// 
			this.cboUnit.FormattingEnabled = true;
			this.cboUnit.FoucEnterContrl = null;
			this.cboUnit.Location = new System.Drawing.Point(56, 105);
			this.cboUnit.Name = "cboUnit";
			this.cboUnit.Size = new System.Drawing.Size(107, 20);
			this.cboUnit.TabIndex = 124;
			// 
			// nebOutPrice
			// 
			this.nebOutPrice.DecimalLength = 2;
			this.nebOutPrice.Location = new System.Drawing.Point(254, 107);
			this.nebOutPrice.Name = "nebOutPrice";
			this.nebOutPrice.Size = new System.Drawing.Size(48, 21);
			this.nebOutPrice.TabIndex = 192;
			this.nebOutPrice.Text = "0.00";
			this.nebOutPrice.Visible = false;
			// 
			// nebInPrice
			// 
			this.nebInPrice.DecimalLength = 2;
			this.nebInPrice.FoucDownContrl = null;
			this.nebInPrice.FoucEnterContrl = null;
			this.nebInPrice.FoucLeftContrl = null;
			this.nebInPrice.FoucRightContrl = null;
			this.nebInPrice.FoucUpContrl = null;
			this.nebInPrice.Location = new System.Drawing.Point(308, 108);
			this.nebInPrice.Name = "nebInPrice";
			this.nebInPrice.Size = new System.Drawing.Size(37, 21);
			this.nebInPrice.TabIndex = 169;
			this.nebInPrice.Text = "0.00";
			this.nebInPrice.Visible = false;
			// 
			// cboSupplyFactory
			// 
			this.cboSupplyFactory.DisplayMember = "Name";
			this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.cboSupplyFactory.FormattingEnabled = true;
			this.cboSupplyFactory.FoucDownContrl = null;
			this.cboSupplyFactory.FoucEnterContrl = null;
			this.cboSupplyFactory.FoucLeftContrl = null;
			this.cboSupplyFactory.FoucRightContrl = null;
			this.cboSupplyFactory.FoucUpContrl = null;
			this.cboSupplyFactory.Location = new System.Drawing.Point(275, 72);
			this.cboSupplyFactory.MdcType = 'Z';
			this.cboSupplyFactory.Name = "cboSupplyFactory";
			this.cboSupplyFactory.NodeType = "GY";
			this.cboSupplyFactory.Size = new System.Drawing.Size(122, 25);
			this.cboSupplyFactory.TabIndex = 179;
			this.cboSupplyFactory.ValueMember = "Code";
			// 
			// cboMdcType
			// 
			this.cboMdcType.FormattingEnabled = true;
			this.cboMdcType.FoucEnterContrl = null;
			this.cboMdcType.Location = new System.Drawing.Point(275, 18);
			this.cboMdcType.Name = "cboMdcType";
			this.cboMdcType.Size = new System.Drawing.Size(122, 20);
			this.cboMdcType.TabIndex = 123;
			// 
			// cboProductionFactory
			// 
			this.cboProductionFactory.DisplayMember = "Name";
			this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.cboProductionFactory.FormattingEnabled = true;
			this.cboProductionFactory.FoucDownContrl = null;
			this.cboProductionFactory.FoucEnterContrl = null;
			this.cboProductionFactory.FoucLeftContrl = null;
			this.cboProductionFactory.FoucRightContrl = null;
			this.cboProductionFactory.FoucUpContrl = null;
			this.cboProductionFactory.Location = new System.Drawing.Point(275, 44);
			this.cboProductionFactory.MdcType = 'X';
			this.cboProductionFactory.Name = "cboProductionFactory";
			this.cboProductionFactory.NodeType = "CD";
			this.cboProductionFactory.Size = new System.Drawing.Size(121, 22);
			this.cboProductionFactory.TabIndex = 122;
			this.cboProductionFactory.ValueMember = "Code";
			// 
			// txtName
			// 
			this.txtName.FoucDownContrl = null;
			this.txtName.FoucEnterContrl = null;
			this.txtName.FoucLeftContrl = null;
			this.txtName.FoucRightContrl = null;
			this.txtName.FoucUpContrl = null;
			this.txtName.Location = new System.Drawing.Point(56, 47);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(107, 21);
			this.txtName.TabIndex = 119;
			// 
			// lblBarCode
			// 
			this.lblBarCode.AutoSize = true;
			this.lblBarCode.Location = new System.Drawing.Point(24, 24);
			this.lblBarCode.Name = "lblBarCode";
			this.lblBarCode.Size = new System.Drawing.Size(17, 12);
			this.lblBarCode.TabIndex = 74;
			this.lblBarCode.Text = "ID";
			// 
			// lblTypeCode
			// 
			this.lblTypeCode.AutoSize = true;
			this.lblTypeCode.Location = new System.Drawing.Point(220, 21);
			this.lblTypeCode.Name = "lblTypeCode";
			this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
			this.lblTypeCode.TabIndex = 75;
			this.lblTypeCode.Text = "分类";
			// 
			// txtStandards
			// 
			this.txtStandards.FoucDownContrl = null;
			this.txtStandards.FoucEnterContrl = null;
			this.txtStandards.FoucLeftContrl = null;
			this.txtStandards.FoucRightContrl = null;
			this.txtStandards.FoucUpContrl = null;
			this.txtStandards.Location = new System.Drawing.Point(56, 76);
			this.txtStandards.Name = "txtStandards";
			this.txtStandards.Size = new System.Drawing.Size(107, 21);
			this.txtStandards.TabIndex = 99;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(24, 52);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(29, 12);
			this.lblName.TabIndex = 76;
			this.lblName.Text = "名称";
			// 
			// lblSupplyFactory
			// 
			this.lblSupplyFactory.AutoSize = true;
			this.lblSupplyFactory.Location = new System.Drawing.Point(220, 79);
			this.lblSupplyFactory.Name = "lblSupplyFactory";
			this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
			this.lblSupplyFactory.TabIndex = 166;
			this.lblSupplyFactory.Text = "供应厂商";
			// 
			// lblUnit
			// 
			this.lblUnit.AutoSize = true;
			this.lblUnit.Location = new System.Drawing.Point(24, 108);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(29, 12);
			this.lblUnit.TabIndex = 79;
			this.lblUnit.Text = "单位";
			// 
			// lblProductionFactory
			// 
			this.lblProductionFactory.AutoSize = true;
			this.lblProductionFactory.Location = new System.Drawing.Point(220, 50);
			this.lblProductionFactory.Name = "lblProductionFactory";
			this.lblProductionFactory.Size = new System.Drawing.Size(29, 12);
			this.lblProductionFactory.TabIndex = 82;
			this.lblProductionFactory.Text = "产地";
			// 
			// txtID
			// 
			this.txtID.FoucDownContrl = null;
			this.txtID.FoucEnterContrl = null;
			this.txtID.FoucLeftContrl = null;
			this.txtID.FoucRightContrl = null;
			this.txtID.FoucUpContrl = null;
			this.txtID.Location = new System.Drawing.Point(56, 18);
			this.txtID.Name = "txtID";
			this.txtID.Size = new System.Drawing.Size(107, 21);
			this.txtID.TabIndex = 96;
			// 
			// lblStandards
			// 
			this.lblStandards.AutoSize = true;
			this.lblStandards.Location = new System.Drawing.Point(24, 80);
			this.lblStandards.Name = "lblStandards";
			this.lblStandards.Size = new System.Drawing.Size(29, 12);
			this.lblStandards.TabIndex = 81;
			this.lblStandards.Text = "规格";
			// 
			// dtpCheckStorageDate
			// 
			this.dtpCheckStorageDate.CustomFormat = "yyyy-MM-dd";
			this.dtpCheckStorageDate.Enabled = false;
			this.dtpCheckStorageDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpCheckStorageDate.Location = new System.Drawing.Point(340, 198);
			this.dtpCheckStorageDate.Name = "dtpCheckStorageDate";
			this.dtpCheckStorageDate.Size = new System.Drawing.Size(102, 21);
			this.dtpCheckStorageDate.TabIndex = 193;
			this.dtpCheckStorageDate.Visible = false;
			// 
			// imlTable
			// 
			this.imlTable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTable.ImageStream")));
			this.imlTable.TransparentColor = System.Drawing.Color.Transparent;
			this.imlTable.Images.SetKeyName(0, "Database-Add.ico");
			this.imlTable.Images.SetKeyName(1, "Database-Edit.ico");
			this.imlTable.Images.SetKeyName(2, "Database-Delete.ico");
			this.imlTable.Images.SetKeyName(3, "Database-Close.ico");
			this.imlTable.Images.SetKeyName(4, "Database-Save.ico");
			// 
			// lblCheckCount
			// 
			this.lblCheckCount.AutoSize = true;
			this.lblCheckCount.Location = new System.Drawing.Point(231, 207);
			this.lblCheckCount.Name = "lblCheckCount";
			this.lblCheckCount.Size = new System.Drawing.Size(53, 12);
			this.lblCheckCount.TabIndex = 194;
			this.lblCheckCount.Text = "养护数量";
			// 
			// lblConsumptionID
			// 
			this.lblConsumptionID.AutoSize = true;
			this.lblConsumptionID.ForeColor = System.Drawing.Color.Navy;
			this.lblConsumptionID.Location = new System.Drawing.Point(69, 9);
			this.lblConsumptionID.Name = "lblConsumptionID";
			this.lblConsumptionID.Size = new System.Drawing.Size(89, 12);
			this.lblConsumptionID.TabIndex = 196;
			this.lblConsumptionID.Text = "PZ010903180001";
			// 
			// lblCheckNo
			// 
			this.lblCheckNo.AutoSize = true;
			this.lblCheckNo.Location = new System.Drawing.Point(10, 9);
			this.lblCheckNo.Name = "lblCheckNo";
			this.lblCheckNo.Size = new System.Drawing.Size(53, 12);
			this.lblCheckNo.TabIndex = 195;
			this.lblCheckNo.Text = "养护单号";
			// 
			// nebMaintenanceCount
			// 
			this.nebMaintenanceCount.DecimalLength = 3;
			this.nebMaintenanceCount.FoucDownContrl = null;
			this.nebMaintenanceCount.FoucEnterContrl = null;
			this.nebMaintenanceCount.FoucLeftContrl = null;
			this.nebMaintenanceCount.FoucRightContrl = null;
			this.nebMaintenanceCount.FoucUpContrl = null;
			this.nebMaintenanceCount.Location = new System.Drawing.Point(286, 198);
			this.nebMaintenanceCount.Name = "nebMaintenanceCount";
			this.nebMaintenanceCount.Size = new System.Drawing.Size(68, 21);
			this.nebMaintenanceCount.TabIndex = 1;
			this.nebMaintenanceCount.Text = "0.000";
			this.nebMaintenanceCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebCheckCount_KeyDown);
			// 
			// nebCount
			// 
			this.nebCount.DecimalLength = 3;
			this.nebCount.Enabled = false;
			this.nebCount.FoucDownContrl = null;
			this.nebCount.FoucEnterContrl = null;
			this.nebCount.FoucLeftContrl = null;
			this.nebCount.FoucRightContrl = null;
			this.nebCount.FoucUpContrl = null;
			this.nebCount.Location = new System.Drawing.Point(68, 199);
			this.nebCount.Name = "nebCount";
			this.nebCount.Size = new System.Drawing.Size(63, 21);
			this.nebCount.TabIndex = 168;
			this.nebCount.Text = "0.000";
			// 
			// lblInStorageDate
			// 
			this.lblInStorageDate.AutoSize = true;
			this.lblInStorageDate.Location = new System.Drawing.Point(276, 207);
			this.lblInStorageDate.Name = "lblInStorageDate";
			this.lblInStorageDate.Size = new System.Drawing.Size(59, 12);
			this.lblInStorageDate.TabIndex = 197;
			this.lblInStorageDate.Text = " 入库时间";
			// 
			// txtMemo
			// 
			this.txtMemo.Location = new System.Drawing.Point(286, 235);
			this.txtMemo.MaxLength = 200;
			this.txtMemo.Multiline = true;
			this.txtMemo.Name = "txtMemo";
			this.txtMemo.Size = new System.Drawing.Size(153, 42);
			this.txtMemo.TabIndex = 202;
			this.txtMemo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMemo_KeyDown);
			// 
			// txtMaintenanceInfo
			// 
			this.txtMaintenanceInfo.BackColor = System.Drawing.SystemColors.Info;
			this.txtMaintenanceInfo.Location = new System.Drawing.Point(66, 235);
			this.txtMaintenanceInfo.MaxLength = 200;
			this.txtMaintenanceInfo.Multiline = true;
			this.txtMaintenanceInfo.Name = "txtMaintenanceInfo";
			this.txtMaintenanceInfo.Size = new System.Drawing.Size(146, 42);
			this.txtMaintenanceInfo.TabIndex = 201;
			this.txtMaintenanceInfo.Text = "无异常";
			this.txtMaintenanceInfo.Validated += new System.EventHandler(this.txtMaintenanceInfo_Validated);
			this.txtMaintenanceInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaintenanceInfo_KeyDown);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(231, 238);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 200;
			this.label2.Text = "备注";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 238);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 199;
			this.label1.Text = "养护情况";
			// 
			// MdcChsMaintenanceFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(456, 351);
			this.Controls.Add(this.txtMemo);
			this.Controls.Add(this.txtMaintenanceInfo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblInStorageDate);
			this.Controls.Add(this.lblConsumptionID);
			this.Controls.Add(this.lblCheckNo);
			this.Controls.Add(this.dtpCheckStorageDate);
			this.Controls.Add(this.nebMaintenanceCount);
			this.Controls.Add(this.lblCheckCount);
			this.Controls.Add(this.btnCheckOutStorage);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblCount);
			this.Controls.Add(this.nebCount);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MdcChsMaintenanceFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "中药养护";
			((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

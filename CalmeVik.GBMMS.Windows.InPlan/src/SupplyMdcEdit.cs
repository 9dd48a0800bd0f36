/*
 * Lets a user add or edit one supplied-drug entry: the constructor fills the controls from a
 * SupplyMdcView, and btnSave_Click checks them, builds a SupplyMdc through ToUISupplyMdc and
 * passes it to InterPlanFCD for insert or update. Typing a pinyin code into cboChsCode and
 * pressing Enter binds the matching dictionary rows to that box, and picking a row copies its
 * fields into the form. Codes for the supplier, producer, dosage form and unit are kept in each
 * combo's Tag, and ToUISupplyMdc reads codes only from Tag. The hidden lblID decides insert versus
 * update, and the isBindingChsCode flag keeps binding a result list from filling the form by
 * itself.
 */
namespace CalmeVik.GBMMS.Windows.InPlan
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.Sql;
	using System.Data.SqlClient;
	using CalmeVik.GBMMS.Ctrl;
	using CalmeVik.GBMMS.Facade;
	using CalmeVik.GBMMS.Common;
	using CalmeVik.GBMMS.Model;
	using CalmeVik.GBMMS.Windows.BaseCommon;

	/// <summary>
	/// Modal dialog; the caller reads DialogResult and then SelectSupplyMdc to learn what was
	/// saved.
	/// </summary>
	public class SupplyMdcEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Lower bound for a usable entry date; ShowData compares LoginDate with it.
		/// </summary>
		private const string DEFALT_DATE="1753-01-01";
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Shared by the insert and update calls in btnSave_Click; the dictionary search in
		/// cboChsCode_KeyDown creates its own instance.
		/// </summary>
		private InterPlanFCD interPlanFCD = new InterPlanFCD();
		/// <summary>
		/// True only while cboChsCode.DataSource is being assigned in cboChsCode_KeyDown, so
		/// SelectedIndexChanged raised by that binding is ignored.
		/// </summary>
		private bool isBindingChsCode = false;
		/// <summary>
		/// Starts as a fresh view, not the one passed to the constructor, so a field ToUISupplyMdc
		/// skips (such as SupplyFactory when the Tag is null) keeps that fresh object's value.
		/// </summary>
		public SupplyMdcView SelectSupplyMdc = new SupplyMdcView();//保存当前编辑中选中的药品信息

		/// <summary>
		/// The passed entry is only read; changes go back to the caller through SelectSupplyMdc,
		/// not through this argument.
		/// </summary>
		public SupplyMdcEdit(SupplyMdcView supfact)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			
			Init(supfact);
		}

		#region 方法
		/// <summary>
		/// Loads the unit and dosage-form lists before ShowData sets their text, so the names it
		/// shows can match loaded items.
		/// </summary>
		private void Init(SupplyMdcView supfact)
		{
		    txtName.BackColor = GBMMSColor.Info;
			cboSupplyFactory.BackColor =GBMMSColor.Info;
			nebPrice.BackColor=GBMMSColor.Info;
			
			// Each loader clears its list first, so the same loaders can be called again after a
			// maintenance dialog closes.
			LoadMdcUnit();
			LoadMdcDrugForm();
			ShowData(supfact);

			// Only new entries, with ID "0", may use "continue adding".
			if(supfact.ID.Equals("0"))
			{
				chkReAdd.Visible = true;
			}
			// The supplier and producer boxes use the simple style, where Height sets how much
			// list shows; 20 keeps them to one line.
			cboSupplyFactory.Height=20;
			cboProductionFactory.Height=20;
			
		}

		private void ShowData(SupplyMdcView supfact)
		{
			// Codes go into Tag and names into Text, matching what ToUISupplyMdc reads back.
			txtName.Text = supfact.Name;
			txtStandards.Text = supfact.Standards;
			
			// lblID is hidden; its text is the key btnSave_Click tests, where "0" means a new
			// entry.
			lblID.Text = supfact.ID;
			
			txtChsCode.Text = supfact.ChsCode;
			cboSupplyFactory.Text = supfact.SupplyFactory;//供应厂商
			cboSupplyFactory.Tag = supfact.SupplyFactoryCode;
			cboProductionFactory.Text = supfact.ProductionFactory;//生产厂商
			cboProductionFactory.Tag = supfact.ProductionFactoryCode;
			txtLicenseTitle.Text = supfact.LicenseTitle;
			cboDrugForm.Text = supfact.DrugForm;//剂型
			cboUnit.Text = supfact.Unit;//单位		
			// For example a stored price of 12.5 is shown as the text "12.5"; the save reads
			// nebPrice.Value, not this text.
			nebPrice.Text = supfact.Price.ToString();
			// Dates earlier than 1753-01-01, such as DateTime.MinValue on an unsaved entry, fall
			// below the range SQL Server datetime accepts, so today's date is shown instead.
			if(supfact.LoginDate < DateTime.Parse(DEFALT_DATE))
			{
				dtpInDate.Value = System.DateTime.Now.Date;
			}
			else
			{
				dtpInDate.Value = supfact.LoginDate;//录入日期
			}			
		}

		/// <summary>
		/// Builds the record to save from the controls and mirrors every value into
		/// SelectSupplyMdc, so the caller can read back what was saved after the dialog closes.
		/// </summary>
		private SupplyMdc ToUISupplyMdc()
		{
			// Each line sets both the new record and SelectSupplyMdc from the same control value.
			SupplyMdc mdc=new SupplyMdc();
			mdc.Name = SelectSupplyMdc.Name = txtName.Text;
			mdc.Standards =SelectSupplyMdc.Standards = txtStandards.Text;
            mdc.ID = SelectSupplyMdc.ID = lblID.Text;
			mdc.ChsCode = SelectSupplyMdc.ChsCode = txtChsCode.Text;
			// The supplier code is first set to the combo's display text, then overwritten below
			// by the Tag, or by "" when Tag is null; only the Tag branch ever reaches the saved
			// record.
			mdc.SupplyFactoryCode = SelectSupplyMdc.SupplyFactoryCode = cboSupplyFactory.Text;
			SelectSupplyMdc.SupplyFactoryCode=cboSupplyFactory.Text;
			// Price is taken from nebPrice.Value as a float, not from its text, as the save check
			// reads it.
			SelectSupplyMdc.Price = mdc.Price = Convert.ToSingle(nebPrice.Value);
			// A null Tag means no coded supplier was picked; the entry is stored with an empty
			// code and SelectSupplyMdc keeps its previous SupplyFactory name.
			if(cboSupplyFactory.Tag == null)
			{
				// For example Tag null gives code ""; Tag "G01" gives code "G01" and copies the
				// shown name into SelectSupplyMdc.SupplyFactory.
				mdc.SupplyFactoryCode =SelectSupplyMdc.SupplyFactoryCode="";
			}
			else
			{
				mdc.SupplyFactoryCode =SelectSupplyMdc.SupplyFactoryCode=cboSupplyFactory.Tag as string;
				SelectSupplyMdc.SupplyFactory=cboSupplyFactory.Text;
			}
			
			// Clear() sets these Tags to "" rather than null, so after a clear the else branch
			// runs and stores "" as the code.
			if(cboProductionFactory.Tag == null)
			{
				mdc.ProductionFactoryCode=SelectSupplyMdc.ProductionFactoryCode="";
			}
			else
			{
				mdc.ProductionFactoryCode = SelectSupplyMdc.ProductionFactoryCode = cboProductionFactory.Tag as string;
				SelectSupplyMdc.ProductionFactory=cboProductionFactory.Text;
			}
			mdc.LicenseTitle=SelectSupplyMdc.LicenseTitle=txtLicenseTitle.Text;
			// cboDrugForm.Tag is set only by cboDrugForm_SelectedIndexChanged, Clear() and nothing
			// else in this form.
			if(cboDrugForm.Tag == null)
			{
				mdc.DrugFormCode = SelectSupplyMdc.DrugFormCode = "";
			}
			else
			{
				mdc.DrugFormCode = SelectSupplyMdc.DrugFormCode = cboDrugForm.Tag as string;
				SelectSupplyMdc.DrugForm = cboDrugForm.Text;
			}
			if(cboUnit.Tag == null)
			{
				mdc.UnitCode = SelectSupplyMdc.UnitCode = "";
			}
			else
			{
				mdc.UnitCode = SelectSupplyMdc.UnitCode = cboUnit.Tag as string;
				SelectSupplyMdc.Unit = cboUnit.Text;
			}
			// The date saved is whatever the picker holds, which the search paths set to today.
			SelectSupplyMdc.LoginDate = mdc.LoginDate = dtpInDate.Value;


			return mdc;
		}

		/// <summary>
		/// ValueMember and DisplayMember are set before the items are added so the list shows names
		/// and exposes codes.
		/// </summary>
		private void LoadMdcUnit()//单位
		{
			cboUnit.Items.Clear();
			cboUnit.ValueMember="Code";
			cboUnit.DisplayMember="Name";
			cboUnit.Items.AddRange(CommonFCD.GetMdsUnit());//添加基本药品单位名称
		}

		/// <summary>
		/// Same pattern as LoadMdcUnit, for dosage forms.
		/// </summary>
		private void LoadMdcDrugForm()//剂型
		{
			cboDrugForm.Items.Clear();
			cboDrugForm.ValueMember="Code";
			cboDrugForm.DisplayMember="Name";
			cboDrugForm.Items.AddRange(CommonFCD.GetMdsDrugForm());//添加药品剂型名称
		}

		//清空控件内容
		private void Clear()
		{
			// Resets the drug's own fields but not supplier, price or date; lblID "0" turns the
			// next save into an insert, including when the form was opened on an existing entry
			// and then filled from the dictionary.
			txtName.Text = "";
			txtStandards.Text="";
			cboProductionFactory.Text="";cboProductionFactory.Tag="";
			txtLicenseTitle.Text = "";
			cboDrugForm.SelectedIndex=-1;cboDrugForm.Tag="";
			cboUnit.SelectedIndex=-1;cboUnit.Tag="";
			lblID.Text = "0";
			txtChsCode.Text = "";
		}


		#endregion

		#region 事件
		/// <summary>
		/// Handles both Enter cases on the search box: apply the highlighted match, or run a new
		/// search.
		/// </summary>
		private void cboChsCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Lets pending messages, including the text just typed, be processed before the
				// search text is read.
				Application.DoEvents();      
				if(e.KeyCode == System.Windows.Forms.Keys.Return)//回车键
				{
                     // Enter with a highlighted match fills the form from it; Enter with no match
                     // highlighted runs a dictionary search on the typed pinyin code.
                     DataRowView drv = cboChsCode.SelectedItem as DataRowView;
					 if(drv != null)
					 {
						// Clear first so that fields the dictionary row lacks, such as dosage-form
						// and unit codes, do not keep values from the previous drug.
						Clear();
						txtName.Text =drv["Name"].ToString();
					    // The pinyin code is derived from the name again rather than copied from
					    // the row, so it always matches the name shown.
					    txtChsCode.Text=Tool.ToChsCode(txtName.Text);
						txtStandards.Text=drv["Standards"].ToString();
						cboProductionFactory.Text=drv["ProductionFactory"].ToString();
													// The production factory code goes into Tag because
													// ToUISupplyMdc reads the code from Tag, not from
													// the text.
													cboProductionFactory.Tag=drv["ProductionFactoryCode"].ToString();
						txtLicenseTitle.Text=drv["LicenseTitle"].ToString();
						cboDrugForm.Text=drv["DrugForm"].ToString();
						cboUnit.Text=drv["Unit"].ToString();
						dtpInDate.Value=System.DateTime.Now.Date;
						cboChsCode.Height=20;
						// DataSource must be set to null before Items.Clear(); a bound ComboBox
						// does not let its Items be changed.
						cboChsCode.DataSource=null;
						cboChsCode.Items.Clear();
						cboChsCode.Text="";
					 }
					 else
					 {
						 // An empty search box does nothing, so Enter on a blank box leaves the
						 // list as it is.
						 InterPlanFCD interPlan=new InterPlanFCD();
						 if(cboChsCode.Text!="")
						 {
							 cboChsCode.DataSource=null;
							 cboChsCode.Items.Clear();
							 // The typed text goes straight to the search; cboChsCode_KeyPress has
							 // already dropped single quotes from it.
							 DataTable dt=interPlan.GetDictionaryMdcByChs(cboChsCode.Text);
								
							 // Rows expose "No" as value and "Name" as text; the fill code reads
							 // other columns from the DataRowView by name.
							 cboChsCode.ValueMember="No";
							 cboChsCode.DisplayMember="Name";
                            
							 // Any exception before the flag is reset leaves it true and stops
							 // SelectedIndexChanged from filling the form until the next search.
							 isBindingChsCode = true;
							 cboChsCode.DataSource=dt;
							 isBindingChsCode = false;
							 // The simple-style list is enlarged to 115 only when there are
							 // matches to show, and is kept at one line otherwise.
							 if(cboChsCode.Items.Count==0)
							 {
								 cboChsCode.Height=20;
							 }
							 else
							 {
								 cboChsCode.Height=115;
							 }
							 // Starts with no selection; the flag above keeps setting DataSource
							 // from filling the form from the first match.
							 cboChsCode.SelectedItem=null;
						 }
						    
					 }
				}
			}
			catch(Exception ex)
			{
				// Errors from the search or fill are shown and swallowed, so the dialog stays open
				// with whatever was already filled.
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}

		//输入拼音码时动态加载匹配药品
		private void cboChsCode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Single quotes are dropped because the typed text is passed on as a dictionary search
			// term.
			if(e.KeyChar == '\'')//不对单引号做解析
			{
				// Marking the key handled keeps the character out of the box.
				e.Handled=true;
			}
			else
			{
				base.OnKeyPress(e);
			}
		}

		//选择匹配项目
		private void cboChsCode_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Unlike the Enter and SelectedIndexChanged paths, this one does not call Clear()
				// first, so lblID and the dosage-form and unit Tags keep their earlier values.
				DataRowView drv = cboChsCode.SelectedItem as DataRowView;
				if(drv != null)
				{
					txtName.Text =drv["Name"].ToString();
					txtChsCode.Text=Tool.ToChsCode(txtName.Text);
						txtStandards.Text=drv["Standards"].ToString();
						cboProductionFactory.Text=drv["ProductionFactory"].ToString();
													cboProductionFactory.Tag=drv["ProductionFactoryCode"].ToString();
						txtLicenseTitle.Text=drv["LicenseTitle"].ToString();
						cboDrugForm.Text=drv["DrugForm"].ToString();
						cboUnit.Text=drv["Unit"].ToString();
						dtpInDate.Value=System.DateTime.Now.Date;
						cboChsCode.Height=20;

					// Resetting the selection here raises SelectedIndexChanged with no item, which
					// that handler ignores.
					cboChsCode.SelectedItem=null;
					cboChsCode.Text="";
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}

		//离开后初始化
		private void cboChsCode_Leave(object sender, System.EventArgs e)
		{
			// Leaving the search box collapses and empties the match list so that stale matches
			// are not shown the next time it gets focus.
			cboChsCode.Height=20;
			cboChsCode.SelectedItem=null;
			
			cboChsCode.DataSource=null;
			cboChsCode.Items.Clear();
			cboChsCode.Text="";
		}

		//切换后添加相应项目
		private void cboChsCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skips the fill while DataSource is being bound, which would otherwise select and
			// apply the first row.
			if (isBindingChsCode)
			{
				return;
			}
			try
			{
				DataRowView drv = cboChsCode.SelectedItem as DataRowView;
				if(drv != null)
				{
					// Clearing first gives the same state as the Enter path, including lblID reset
					// to "0".
					Clear();
					txtName.Text =drv["Name"].ToString();
					txtChsCode.Text=Tool.ToChsCode(txtName.Text);
					txtStandards.Text=drv["Standards"].ToString();
						cboProductionFactory.Text=drv["ProductionFactory"].ToString();
						cboProductionFactory.Tag=drv["ProductionFactoryCode"].ToString();
						txtLicenseTitle.Text=drv["LicenseTitle"].ToString();
						cboDrugForm.Text=drv["DrugForm"].ToString();
						cboUnit.Text=drv["Unit"].ToString();
						dtpInDate.Value=System.DateTime.Now.Date;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}

		//供应厂家
		private void cboSupplyFactory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cboSupplyFactory.SelectTagCode();//选择编码
		}

		private void cboProductionFactory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cboProductionFactory.SelectTagCode();//选择编码
		}
		
		private void cboDrugForm_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only items loaded as Bind carry a code; free text set from the dictionary leaves Tag
			// unchanged.
			Bind bind = cboDrugForm.SelectedItem as Bind;
			// The Tag written here is what ToUISupplyMdc later saves as DrugFormCode.
			if (bind != null) cboDrugForm.Tag = bind.Code;
		}

		private void cboUnit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Bind bind = cboUnit.SelectedItem as Bind;
			// Same as the dosage form: only a Bind item updates the unit code in Tag.
			if (bind != null) cboUnit.Tag = bind.Code;
		}
		
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Removes markers left by an earlier failed save before checking again.
				error.Clear();
				// Only an empty name is rejected; spaces count as a name.
				if(txtName.Text == string.Empty)
				{
					error.SetError(txtName,"名称不能为空值！");
					txtName.Focus();
					return;
				}
			
				// Both sides of the non-short-circuit | are evaluated, which is fine here because
				// neither side throws; the next check relies on Tag being non-null after this one
				// passes.
				if(cboSupplyFactory.Tag==null | cboSupplyFactory.Text=="")
				{
					error.SetError(cboSupplyFactory,"未选择供应厂商！");
					return;
				}
				// Clear() never resets the supplier, so a Tag of "" can come only from elsewhere;
				// this rejects it the same way as a missing Tag.
				if(cboSupplyFactory.Tag.ToString()=="" | cboSupplyFactory.Text=="")
				{
					error.SetError(cboSupplyFactory,"未选择供应厂商！");
					return;
				}
				// A price whose number is 0 ("0", "0.00" ...) means no price was entered.
				if(nebPrice.Value==0)
				{
					error.SetError(nebPrice,"进价不能为空值！");
					nebPrice.Focus();
					return;
				}
				// Built only after all checks pass, so SelectSupplyMdc changes only when a save is
				// attempted.
				SupplyMdc supplyMdc = ToUISupplyMdc();
				// An ID of "0" marks a new entry; Clear() sets it back to "0", so after an insert
				// the next save is again an insert.
				if(lblID.Text.Equals("0"))
				{
					// Clear() runs only after the insert returns; if it throws, the catch below
					// leaves the filled form in place for another try.
					interPlanFCD.InsertSupplyMdc(supplyMdc);
					Clear();
					// With "continue adding" checked the dialog stays open and cleared for another
					// entry; the supplier and price are kept for reuse.
					if(!chkReAdd.Checked)
					{
						// Setting DialogResult on the modal form closes it and returns OK to the
						// caller.
						this.DialogResult = DialogResult.OK;
					}
				}
				else
				{			
					// Update keys on the ID copied from lblID into the record.
					interPlanFCD.UpdateSupplyMdc(supplyMdc);
					Clear();	
					// An update always closes the dialog; chkReAdd is shown only for new entries,
					// so it is ignored here.
					this.DialogResult = DialogResult.OK;
				}				
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}			
		}		

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without DialogResult.OK, so the caller gets Cancel and no data is saved.
			this.Close();
		}

		private void btnProductionFactory_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the maintenance dialog modally and disposes it when it closes; unlike
				// btnUnit_Click, nothing in this form is reloaded afterwards.
				BaseInfoFrm baseInfo = new BaseInfoFrm(true,"生产厂商");
				baseInfo.ShowDialog();
				baseInfo.Dispose();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}		
		}

		private void btnSupplyFactory_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Same as btnProductionFactory_Click, for suppliers.
				BaseInfoFrm baseInfo = new BaseInfoFrm(true,"供应厂商");
				baseInfo.ShowDialog();
				baseInfo.Dispose();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}	
		}

		private void btnUnit_Click(object sender, System.EventArgs e)
		{
			try
			{
				BaseInfoFrm baseInfo = new BaseInfoFrm(true,"单位");
				baseInfo.ShowDialog();
				baseInfo.Dispose();
				// Reloads the list so that units added in the maintenance dialog can be picked
				// right away.
				LoadMdcUnit();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}	
		}

		private void btnDrugForm_Click(object sender, System.EventArgs e)
		{
			try
			{
				BaseInfoFrm baseInfo = new BaseInfoFrm(true,"剂型");
				baseInfo.ShowDialog();
				baseInfo.Dispose();
				// Reloads the list so that newly added dosage forms appear.
				LoadMdcDrugForm();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}	
		}

		private void btnDictionary_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Same modal open and dispose; the next pinyin search queries the dictionary
				// again.
				BaseInfoFrm baseInfo = new BaseInfoFrm(true,"字典目录");
				baseInfo.ShowDialog();
				baseInfo.Dispose();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"异常",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}	
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer container; base.Dispose runs in both
			// cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupplyMdcEdit));
			this.imlTable = new System.Windows.Forms.ImageList(this.components);
			this.error = new System.Windows.Forms.ErrorProvider(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnDictionary = new System.Windows.Forms.Button();
			this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
			this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
			this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
			this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.nebPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
			this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
			this.txtLicenseTitle = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.txtChsCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.cboChsCode = new System.Windows.Forms.ComboBox();
			this.lblCodeChs = new System.Windows.Forms.Label();
			this.lblID = new System.Windows.Forms.Label();
			this.btnDrugForm = new System.Windows.Forms.Button();
			this.cboDrugForm = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
			this.lblDrugForm = new System.Windows.Forms.Label();
			this.btnUnit = new System.Windows.Forms.Button();
			this.btnSupplyFactory = new System.Windows.Forms.Button();
			this.btnProductionFactory = new System.Windows.Forms.Button();
			this.dtpInDate = new System.Windows.Forms.DateTimePicker();
			this.lblName = new System.Windows.Forms.Label();
			this.lblInDate = new System.Windows.Forms.Label();
			this.lblUnit = new System.Windows.Forms.Label();
			this.lblChsCode = new System.Windows.Forms.Label();
			this.lblLicenseTitle = new System.Windows.Forms.Label();
			this.lblPrice = new System.Windows.Forms.Label();
			this.lblStandards = new System.Windows.Forms.Label();
			this.lblProductionFactory = new System.Windows.Forms.Label();
			this.lblSupplyFactory = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkReAdd = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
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
			// error
			// 
			this.error.ContainerControl = this;
			this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnDictionary);
			this.groupBox1.Controls.Add(this.cboSupplyFactory);
			this.groupBox1.Controls.Add(this.cboProductionFactory);
			this.groupBox1.Controls.Add(this.cboChsCode);
			this.groupBox1.Controls.Add(this.txtChsCode);
			this.groupBox1.Controls.Add(this.lblCodeChs);
			this.groupBox1.Controls.Add(this.lblID);
			this.groupBox1.Controls.Add(this.btnDrugForm);
			this.groupBox1.Controls.Add(this.cboDrugForm);
			this.groupBox1.Controls.Add(this.lblDrugForm);
			this.groupBox1.Controls.Add(this.btnUnit);
			this.groupBox1.Controls.Add(this.btnSupplyFactory);
			this.groupBox1.Controls.Add(this.btnProductionFactory);
			this.groupBox1.Controls.Add(this.cboUnit);
			this.groupBox1.Controls.Add(this.dtpInDate);
			this.groupBox1.Controls.Add(this.txtName);
			this.groupBox1.Controls.Add(this.txtStandards);
			this.groupBox1.Controls.Add(this.lblName);
			this.groupBox1.Controls.Add(this.lblInDate);
			this.groupBox1.Controls.Add(this.nebPrice);
			this.groupBox1.Controls.Add(this.lblUnit);
			this.groupBox1.Controls.Add(this.txtLicenseTitle);
			this.groupBox1.Controls.Add(this.lblChsCode);
			this.groupBox1.Controls.Add(this.lblLicenseTitle);
			this.groupBox1.Controls.Add(this.lblPrice);
			this.groupBox1.Controls.Add(this.lblStandards);
			this.groupBox1.Controls.Add(this.lblProductionFactory);
			this.groupBox1.Controls.Add(this.lblSupplyFactory);
			this.groupBox1.Location = new System.Drawing.Point(29, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(482, 270);
			this.groupBox1.TabIndex = 42;
			this.groupBox1.TabStop = false;
			// 
			// btnDictionary
			// 
			this.btnDictionary.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnDictionary.ImageIndex = 16;
			this.btnDictionary.ImageList = this.imlTreeNode;
			this.btnDictionary.Location = new System.Drawing.Point(190, 42);
			this.btnDictionary.Name = "btnDictionary";
			this.btnDictionary.Size = new System.Drawing.Size(28, 23);
			this.btnDictionary.TabIndex = 70;
			this.btnDictionary.UseVisualStyleBackColor = true;
			this.btnDictionary.Click += new System.EventHandler(this.btnDictionary_Click);
			// 
			// imlTreeNode
			// 
			this.imlTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeNode.ImageStream")));
			this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
			this.imlTreeNode.Images.SetKeyName(0, "");
			this.imlTreeNode.Images.SetKeyName(1, "");
			this.imlTreeNode.Images.SetKeyName(2, "");
			this.imlTreeNode.Images.SetKeyName(3, "");
			this.imlTreeNode.Images.SetKeyName(4, "");
			this.imlTreeNode.Images.SetKeyName(5, "");
			this.imlTreeNode.Images.SetKeyName(6, "");
			this.imlTreeNode.Images.SetKeyName(7, "");
			this.imlTreeNode.Images.SetKeyName(8, "");
			this.imlTreeNode.Images.SetKeyName(9, "");
			this.imlTreeNode.Images.SetKeyName(10, "");
			this.imlTreeNode.Images.SetKeyName(11, "");
			this.imlTreeNode.Images.SetKeyName(12, "");
			this.imlTreeNode.Images.SetKeyName(13, "");
			this.imlTreeNode.Images.SetKeyName(14, "");
			this.imlTreeNode.Images.SetKeyName(15, "");
			this.imlTreeNode.Images.SetKeyName(16, "");
			this.imlTreeNode.Images.SetKeyName(17, "PriceType.ico");
			this.imlTreeNode.Images.SetKeyName(18, "InStorageOrder.ico");
			// 
			// cboSupplyFactory
			// 
			this.cboSupplyFactory.BackColor = System.Drawing.SystemColors.Info;
			this.cboSupplyFactory.DisplayMember = "Name";
			this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.cboSupplyFactory.FormattingEnabled = true;
			this.cboSupplyFactory.FoucDownContrl = this.cboProductionFactory;
			this.cboSupplyFactory.FoucEnterContrl = this.cboProductionFactory;
			this.cboSupplyFactory.FoucLeftContrl = this.txtName;
			this.cboSupplyFactory.FoucRightContrl = this.txtName;
			this.cboSupplyFactory.FoucUpContrl = null;
			this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.cboSupplyFactory.Location = new System.Drawing.Point(335, 95);
			this.cboSupplyFactory.MdcType = 'X';
			this.cboSupplyFactory.Name = "cboSupplyFactory";
			this.cboSupplyFactory.NodeType = "GY";
			this.cboSupplyFactory.Size = new System.Drawing.Size(103, 18);
			this.cboSupplyFactory.TabIndex = 69;
			this.cboSupplyFactory.ValueMember = "Code";
			this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
			// 
			// cboProductionFactory
			// 
			this.cboProductionFactory.DisplayMember = "Name";
			this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.cboProductionFactory.FormattingEnabled = true;
			this.cboProductionFactory.FoucDownContrl = this.cboDrugForm;
			this.cboProductionFactory.FoucEnterContrl = this.cboDrugForm;
			this.cboProductionFactory.FoucLeftContrl = this.txtChsCode;
			this.cboProductionFactory.FoucRightContrl = this.txtChsCode;
			this.cboProductionFactory.FoucUpContrl = null;
			this.cboProductionFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.cboProductionFactory.Location = new System.Drawing.Point(335, 125);
			this.cboProductionFactory.MdcType = 'X';
			this.cboProductionFactory.Name = "cboProductionFactory";
			this.cboProductionFactory.NodeType = "SC";
			this.cboProductionFactory.Size = new System.Drawing.Size(101, 22);
			this.cboProductionFactory.TabIndex = 68;
			this.cboProductionFactory.ValueMember = "Code";
			this.cboProductionFactory.SelectedIndexChanged += new System.EventHandler(this.cboProductionFactory_SelectedIndexChanged);
			// 
			// txtStandards
			// 
			this.txtStandards.FoucDownContrl = this.nebPrice;
			this.txtStandards.FoucEnterContrl = this.nebPrice;
			this.txtStandards.FoucLeftContrl = this.cboUnit;
			this.txtStandards.FoucRightContrl = this.cboUnit;
			this.txtStandards.FoucUpContrl = this.txtLicenseTitle;
			this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.txtStandards.Location = new System.Drawing.Point(66, 189);
			this.txtStandards.MaxLength = 20;
			this.txtStandards.Name = "txtStandards";
			this.txtStandards.Size = new System.Drawing.Size(118, 21);
			this.txtStandards.TabIndex = 37;
			// 
			// nebPrice
			// 
			this.nebPrice.BackColor = System.Drawing.SystemColors.Info;
			this.nebPrice.DecimalLength = 2;
			this.nebPrice.FoucDownContrl = null;
			this.nebPrice.FoucEnterContrl = this.cboSupplyFactory;
			this.nebPrice.FoucLeftContrl = this.dtpInDate;
			this.nebPrice.FoucRightContrl = this.dtpInDate;
			this.nebPrice.FoucUpContrl = this.txtStandards;
			this.nebPrice.Location = new System.Drawing.Point(66, 222);
			this.nebPrice.Name = "nebPrice";
			this.nebPrice.Size = new System.Drawing.Size(118, 21);
			this.nebPrice.TabIndex = 22;
			this.nebPrice.Text = "0.00";
			// 
			// cboUnit
			// 
			this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUnit.FormattingEnabled = true;
			this.cboUnit.FoucEnterContrl = null;
			this.cboUnit.Location = new System.Drawing.Point(335, 190);
			this.cboUnit.Name = "cboUnit";
			this.cboUnit.Size = new System.Drawing.Size(103, 20);
			this.cboUnit.TabIndex = 44;
			this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.cboUnit_SelectedIndexChanged);
			// 
			// txtLicenseTitle
			// 
			this.txtLicenseTitle.FoucDownContrl = this.txtStandards;
			this.txtLicenseTitle.FoucEnterContrl = this.txtStandards;
			this.txtLicenseTitle.FoucLeftContrl = this.cboDrugForm;
			this.txtLicenseTitle.FoucRightContrl = this.cboDrugForm;
			this.txtLicenseTitle.FoucUpContrl = this.txtChsCode;
			this.txtLicenseTitle.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.txtLicenseTitle.Location = new System.Drawing.Point(66, 157);
			this.txtLicenseTitle.MaxLength = 30;
			this.txtLicenseTitle.Name = "txtLicenseTitle";
			this.txtLicenseTitle.Size = new System.Drawing.Size(118, 21);
			this.txtLicenseTitle.TabIndex = 36;
			// 
			// txtName
			// 
			this.txtName.BackColor = System.Drawing.SystemColors.Info;
			this.txtName.FoucDownContrl = this.txtChsCode;
			this.txtName.FoucEnterContrl = this.txtChsCode;
			this.txtName.FoucLeftContrl = this.cboSupplyFactory;
			this.txtName.FoucRightContrl = this.cboSupplyFactory;
			this.txtName.FoucUpContrl = this.cboChsCode;
			this.txtName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.txtName.Location = new System.Drawing.Point(66, 92);
			this.txtName.MaxLength = 20;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(118, 21);
			this.txtName.TabIndex = 38;
			// 
			// txtChsCode
			// 
			this.txtChsCode.FoucDownContrl = this.txtLicenseTitle;
			this.txtChsCode.FoucEnterContrl = this.txtLicenseTitle;
			this.txtChsCode.FoucLeftContrl = this.cboProductionFactory;
			this.txtChsCode.FoucRightContrl = this.cboProductionFactory;
			this.txtChsCode.FoucUpContrl = this.txtName;
			this.txtChsCode.Location = new System.Drawing.Point(66, 125);
			this.txtChsCode.Name = "txtChsCode";
			this.txtChsCode.Size = new System.Drawing.Size(118, 21);
			this.txtChsCode.TabIndex = 65;
			// 
			// cboChsCode
			// 
			this.cboChsCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.cboChsCode.FormattingEnabled = true;
			this.cboChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.cboChsCode.Location = new System.Drawing.Point(66, 45);
			this.cboChsCode.Name = "cboChsCode";
			this.cboChsCode.Size = new System.Drawing.Size(118, 20);
			this.cboChsCode.TabIndex = 66;
			this.cboChsCode.Leave += new System.EventHandler(this.cboChsCode_Leave);
			this.cboChsCode.SelectedIndexChanged += new System.EventHandler(this.cboChsCode_SelectedIndexChanged);
			this.cboChsCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboChsCode_KeyPress);
			this.cboChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsCode_KeyDown);
			this.cboChsCode.Click += new System.EventHandler(this.cboChsCode_Click);
			// 
			// lblCodeChs
			// 
			this.lblCodeChs.AutoSize = true;
			this.lblCodeChs.Location = new System.Drawing.Point(16, 128);
			this.lblCodeChs.Name = "lblCodeChs";
			this.lblCodeChs.Size = new System.Drawing.Size(41, 12);
			this.lblCodeChs.TabIndex = 64;
			this.lblCodeChs.Text = "拼音码";
			// 
			// lblID
			// 
			this.lblID.AutoSize = true;
			this.lblID.Location = new System.Drawing.Point(217, 69);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(17, 12);
			this.lblID.TabIndex = 62;
			this.lblID.Text = "id";
			this.lblID.Visible = false;
			// 
			// btnDrugForm
			// 
			this.btnDrugForm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnDrugForm.ImageIndex = 8;
			this.btnDrugForm.ImageList = this.imlTreeNode;
			this.btnDrugForm.Location = new System.Drawing.Point(439, 157);
			this.btnDrugForm.Name = "btnDrugForm";
			this.btnDrugForm.Size = new System.Drawing.Size(28, 23);
			this.btnDrugForm.TabIndex = 55;
			this.btnDrugForm.UseVisualStyleBackColor = true;
			this.btnDrugForm.Click += new System.EventHandler(this.btnDrugForm_Click);
			// 
			// cboDrugForm
			// 
			this.cboDrugForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDrugForm.FormattingEnabled = true;
			this.cboDrugForm.FoucEnterContrl = null;
			this.cboDrugForm.Location = new System.Drawing.Point(335, 159);
			this.cboDrugForm.Name = "cboDrugForm";
			this.cboDrugForm.Size = new System.Drawing.Size(103, 20);
			this.cboDrugForm.TabIndex = 52;
			this.cboDrugForm.SelectedIndexChanged += new System.EventHandler(this.cboDrugForm_SelectedIndexChanged);
			// 
			// lblDrugForm
			// 
			this.lblDrugForm.AutoSize = true;
			this.lblDrugForm.Location = new System.Drawing.Point(280, 160);
			this.lblDrugForm.Name = "lblDrugForm";
			this.lblDrugForm.Size = new System.Drawing.Size(29, 12);
			this.lblDrugForm.TabIndex = 51;
			this.lblDrugForm.Text = "剂型";
			// 
			// btnUnit
			// 
			this.btnUnit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnUnit.ImageIndex = 6;
			this.btnUnit.ImageList = this.imlTreeNode;
			this.btnUnit.Location = new System.Drawing.Point(439, 187);
			this.btnUnit.Name = "btnUnit";
			this.btnUnit.Size = new System.Drawing.Size(28, 23);
			this.btnUnit.TabIndex = 49;
			this.btnUnit.UseVisualStyleBackColor = true;
			this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);
			// 
			// btnSupplyFactory
			// 
			this.btnSupplyFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSupplyFactory.ImageIndex = 4;
			this.btnSupplyFactory.ImageList = this.imlTreeNode;
			this.btnSupplyFactory.Location = new System.Drawing.Point(441, 91);
			this.btnSupplyFactory.Name = "btnSupplyFactory";
			this.btnSupplyFactory.Size = new System.Drawing.Size(28, 23);
			this.btnSupplyFactory.TabIndex = 48;
			this.btnSupplyFactory.UseVisualStyleBackColor = true;
			this.btnSupplyFactory.Click += new System.EventHandler(this.btnSupplyFactory_Click);
			// 
			// btnProductionFactory
			// 
			this.btnProductionFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnProductionFactory.ImageIndex = 3;
			this.btnProductionFactory.ImageList = this.imlTreeNode;
			this.btnProductionFactory.Location = new System.Drawing.Point(439, 123);
			this.btnProductionFactory.Name = "btnProductionFactory";
			this.btnProductionFactory.Size = new System.Drawing.Size(28, 23);
			this.btnProductionFactory.TabIndex = 47;
			this.btnProductionFactory.UseVisualStyleBackColor = true;
			this.btnProductionFactory.Click += new System.EventHandler(this.btnProductionFactory_Click);
			// 
			// dtpInDate
			// 
			this.dtpInDate.CustomFormat = "yyyy年MM月dd日";
			this.dtpInDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpInDate.Location = new System.Drawing.Point(335, 223);
			this.dtpInDate.Name = "dtpInDate";
			this.dtpInDate.Size = new System.Drawing.Size(132, 21);
			this.dtpInDate.TabIndex = 39;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(14, 95);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(41, 12);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "通用名";
			// 
			// lblInDate
			// 
			this.lblInDate.AutoSize = true;
			this.lblInDate.Location = new System.Drawing.Point(282, 232);
			this.lblInDate.Name = "lblInDate";
			this.lblInDate.Size = new System.Drawing.Size(53, 12);
			this.lblInDate.TabIndex = 10;
			this.lblInDate.Text = "登记时间";
			// 
			// lblUnit
			// 
			this.lblUnit.AutoSize = true;
			this.lblUnit.Location = new System.Drawing.Point(280, 194);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(29, 12);
			this.lblUnit.TabIndex = 5;
			this.lblUnit.Text = "单位";
			// 
			// lblChsCode
			// 
			this.lblChsCode.AutoSize = true;
			this.lblChsCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblChsCode.ForeColor = System.Drawing.Color.Navy;
			this.lblChsCode.Location = new System.Drawing.Point(14, 30);
			this.lblChsCode.Name = "lblChsCode";
			this.lblChsCode.Size = new System.Drawing.Size(96, 12);
			this.lblChsCode.TabIndex = 3;
			this.lblChsCode.Text = "请录入拼音码：";
			// 
			// lblLicenseTitle
			// 
			this.lblLicenseTitle.AutoSize = true;
			this.lblLicenseTitle.Location = new System.Drawing.Point(14, 162);
			this.lblLicenseTitle.Name = "lblLicenseTitle";
			this.lblLicenseTitle.Size = new System.Drawing.Size(53, 12);
			this.lblLicenseTitle.TabIndex = 6;
			this.lblLicenseTitle.Text = "批准文号";
			// 
			// lblPrice
			// 
			this.lblPrice.AutoSize = true;
			this.lblPrice.Location = new System.Drawing.Point(14, 227);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(29, 12);
			this.lblPrice.TabIndex = 4;
			this.lblPrice.Text = "进价";
			// 
			// lblStandards
			// 
			this.lblStandards.AutoSize = true;
			this.lblStandards.Location = new System.Drawing.Point(14, 194);
			this.lblStandards.Name = "lblStandards";
			this.lblStandards.Size = new System.Drawing.Size(29, 12);
			this.lblStandards.TabIndex = 7;
			this.lblStandards.Text = "规格";
			// 
			// lblProductionFactory
			// 
			this.lblProductionFactory.AutoSize = true;
			this.lblProductionFactory.Location = new System.Drawing.Point(280, 128);
			this.lblProductionFactory.Name = "lblProductionFactory";
			this.lblProductionFactory.Size = new System.Drawing.Size(53, 12);
			this.lblProductionFactory.TabIndex = 8;
			this.lblProductionFactory.Text = "生产厂商";
			// 
			// lblSupplyFactory
			// 
			this.lblSupplyFactory.AutoSize = true;
			this.lblSupplyFactory.Location = new System.Drawing.Point(280, 96);
			this.lblSupplyFactory.Name = "lblSupplyFactory";
			this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
			this.lblSupplyFactory.TabIndex = 9;
			this.lblSupplyFactory.Text = "供应厂商";
			// 
			// btnSave
			// 
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSave.ImageIndex = 4;
			this.btnSave.ImageList = this.imlTable;
			this.btnSave.Location = new System.Drawing.Point(311, 298);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 44);
			this.btnSave.TabIndex = 40;
			this.btnSave.Text = "保存";
			this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.ImageIndex = 3;
			this.btnCancel.ImageList = this.imlTable;
			this.btnCancel.Location = new System.Drawing.Point(416, 298);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 44);
			this.btnCancel.TabIndex = 41;
			this.btnCancel.Text = "退出";
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// chkReAdd
			// 
			this.chkReAdd.AutoSize = true;
			this.chkReAdd.Location = new System.Drawing.Point(47, 313);
			this.chkReAdd.Name = "chkReAdd";
			this.chkReAdd.Size = new System.Drawing.Size(72, 16);
			this.chkReAdd.TabIndex = 43;
			this.chkReAdd.Text = "继续添加";
			this.chkReAdd.UseVisualStyleBackColor = true;
			this.chkReAdd.Visible = false;
			// 
			// SupplyMdcEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(534, 354);
			this.Controls.Add(this.chkReAdd);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SupplyMdcEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "登记供应药品";
			((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region InitializeComponent变量
		private System.Windows.Forms.ImageList imlTable;
		/// <summary>
		/// Shows the validation markers set in btnSave_Click.
		/// </summary>
		private System.Windows.Forms.ErrorProvider error;
		private System.Windows.Forms.GroupBox groupBox1;
		private CalmeVik.GBMMS.Ctrl.TextBoxComm txtStandards;
		private CalmeVik.GBMMS.Ctrl.EditNumBox nebPrice;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.DateTimePicker dtpInDate;
		private CalmeVik.GBMMS.Ctrl.Combox cboUnit;
		private CalmeVik.GBMMS.Ctrl.TextBoxComm txtLicenseTitle;
		private CalmeVik.GBMMS.Ctrl.TextBoxComm txtName;
		private System.Windows.Forms.Button btnDrugForm;
		private CalmeVik.GBMMS.Ctrl.Combox cboDrugForm;
		private System.Windows.Forms.Label lblDrugForm;
		private System.Windows.Forms.Button btnUnit;
		private System.Windows.Forms.Button btnSupplyFactory;
		private System.Windows.Forms.Button btnProductionFactory;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblInDate;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.Label lblChsCode;
		private System.Windows.Forms.Label lblLicenseTitle;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.Label lblStandards;
		private System.Windows.Forms.Label lblProductionFactory;
		private System.Windows.Forms.Label lblSupplyFactory;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkReAdd;
		/// <summary>
		/// Hidden; holds the entry ID that chooses insert or update.
		/// </summary>
		private System.Windows.Forms.Label lblID;
		private CalmeVik.GBMMS.Ctrl.TextBoxComm txtChsCode;
		private System.Windows.Forms.Label lblCodeChs;
		/// <summary>
		/// Search box: the typed pinyin code and the list of matching dictionary rows.
		/// </summary>
		private System.Windows.Forms.ComboBox cboChsCode;
		/// <summary>
		/// Holds the supplier name in Text and its code in Tag; both must be non-empty to save.
		/// </summary>
		private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboSupplyFactory;
		private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboProductionFactory;
		private System.Windows.Forms.Button btnDictionary;
		private System.Windows.Forms.ImageList imlTreeNode;
	    #endregion
	}
}

/*
 * Shows one dictionary entry in editable fields and writes the edited values back through the
 * BaseInfoFCD facade. The constructor builds the controls, then Init loads the unit list and
 * copies the passed view into the fields. Each combo's Tag holds the code that goes with its
 * display text. Tags are set by ShowData and by the selection handlers, and read by
 * ToUIDictionaryMdcChs. On save, an ID of "0" inserts a new entry; any other ID updates.
 * CurDictionaryMdcChsView and DialogResult tell the caller what was saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Ctrl;

namespace CalmeVik.GBMMS.Windows.BaseCommon
{
	public class DictionaryMdcChsEdit : Form
	{
		private System.ComponentModel.IContainer components = null;
        private const string DEFALT_DATE = "0001-01-01";

		private GroupBox groupBox1;
		private TextBoxComm txtStandards;
		private Label lblID;
		private TextBoxComm txtName;
		private Label lblName;
		private Label lblUnit;
		private Label lblChsCode;
		private TextBoxComm txtChsCode;
		private Label lblStandards;
		private Label lblProductionArea;
		private ImageList imlTable;
		private ErrorProvider error;
		private Button btnCancel;
		private Button btnSave;
		private Combox cboUnit;
		private ComboxChsCode cboProductionArea;
		private ImageList imlTreeNode;
		private Label txtID;

		/// <summary>
		/// A fresh view rather than the one passed to the constructor, which only fills the
		/// controls. Fields the save path does not set stay at their defaults here.
		/// </summary>
		public DictionaryMdcChsView CurDictionaryMdcChsView = new DictionaryMdcChsView();
		/// <summary>
		/// Used only by btnSave_Click, for update, insert and the highest-number lookup.
		/// </summary>
		private BaseInfoFCD baseInfoFCD = new BaseInfoFCD();

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout; renaming a handler such as btnSave_Click also means changing its
		/// hookup here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DictionaryMdcChsEdit));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtID = new System.Windows.Forms.Label();
			this.cboProductionArea = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
			this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.txtChsCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
			this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
			this.lblID = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblUnit = new System.Windows.Forms.Label();
			this.lblChsCode = new System.Windows.Forms.Label();
			this.lblStandards = new System.Windows.Forms.Label();
			this.lblProductionArea = new System.Windows.Forms.Label();
			this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
			this.imlTable = new System.Windows.Forms.ImageList(this.components);
			this.error = new System.Windows.Forms.ErrorProvider(this.components);
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtID);
			this.groupBox1.Controls.Add(this.cboProductionArea);
			this.groupBox1.Controls.Add(this.cboUnit);
			this.groupBox1.Controls.Add(this.lblID);
			this.groupBox1.Controls.Add(this.txtName);
			this.groupBox1.Controls.Add(this.txtStandards);
			this.groupBox1.Controls.Add(this.lblName);
			this.groupBox1.Controls.Add(this.lblUnit);
			this.groupBox1.Controls.Add(this.lblChsCode);
			this.groupBox1.Controls.Add(this.txtChsCode);
			this.groupBox1.Controls.Add(this.lblStandards);
			this.groupBox1.Controls.Add(this.lblProductionArea);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(475, 197);
			this.groupBox1.TabIndex = 40;
			this.groupBox1.TabStop = false;
			// 
			// txtID
			// 
			this.txtID.AutoSize = true;
			this.txtID.Location = new System.Drawing.Point(80, 24);
			this.txtID.Name = "txtID";
			this.txtID.Size = new System.Drawing.Size(11, 12);
			this.txtID.TabIndex = 47;
			this.txtID.Text = "0";
			// 
			// cboProductionArea
			// 
			this.cboProductionArea.DisplayMember = "Name";
			this.cboProductionArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.cboProductionArea.FormattingEnabled = true;
			this.cboProductionArea.FoucDownContrl = this.txtStandards;
			this.cboProductionArea.FoucEnterContrl = this.cboUnit;
			this.cboProductionArea.FoucLeftContrl = this.txtChsCode;
			this.cboProductionArea.FoucRightContrl = this.cboUnit;
			this.cboProductionArea.FoucUpContrl = this.txtName;
			this.cboProductionArea.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.cboProductionArea.Location = new System.Drawing.Point(80, 79);
			this.cboProductionArea.MdcType = 'Z';
			this.cboProductionArea.Name = "cboProductionArea";
			this.cboProductionArea.NodeType = "CD";
			this.cboProductionArea.Size = new System.Drawing.Size(105, 22);
			this.cboProductionArea.TabIndex = 46;
			this.cboProductionArea.ValueMember = "Code";
			this.cboProductionArea.SelectedIndexChanged += new System.EventHandler(this.cboProductionArea_SelectedIndexChanged);
			// 
			// txtStandards
			// 
			this.txtStandards.FoucDownContrl = this.btnSave;
			this.txtStandards.FoucEnterContrl = this.btnSave;
			this.txtStandards.FoucLeftContrl = this.cboUnit;
			this.txtStandards.FoucRightContrl = this.btnSave;
			this.txtStandards.FoucUpContrl = this.cboProductionArea;
			this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.txtStandards.Location = new System.Drawing.Point(80, 113);
			this.txtStandards.MaxLength = 20;
			this.txtStandards.Name = "txtStandards";
			this.txtStandards.Size = new System.Drawing.Size(105, 21);
			this.txtStandards.TabIndex = 37;
			// 
			// txtChsCode
			// 
			this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtChsCode.FoucDownContrl = this.cboUnit;
			this.txtChsCode.FoucEnterContrl = this.cboProductionArea;
			this.txtChsCode.FoucLeftContrl = this.txtName;
			this.txtChsCode.FoucRightContrl = this.cboProductionArea;
			this.txtChsCode.FoucUpContrl = null;
			this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtChsCode.Location = new System.Drawing.Point(332, 52);
			this.txtChsCode.MaxLength = 20;
			this.txtChsCode.Name = "txtChsCode";
			this.txtChsCode.Size = new System.Drawing.Size(109, 21);
			this.txtChsCode.TabIndex = 35;
			// 
			// txtName
			// 
			this.txtName.FoucDownContrl = this.cboProductionArea;
			this.txtName.FoucEnterContrl = this.txtChsCode;
			this.txtName.FoucLeftContrl = null;
			this.txtName.FoucRightContrl = this.txtChsCode;
			this.txtName.FoucUpContrl = null;
			this.txtName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
			this.txtName.Location = new System.Drawing.Point(80, 52);
			this.txtName.MaxLength = 20;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(105, 21);
			this.txtName.TabIndex = 38;
			this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
			// 
			// cboUnit
			// 
			this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUnit.FormattingEnabled = true;
			this.cboUnit.FoucEnterContrl = this.txtStandards;
			this.cboUnit.Location = new System.Drawing.Point(332, 81);
			this.cboUnit.Name = "cboUnit";
			this.cboUnit.Size = new System.Drawing.Size(109, 20);
			this.cboUnit.TabIndex = 44;
			this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.cboUnit_SelectedIndexChanged);
			// 
			// lblID
			// 
			this.lblID.AutoSize = true;
			this.lblID.Location = new System.Drawing.Point(24, 24);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(17, 12);
			this.lblID.TabIndex = 0;
			this.lblID.Text = "No";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(25, 52);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(29, 12);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "名称";
			// 
			// lblUnit
			// 
			this.lblUnit.AutoSize = true;
			this.lblUnit.Location = new System.Drawing.Point(277, 81);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(29, 12);
			this.lblUnit.TabIndex = 5;
			this.lblUnit.Text = "单位";
			// 
			// lblChsCode
			// 
			this.lblChsCode.AutoSize = true;
			this.lblChsCode.Location = new System.Drawing.Point(277, 52);
			this.lblChsCode.Name = "lblChsCode";
			this.lblChsCode.Size = new System.Drawing.Size(41, 12);
			this.lblChsCode.TabIndex = 3;
			this.lblChsCode.Text = "拼音码";
			// 
			// lblStandards
			// 
			this.lblStandards.AutoSize = true;
			this.lblStandards.Location = new System.Drawing.Point(24, 113);
			this.lblStandards.Name = "lblStandards";
			this.lblStandards.Size = new System.Drawing.Size(29, 12);
			this.lblStandards.TabIndex = 7;
			this.lblStandards.Text = "规格";
			// 
			// lblProductionArea
			// 
			this.lblProductionArea.AutoSize = true;
			this.lblProductionArea.Location = new System.Drawing.Point(25, 79);
			this.lblProductionArea.Name = "lblProductionArea";
			this.lblProductionArea.Size = new System.Drawing.Size(29, 12);
			this.lblProductionArea.TabIndex = 8;
			this.lblProductionArea.Text = "产地";
			// 
			// imlTreeNode
			// 
			this.imlTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeNode.ImageStream")));
			this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
			this.imlTreeNode.Images.SetKeyName(0, "01012.ICO");
			this.imlTreeNode.Images.SetKeyName(1, "Design.ico");
			this.imlTreeNode.Images.SetKeyName(2, "MISC1100.ICO");
			this.imlTreeNode.Images.SetKeyName(3, "MISC1102.ICO");
			this.imlTreeNode.Images.SetKeyName(4, "MARIJUAN.ICO");
			this.imlTreeNode.Images.SetKeyName(5, "ruler.ico");
			this.imlTreeNode.Images.SetKeyName(6, "24.ico");
			this.imlTreeNode.Images.SetKeyName(7, "Capsule.ico");
			this.imlTreeNode.Images.SetKeyName(8, "POINT04.ICO");
			this.imlTreeNode.Images.SetKeyName(9, "Acorn.ico");
			this.imlTreeNode.Images.SetKeyName(10, "MONEY.ICO");
			this.imlTreeNode.Images.SetKeyName(11, "arrow last.ico");
			this.imlTreeNode.Images.SetKeyName(12, "orange_jam.ico");
			this.imlTreeNode.Images.SetKeyName(13, "Info.ico");
			this.imlTreeNode.Images.SetKeyName(14, "OutDatabase.ico");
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
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.ImageIndex = 3;
			this.btnCancel.ImageList = this.imlTable;
			this.btnCancel.Location = new System.Drawing.Point(385, 229);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 44);
			this.btnCancel.TabIndex = 42;
			this.btnCancel.Text = "退出";
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSave.ImageIndex = 4;
			this.btnSave.ImageList = this.imlTable;
			this.btnSave.Location = new System.Drawing.Point(291, 229);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 44);
			this.btnSave.TabIndex = 41;
			this.btnSave.Text = "保存";
			this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// DictionaryMdcChsEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(502, 283);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DictionaryMdcChsEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "中药字典目录";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region 窗体构造
		/// <summary>
		/// The form must be built before Init, because Init fills the controls.
		/// </summary>
		public DictionaryMdcChsEdit(DictionaryMdcChsView interChsPlan)
		{
			InitializeComponent();
			Init(interChsPlan);
			CheckPermission();
		}

		/// <summary>
		/// Items are cleared first, so calling this again does not duplicate units.
		/// cboUnit_SelectedIndexChanged casts items to Bind, so only Bind items update the Tag.
		/// </summary>
		private void LoadMdcUnit()
		{
			cboUnit.Items.Clear();
			cboUnit.ValueMember = "Code";
			cboUnit.DisplayMember = "Name";
			cboUnit.Items.AddRange(CommonFCD.GetMdsChsUnit());
		}

		private void CheckPermission()
		{
			UserFCD perFCD = new UserFCD();
			DataTable dtbPermission = perFCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z11");
		}

		/// <summary>
		/// LoadMdcUnit must run before ShowData, so the unit text set by ShowData can match a
		/// loaded item in the drop-down list.
		/// </summary>
		public void Init(DictionaryMdcChsView editInterChsPlan)
		{
			//加载字典的数据
			LoadMdcUnit();
			//设置combox的高度
			cboProductionArea.Height = 20;

			//显示明细数据
			ShowData(editInterChsPlan);


		}
		#endregion

		#region 窗体数据显示处理
		/// <summary>
		/// 显示数据
		/// </summary>
		/// <param name="interChsPlan">数据</param>
		private void ShowData(DictionaryMdcChsView interChsPlan)
		{
			// The number is shown as text; btnSave_Click treats the text "0" as a new entry.
			txtID.Text = interChsPlan.No.ToString();
			txtChsCode.Text = interChsPlan.ChsCode;
			txtName.Text = interChsPlan.Name;

			cboProductionArea.Text = interChsPlan.ProductionArea;
			cboProductionArea.Tag = interChsPlan.ProductionAreaCode;
			txtStandards.Text = interChsPlan.Standards;
			// Tag is assigned after Text, so the entry's stored code replaces any code the
			// selection handler set when Text matched an item.
			cboUnit.Text = interChsPlan.Unit;
			cboUnit.Tag = interChsPlan.UnitCode;
		}
		#endregion

		#region 处理窗体数据
		/// <summary>
		/// 转换UI到Model
		/// </summary>
		/// <returns>DictionaryMdcChs</returns>
		private DictionaryMdcChs ToUIDictionaryMdcChs()
		{
			// This fills both the returned model and CurDictionaryMdcChsView, so the caller can
			// read the edited values after the dialog closes.
			DictionaryMdcChs tmpCurDictionaryMdcChsView = new DictionaryMdcChs();
			// int.Parse throws if txtID holds anything other than a whole number, for example
			// after Clear() sets it to an empty string. That exception is caught and shown by
			// btnSave_Click.
			CurDictionaryMdcChsView.No = tmpCurDictionaryMdcChsView.No = int.Parse(txtID.Text);
			CurDictionaryMdcChsView.ChsCode = tmpCurDictionaryMdcChsView.ChsCode = txtChsCode.Text;

            CurDictionaryMdcChsView.Name = tmpCurDictionaryMdcChsView.Name = txtName.Text;
			// A null Tag means no code was chosen, so an empty code is stored. In that case the
			// display text on CurDictionaryMdcChsView is left as it was.
			if (cboProductionArea.Tag == null)
			{
                CurDictionaryMdcChsView.ProductionAreaCode = tmpCurDictionaryMdcChsView.ProductionAreaCode = "";
			}
			else
			{
				CurDictionaryMdcChsView.ProductionArea = cboProductionArea.Text;
				CurDictionaryMdcChsView.ProductionAreaCode = tmpCurDictionaryMdcChsView.ProductionAreaCode = cboProductionArea.Tag as string;
			}
            CurDictionaryMdcChsView.Standards = tmpCurDictionaryMdcChsView.Standards = txtStandards.Text;
			if (cboUnit.Tag == null)
			{
                CurDictionaryMdcChsView.UnitCode = tmpCurDictionaryMdcChsView.UnitCode = "";
			}
			else
			{
				CurDictionaryMdcChsView.Unit = cboUnit.Text;
				CurDictionaryMdcChsView.UnitCode = tmpCurDictionaryMdcChsView.UnitCode =  cboUnit.Tag as string;
			}

			return tmpCurDictionaryMdcChsView;
		}

		private void Clear()
		{
			txtID.Text = "";
			txtChsCode.Text = "";
			txtName.Text = "";
			cboProductionArea.Items.Clear();
			cboProductionArea.Text = "";
			cboProductionArea.Tag = null;
			txtStandards.Text = "";
		}
		#endregion

		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
                // A name is required. The error marker is cleared once a name is present, before
                // saving.
                if (txtName.Text == string.Empty)
                {
                    error.SetError(txtName, "名称不能为空值！");
                    txtName.Focus();
                    return;
                }

                error.SetError(txtName, "");

                DictionaryMdcChs dictMdcChs = ToUIDictionaryMdcChs();

				// Any ID other than "0" is treated as an existing entry and updated. "0" means a
				// new entry, which is inserted under the highest current number plus one. For
				// example, with a maximum of 57 the new entry gets 58.
				if (!txtID.Text.Equals("0"))
				{
                    // Setting DialogResult closes a modally shown form, so a positive row count
                    // ends the dialog.
                    if (baseInfoFCD.Update(dictMdcChs) > 0)
						DialogResult = DialogResult.OK;
				}
				else
				{
                    // This overrides the 0 that ToUIDictionaryMdcChs copied from txtID. The caller
                    // sees the assigned number through CurDictionaryMdcChsView.
                    CurDictionaryMdcChsView.No = dictMdcChs.No = baseInfoFCD.GetDictionaryMdcChsMaxNo() + 1;

                    if (baseInfoFCD.Insert(dictMdcChs) > 0)
					{
						// Yes marks an insert and OK marks an update, so the caller can tell which
						// happened. If the database call returns zero rows, DialogResult is left
						// unchanged and the dialog stays open.
						DialogResult = DialogResult.Yes;
					}
				}
			}
			catch (Exception ex)
			{
				// Errors from parsing the ID or from the facade end up here. DialogResult is not
				// set, so the dialog stays open for another try.
				MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// e.Cancel is never set, so focus always leaves the name field, even when it is empty.
        /// </summary>
        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            // The phonetic code is only generated while it is empty, so a code the user typed or
            // loaded from the entry is never overwritten.
            if (txtChsCode.Text == string.Empty) txtChsCode.Text = Tool.ToChsCode(txtName.Text);
        }

        /// <summary>
        /// Closing a modal form without setting DialogResult gives the caller Cancel, which is
        /// distinct from the OK and Yes results of a save.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cboUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bind tmpBind = cboUnit.SelectedItem as Bind;
            // Tag keeps the selected unit's code, which ToUIDictionaryMdcChs reads. Typed text
            // without a selection leaves the previous Tag.
            if (tmpBind != null)
                cboUnit.Tag = tmpBind.Code;
        }

        /// <summary>
        /// The code for this combo is handled by the control's own SelectTagCode method, unlike
        /// cboUnit, whose Tag is set in its handler.
        /// </summary>
        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionArea.SelectTagCode();
        }
	}
}

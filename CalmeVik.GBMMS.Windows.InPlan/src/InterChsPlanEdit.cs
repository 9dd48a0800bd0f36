/*
 * Shows one herbal-medicine purchase plan record in a fixed dialog, lets the user edit it, and
 * writes it back through InterPlanFCD. The constructor fills the lookup lists, copies the passed
 * view into the controls and then applies role permissions. On save, the controls are validated
 * and converted into a new InterChsPlan, and the public CurInterChsPlanView is refreshed with the
 * same values so the caller can read them. The original ID and name are kept in hidden labels and
 * used as the record key. DialogResult tells the caller which path was taken: OK after an update,
 * Yes after an insert.
 */
namespace CalmeVik.GBMMS.Windows.InPlan
{
    #region 引用命名空间
    using System;
    using System.Data;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using CalmeVik.CSharp.Ctrl;
    using CalmeVik.GBMMS.Model;
    using CalmeVik.GBMMS.Common;
    using CalmeVik.GBMMS.Facade;
    using CalmeVik.GBMMS.Ctrl;
    using CalmeVik.GBMMS.Windows.BaseCommon;
    #endregion

    /// <summary>
    /// 中药材采购计划编辑类。
    /// </summary>
    public class InterChsPlanEdit : System.Windows.Forms.Form
    {
        #region 变量定义

        /// <summary>
        /// 系统默认时间
        /// </summary>
        const string DEFALT_DATE = "0001-01-01";

        private System.Windows.Forms.GroupBox groupBox1;
        private EditNumBox nebCount;
        private TextBoxComm txtStandards;
        private System.Windows.Forms.DateTimePicker dtpInDate;
        private System.Windows.Forms.Label lblID;
        private TextBoxComm txtName;
        private System.Windows.Forms.Label lblTypeCode;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblInDate;
        private EditNumBox nebPrice;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.Label lblCount;
        private TextBoxComm txtChsCode;
        private System.Windows.Forms.Label lblPrice;
        private TextBoxComm txtID;
        private System.Windows.Forms.Label lblStandards;
        private System.Windows.Forms.Label lblProductionArea;
        private System.Windows.Forms.Label lblSupplyFactory;
        private System.Windows.Forms.ImageList imlTable;
        /// <summary>
        /// Marks the name and count boxes when save validation fails; it is cleared at the start of
        /// every save attempt.
        /// </summary>
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private CalmeVik.GBMMS.Ctrl.Combox cboMdcType;
        private CalmeVik.GBMMS.Ctrl.Combox cboUnit;
        private System.Windows.Forms.Button btnMdcType;
        private System.Windows.Forms.ImageList imlTreeNode;
        private System.Windows.Forms.Button btnUnit;
        private System.Windows.Forms.Button btnSupplyFactory;
        private System.Windows.Forms.Button btnProductionArea;
        /// <summary>
        /// Disabled in the designer and always filled with the logged-in user's name, so the buyer
        /// saved is whoever is editing, not the buyer stored on the record.
        /// </summary>
        private TextBoxComm txtWorker;
        private System.Windows.Forms.Label lblWorker;
        private ComboxChsCode cboProductionArea;
        private ComboxChsCode cboSupplyFactory;
        /// <summary>
        /// Hidden label holding the name the record had when the dialog opened; together with
        /// lblOldID it identifies the stored row even after the user edits both fields.
        /// </summary>
        private System.Windows.Forms.Label lblOldName;
        private System.Windows.Forms.Label lblOldID;

        /// <summary>
        /// 当前计划视图类
        /// </summary>
        public InterChsPlanView CurInterChsPlanView = new InterChsPlanView();
        /// <summary>
        /// 计划操作对象
        /// </summary>
        private InterPlanFCD interPlanFCD = new InterPlanFCD();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        /// <summary>
        /// 中药材采购计划编辑构造函数
        /// </summary>
        public InterChsPlanEdit(InterChsPlanView interChsPlan)
        {
            // The order matters: the controls must exist before Init fills them, and
            // CheckPermission runs last so it can disable the maintenance buttons the designer
            // created enabled.
            InitializeComponent();
            Init(interChsPlan);
            CheckPermission();
        }

        #region 加载类别和单位
        /// <summary>
        /// 加载类别
        /// </summary>
        private void LoadMdcType()
        {
            // Clearing first keeps a repeated call from duplicating entries; the selection handler
            // reads SelectedItem as Bind and stores its Code in Tag.
            cboMdcType.Items.Clear();
            cboMdcType.ValueMember = "Code";
            cboMdcType.DisplayMember = "Name";
            cboMdcType.Items.AddRange(CommonFCD.GetMdsChsType());
        }
        /// <summary>
        /// 加载单位
        /// </summary>
        private void LoadMdcUnit()
        {
            // Same pattern as LoadMdcType. Clearing the items resets the selection, but the
            // handler ignores a null selection, so the previous unit code stays in Tag.
            cboUnit.Items.Clear();
            cboUnit.ValueMember = "Code";
            cboUnit.DisplayMember = "Name";
            cboUnit.Items.AddRange(CommonFCD.GetMdsChsUnit());
        }
        #endregion

        /// <summary>
        /// Disables the four lookup-maintenance buttons unless the role is 0 or the role has at
        /// least one permission row for the given code.
        /// </summary>
        private void CheckPermission()
        {
            UserFCD ufcd = new UserFCD();
            DataTable dtPermission = ufcd.GetRolePermissionSubCode(UserLogin.RoleID, "Z11");
            // A role ID of 0 keeps the buttons enabled whatever the query returns; any other role
            // needs a non-empty result.
            if (UserLogin.RoleID != 0 && dtPermission.Rows.Count <= 0)
            {
                this.btnMdcType.Enabled = false;
                this.btnProductionArea.Enabled = false;
                this.btnSupplyFactory.Enabled = false;
                this.btnUnit.Enabled = false;
            }
        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="editInterChsPlan"></param>
        public void Init(InterChsPlanView editInterChsPlan)
        {
            // Highlights name and count, which are the two fields btnSave_Click refuses to save
            // when empty or zero.
            this.txtName.BackColor = GBMMSColor.Info;
            this.nebCount.BackColor = GBMMSColor.Info;
            // The lists must be loaded before ShowData sets their Text, otherwise no item could
            // match the record's type or unit.
            LoadMdcType();
            LoadMdcUnit();
            this.cboProductionArea.Height =20;
            this.cboSupplyFactory.Height = 20;
            ShowData(editInterChsPlan);
        }
        
        #region 显示数据
        /// <summary>
        /// Copies a view into the controls. Each combo gets its Text before its Tag, so the
        /// record's own code wins over any code a selection change may have stored while the Text
        /// was being set.
        /// </summary>
        private void ShowData(InterChsPlanView interChsPlan)
        {
            // The hidden lblOldID receives the same value as txtID and keeps it as the update key.
            this.lblOldID.Text = this.txtID.Text = interChsPlan.ChsMdcID;
            this.txtChsCode.Text = interChsPlan.ChsCode;
            // Shown with three decimals, for example 12.5 becomes "12.500".
            this.nebCount.Text = interChsPlan.Count.ToString("0.000");
            // An unset date formats as "0001-01-01"; in that case the picker is left at its own
            // default instead of being set to year 1.
            if (interChsPlan.InDate.ToString("yyyy-MM-dd") != DEFALT_DATE)
                this.dtpInDate.Value = interChsPlan.InDate.Date;
            this.lblOldName.Text = this.txtName.Text = interChsPlan.Name;
            this.nebPrice.Text = interChsPlan.Price.ToString();
            this.cboProductionArea.Text = interChsPlan.ProductionArea;
            this.cboProductionArea.Tag = interChsPlan.ProductionAreaCode;
            this.txtStandards.Text = interChsPlan.Standards;
            this.cboSupplyFactory.Text = interChsPlan.SupplyFactory;
            this.cboSupplyFactory.Tag = interChsPlan.SupplyFactoryCode;
            this.cboMdcType.Text = interChsPlan.Type;
            this.cboMdcType.Tag = interChsPlan.TypeCode;
            this.cboUnit.Text = interChsPlan.Unit;
            this.cboUnit.Tag = interChsPlan.UnitCode;
            this.txtWorker.Text = UserLogin.UserName;

        }
        #endregion

        #region 界面类型转化为业务类型
        /// <summary>
        /// 界面类型转化为业务类型
        /// </summary>
        /// <returns></returns>
        private InterChsPlan ToUIInterChsPlan()
        {
            // Builds the entity to save and also writes the same values into CurInterChsPlanView.
            // Display names for area, supplier and unit are copied only when a code exists, while
            // the type name is copied every time.
            InterChsPlan interChsPlan = new InterChsPlan();
            CurInterChsPlanView.ChsMdcID = interChsPlan.ChsMdcID = txtID.Text;
            CurInterChsPlanView.ChsCode = interChsPlan.ChsCode = txtChsCode.Text;
            // float.Parse throws on text it cannot read; btnSave_Click catches that and shows the
            // message.
            CurInterChsPlanView.Count = interChsPlan.Count = float.Parse(nebCount.Text);
            CurInterChsPlanView.InDate = interChsPlan.InDate = this.dtpInDate.Value.Date;
            CurInterChsPlanView.Name = interChsPlan.Name = this.txtName.Text;
            CurInterChsPlanView.Price = interChsPlan.Price = float.Parse(nebPrice.Text);          
            // A null Tag means no area code is known. The code is saved as an empty string and the
            // view keeps its previous area name.
            if (this.cboProductionArea.Tag == null)
            {
                //产地编码置空。
                CurInterChsPlanView.ProductionAreaCode = interChsPlan.ProductionAreaCode = "";
            }
            else
            {
                CurInterChsPlanView.ProductionArea = this.cboProductionArea.Text;
                CurInterChsPlanView.ProductionAreaCode = interChsPlan.ProductionAreaCode = this.cboProductionArea.Tag as string;
            }
            CurInterChsPlanView.Standards = interChsPlan.Standards = this.txtStandards.Text;
            if (this.cboSupplyFactory.Tag == null)
            {
                CurInterChsPlanView.SupplyFactoryCode = interChsPlan.SupplyFactoryCode = "";
            }
            else
            {
                CurInterChsPlanView.SupplyFactoryCode = interChsPlan.SupplyFactoryCode = this.cboSupplyFactory.Tag as string;
                CurInterChsPlanView.SupplyFactory = this.cboSupplyFactory.Text;
            }
            // A missing or empty type code is replaced by "000000" for both the entity and the
            // view.
            if (this.cboMdcType.Tag == null || this.cboMdcType.Tag.Equals(""))
                CurInterChsPlanView.TypeCode = interChsPlan.TypeCode = "000000";
            else
                CurInterChsPlanView.TypeCode = interChsPlan.TypeCode = this.cboMdcType.Tag as string;

            // Same null-Tag rule as area and supplier: an empty code is saved and the view's unit
            // name is left unchanged.
            if (this.cboUnit.Tag == null)
            {
                CurInterChsPlanView.UnitCode = interChsPlan.UnitCode = "";
            }
            else
            {
                this.CurInterChsPlanView.Unit = this.cboUnit.Text;
                CurInterChsPlanView.UnitCode = interChsPlan.UnitCode = this.cboUnit.Tag as string;
            }
            this.CurInterChsPlanView.Type = this.cboMdcType.Text;
            CurInterChsPlanView.Worker = interChsPlan.Worker = this.txtWorker.Text;
            return interChsPlan;
        }
        #endregion

        #region 清空数据
        /// <summary>
        /// Resets the input controls to empty or zero and drops the area and supplier codes; the
        /// type, unit and worker fields are left as they are.
        /// </summary>
        private void Clear()
        {
            this.txtID.Text = "";
            this.txtChsCode.Text = "";
            this.nebCount.Text = "0";
            this.dtpInDate.Value = System.DateTime.Now;
            this.txtName.Text = "";
            this.nebPrice.Text = "0";
            this.cboProductionArea.Items.Clear();
            this.cboProductionArea.Text = "";
            this.cboProductionArea.Tag = null;
            this.txtStandards.Text = "";
            this.cboSupplyFactory.Text = "";
            this.cboSupplyFactory.Tag = null;
        }
        #endregion

        #region 类别和单位事件
        /// <summary>
        /// 中药材类别
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mcbMdcType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only a Bind item updates the Tag. A null selection, as after Items.Clear, keeps the
            // old code.
            Bind bind = cboMdcType.SelectedItem as Bind;
            if (bind != null) cboMdcType.Tag = bind.Code;
        }
        #endregion

        #region 保存数据
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Clears previous markers so only the current failure is shown.
                this.error.Clear();
                if (this.txtName.Text == string.Empty)
                {
                    error.SetError(txtName, "名称不能为空值！");
                    this.txtName.Focus();
                    return;

                }
                // Save is refused while the count is 0 ("0", "0.000" ...); focus moves to the box
                // so the user can fix it.
                if (this.nebCount.Value == 0)
                {
                    error.SetError(nebCount, "未填写采购数量！");
                    this.nebCount.Focus();
                    return;

                }
                // Conversion happens before any database call, so a parse error stops the save
                // without touching storage.
                InterChsPlan ic = ToUIInterChsPlan();
                // The existence check uses the original ID and name from the hidden labels, not
                // the edited values. A true result leads to an update and a false result to an
                // insert.
                if (interPlanFCD.IsInterChsPlanExistName(lblOldID.Text, lblOldName.Text))
                {
                    // The old ID and name are passed so the stored row can be found even if the
                    // user changed them. The dialog closes with OK only when at least one row was
                    // affected; otherwise it stays open with no message.
                    if (interPlanFCD.UpdateInterChsPlan(ic, lblOldID.Text, lblOldName.Text) > 0)
                        this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // A successful insert closes with Yes instead of OK, so the caller can tell
                    // the two outcomes apart.
                    if (interPlanFCD.InsertInterChsPlan(ic) > 0)
                    {
                        this.DialogResult = DialogResult.Yes;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception from parsing or from the facade calls is shown here, and the
                // dialog stays open.
                MessageBox.Show(ex.Message, "异常",MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

        #region 根据药材名称拼出拼音码
        /// <summary>
        /// 将名称失去焦点时。把名称中文拼成拼音码。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The pinyin code is generated from the name only while the code box is empty, so a
            // code the user typed or loaded from the record is never overwritten.
            if (this.txtChsCode.Text == string.Empty )
            {
                this.txtChsCode.Text = Tool.ToChsCode(this.txtName.Text);
            }
        }
        #endregion

        #region 退出
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes the form without saving; the caller gets Cancel.
            this.Close();
        }
        #endregion

        #region 计量单位事件
        /// <summary>
        /// 计量单位
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cboUnit_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Same rule as the type handler: the Tag changes only when a Bind item is selected.
            Bind bind = cboUnit.SelectedItem as Bind;
            if (bind != null) cboUnit.Tag = bind.Code;
        }
        #endregion

        #region DropDownStyle=Simple的回车替代方法
        /// <summary>
        /// DropDownStyle=Simple的回车替代方法
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cboProductionArea_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Storing the code for the current text is handled by the control itself;
            // ToUIInterChsPlan later reads the result from Tag.
            cboProductionArea.SelectTagCode();
        }
        /// <summary>
        /// DropDownStyle=Simple的回车替代方法
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cboSupplyFactory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cboSupplyFactory.SelectTagCode();
        }
        #endregion

        #region 基础数据维护事件
        /// <summary>
        /// 产地
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnProductionFactory_Click(object sender, System.EventArgs e)
        {
            // Opens maintenance for production areas. Nothing is reloaded afterwards; the area box
            // is not repopulated by this form.
            BaseInfoFrm frm = new BaseInfoFrm(false,"产地");
            frm.ShowDialog();
            frm.Dispose();
        }
        /// <summary>
        /// 供应厂商
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSupplyFactory_Click(object sender, System.EventArgs e)
        {
            BaseInfoFrm frm = new BaseInfoFrm(false,"供应厂商");
            frm.ShowDialog();
            frm.Dispose();
        }
        /// <summary>
        /// 单位
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnUnit_Click(object sender, System.EventArgs e)
        {
            try
            {
                // After the maintenance dialog closes, the unit list is reloaded so new or renamed
                // units appear. The code already in Tag survives the reload.
                BaseInfoFrm frm = new BaseInfoFrm(false,"单位");
                frm.ShowDialog();
                frm.Dispose();
                LoadMdcUnit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常",MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 分类
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnMdcType_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Reloads the type list after maintenance; an exception in either step is shown
                // instead of being propagated.
                BaseInfoFrm frm = new BaseInfoFrm(false,"分类");
                frm.ShowDialog();
                frm.Dispose();
                LoadMdcType();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常",MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer components, including the image lists and the error provider, are
            // disposed only on an explicit dispose, not from the finalizer path.
            if(disposing == true && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 设计器产生的代码
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterChsPlanEdit));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblOldName = new System.Windows.Forms.Label();
            this.lblOldID = new System.Windows.Forms.Label();
            this.cboProductionArea = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.nebPrice = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.nebCount = new CalmeVik.GBMMS.Ctrl.EditNumBox();
            this.dtpInDate = new System.Windows.Forms.DateTimePicker();
            this.cboUnit = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.txtStandards = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtChsCode = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.txtName = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.cboMdcType = new CalmeVik.GBMMS.Ctrl.Combox(this.components);
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.txtWorker = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblWorker = new System.Windows.Forms.Label();
            this.btnMdcType = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.btnUnit = new System.Windows.Forms.Button();
            this.btnSupplyFactory = new System.Windows.Forms.Button();
            this.btnProductionArea = new System.Windows.Forms.Button();
            this.lblID = new System.Windows.Forms.Label();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblInDate = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtID = new CalmeVik.GBMMS.Ctrl.TextBoxComm();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblProductionArea = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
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
            this.groupBox1.Controls.Add(this.lblOldName);
            this.groupBox1.Controls.Add(this.lblOldID);
            this.groupBox1.Controls.Add(this.cboProductionArea);
            this.groupBox1.Controls.Add(this.cboSupplyFactory);
            this.groupBox1.Controls.Add(this.txtWorker);
            this.groupBox1.Controls.Add(this.lblWorker);
            this.groupBox1.Controls.Add(this.btnMdcType);
            this.groupBox1.Controls.Add(this.btnUnit);
            this.groupBox1.Controls.Add(this.btnSupplyFactory);
            this.groupBox1.Controls.Add(this.btnProductionArea);
            this.groupBox1.Controls.Add(this.cboUnit);
            this.groupBox1.Controls.Add(this.cboMdcType);
            this.groupBox1.Controls.Add(this.dtpInDate);
            this.groupBox1.Controls.Add(this.lblID);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.lblTypeCode);
            this.groupBox1.Controls.Add(this.txtStandards);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.lblInDate);
            this.groupBox1.Controls.Add(this.nebPrice);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.nebCount);
            this.groupBox1.Controls.Add(this.lblChsCode);
            this.groupBox1.Controls.Add(this.lblCount);
            this.groupBox1.Controls.Add(this.txtChsCode);
            this.groupBox1.Controls.Add(this.lblPrice);
            this.groupBox1.Controls.Add(this.txtID);
            this.groupBox1.Controls.Add(this.lblStandards);
            this.groupBox1.Controls.Add(this.lblProductionArea);
            this.groupBox1.Controls.Add(this.lblSupplyFactory);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(475, 197);
            this.groupBox1.TabIndex = 40;
            this.groupBox1.TabStop = false;
            // 
            // lblOldName
            // 
            this.lblOldName.AutoSize = true;
            this.lblOldName.Location = new System.Drawing.Point(203, 60);
            this.lblOldName.Name = "lblOldName";
            this.lblOldName.Size = new System.Drawing.Size(29, 12);
            this.lblOldName.TabIndex = 65;
            this.lblOldName.Text = "name";
            this.lblOldName.Visible = false;
            // 
            // lblOldID
            // 
            this.lblOldID.AutoSize = true;
            this.lblOldID.Location = new System.Drawing.Point(201, 25);
            this.lblOldID.Name = "lblOldID";
            this.lblOldID.Size = new System.Drawing.Size(17, 12);
            this.lblOldID.TabIndex = 64;
            this.lblOldID.Text = "id";
            this.lblOldID.Visible = false;
            // 
            // cboProductionArea
            // 
            this.cboProductionArea.DisplayMember = "Name";
            this.cboProductionArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionArea.FormattingEnabled = true;
            this.cboProductionArea.FoucDownContrl = null;
            this.cboProductionArea.FoucEnterContrl = this.nebPrice;
            this.cboProductionArea.FoucLeftContrl = this.txtStandards;
            this.cboProductionArea.FoucRightContrl = this.nebPrice;
            this.cboProductionArea.FoucUpContrl = this.txtChsCode;
            this.cboProductionArea.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionArea.Location = new System.Drawing.Point(332, 79);
            this.cboProductionArea.MdcType = 'Z';
            this.cboProductionArea.Name = "cboProductionArea";
            this.cboProductionArea.NodeType = "CD";
            this.cboProductionArea.Size = new System.Drawing.Size(95, 22);
            this.cboProductionArea.TabIndex = 63;
            this.cboProductionArea.ValueMember = "Code";
            this.cboProductionArea.SelectedIndexChanged += new System.EventHandler(this.cboProductionArea_SelectedIndexChanged);
            // 
            // nebPrice
            // 
            this.nebPrice.DecimalLength = ((byte)(4));
            this.nebPrice.FoucDownContrl = this.nebCount;
            this.nebPrice.FoucEnterContrl = null;
            this.nebPrice.FoucLeftContrl = null;
            this.nebPrice.FoucRightContrl = null;
            this.nebPrice.FoucUpContrl = this.txtStandards;
            this.nebPrice.Location = new System.Drawing.Point(80, 106);
            this.nebPrice.Name = "nebPrice";
            this.nebPrice.Size = new System.Drawing.Size(105, 21);
            this.nebPrice.TabIndex = 22;
            this.nebPrice.Text = "0.0000";
            // 
            // nebCount
            // 
            this.nebCount.BackColor = System.Drawing.Color.LemonChiffon;
            this.nebCount.DecimalLength = ((byte)(3));
            this.nebCount.FoucDownContrl = this.dtpInDate;
            this.nebCount.FoucEnterContrl = this.cboUnit;
            this.nebCount.FoucLeftContrl = null;
            this.nebCount.FoucRightContrl = this.cboUnit;
            this.nebCount.FoucUpContrl = this.nebPrice;
            this.nebCount.Location = new System.Drawing.Point(80, 133);
            this.nebCount.Name = "nebCount";
            this.nebCount.Size = new System.Drawing.Size(105, 21);
            this.nebCount.TabIndex = 21;
            this.nebCount.Text = "0.000";
            // 
            // dtpInDate
            // 
            this.dtpInDate.CustomFormat = "yyyy年MM月dd日";
            this.dtpInDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInDate.Location = new System.Drawing.Point(80, 160);
            this.dtpInDate.Name = "dtpInDate";
            this.dtpInDate.Size = new System.Drawing.Size(105, 21);
            this.dtpInDate.TabIndex = 39;
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FoucEnterContrl = this.dtpInDate;
            this.cboUnit.Location = new System.Drawing.Point(332, 133);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(95, 20);
            this.cboUnit.TabIndex = 44;
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.cboUnit_SelectedIndexChanged);
            // 
            // txtStandards
            // 
            this.txtStandards.FoucDownContrl = this.nebPrice;
            this.txtStandards.FoucEnterContrl = null;
            this.txtStandards.FoucLeftContrl = this.txtChsCode;
            this.txtStandards.FoucRightContrl = null;
            this.txtStandards.FoucUpContrl = this.txtName;
            this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtStandards.Location = new System.Drawing.Point(80, 79);
            this.txtStandards.MaxLength = 20;
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(105, 21);
            this.txtStandards.TabIndex = 37;
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.FoucDownContrl = null;
            this.txtChsCode.FoucEnterContrl = this.txtStandards;
            this.txtChsCode.FoucLeftContrl = this.txtName;
            this.txtChsCode.FoucRightContrl = this.txtStandards;
            this.txtChsCode.FoucUpContrl = this.cboMdcType;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(332, 52);
            this.txtChsCode.MaxLength = 20;
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(129, 21);
            this.txtChsCode.TabIndex = 35;
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtName.FoucDownContrl = this.txtStandards;
            this.txtName.FoucEnterContrl = this.txtChsCode;
            this.txtName.FoucLeftContrl = this.cboMdcType;
            this.txtName.FoucRightContrl = this.txtChsCode;
            this.txtName.FoucUpContrl = this.cboMdcType;
            this.txtName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtName.Location = new System.Drawing.Point(80, 52);
            this.txtName.MaxLength = 20;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(105, 21);
            this.txtName.TabIndex = 38;
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            // 
            // cboMdcType
            // 
            this.cboMdcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMdcType.FormattingEnabled = true;
            this.cboMdcType.FoucEnterContrl = this.txtName;
            this.cboMdcType.Location = new System.Drawing.Point(332, 25);
            this.cboMdcType.Name = "cboMdcType";
            this.cboMdcType.Size = new System.Drawing.Size(95, 20);
            this.cboMdcType.TabIndex = 43;
            this.cboMdcType.SelectedIndexChanged += new System.EventHandler(this.mcbMdcType_SelectedIndexChanged);
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FoucDownContrl = this.cboUnit;
            this.cboSupplyFactory.FoucEnterContrl = this.nebCount;
            this.cboSupplyFactory.FoucLeftContrl = this.nebPrice;
            this.cboSupplyFactory.FoucRightContrl = this.nebCount;
            this.cboSupplyFactory.FoucUpContrl = null;
            this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboSupplyFactory.Location = new System.Drawing.Point(332, 106);
            this.cboSupplyFactory.MdcType = 'Z';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(95, 18);
            this.cboSupplyFactory.TabIndex = 62;
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // txtWorker
            // 
            this.txtWorker.Enabled = false;
            this.txtWorker.FoucDownContrl = this.txtStandards;
            this.txtWorker.FoucEnterContrl = null;
            this.txtWorker.FoucLeftContrl = this.txtChsCode;
            this.txtWorker.FoucRightContrl = null;
            this.txtWorker.FoucUpContrl = this.txtName;
            this.txtWorker.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtWorker.Location = new System.Drawing.Point(332, 160);
            this.txtWorker.MaxLength = 30;
            this.txtWorker.Name = "txtWorker";
            this.txtWorker.Size = new System.Drawing.Size(129, 21);
            this.txtWorker.TabIndex = 61;
            // 
            // lblWorker
            // 
            this.lblWorker.AutoSize = true;
            this.lblWorker.Location = new System.Drawing.Point(279, 160);
            this.lblWorker.Name = "lblWorker";
            this.lblWorker.Size = new System.Drawing.Size(53, 12);
            this.lblWorker.TabIndex = 60;
            this.lblWorker.Text = "采购人员";
            // 
            // btnMdcType
            // 
            this.btnMdcType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMdcType.ImageKey = "01012.ICO";
            this.btnMdcType.ImageList = this.imlTreeNode;
            this.btnMdcType.Location = new System.Drawing.Point(433, 24);
            this.btnMdcType.Name = "btnMdcType";
            this.btnMdcType.Size = new System.Drawing.Size(28, 23);
            this.btnMdcType.TabIndex = 54;
            this.btnMdcType.UseVisualStyleBackColor = true;
            this.btnMdcType.Click += new System.EventHandler(this.btnMdcType_Click);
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
            // btnUnit
            // 
            this.btnUnit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUnit.ImageKey = "ruler.ico";
            this.btnUnit.ImageList = this.imlTreeNode;
            this.btnUnit.Location = new System.Drawing.Point(433, 133);
            this.btnUnit.Name = "btnUnit";
            this.btnUnit.Size = new System.Drawing.Size(28, 23);
            this.btnUnit.TabIndex = 53;
            this.btnUnit.UseVisualStyleBackColor = true;
            this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);
            // 
            // btnSupplyFactory
            // 
            this.btnSupplyFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSupplyFactory.ImageKey = "24.ico";
            this.btnSupplyFactory.ImageList = this.imlTreeNode;
            this.btnSupplyFactory.Location = new System.Drawing.Point(433, 104);
            this.btnSupplyFactory.Name = "btnSupplyFactory";
            this.btnSupplyFactory.Size = new System.Drawing.Size(28, 23);
            this.btnSupplyFactory.TabIndex = 52;
            this.btnSupplyFactory.UseVisualStyleBackColor = true;
            this.btnSupplyFactory.Click += new System.EventHandler(this.btnSupplyFactory_Click);
            // 
            // btnProductionArea
            // 
            this.btnProductionArea.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnProductionArea.ImageIndex = 3;
            this.btnProductionArea.ImageList = this.imlTreeNode;
            this.btnProductionArea.Location = new System.Drawing.Point(433, 78);
            this.btnProductionArea.Name = "btnProductionArea";
            this.btnProductionArea.Size = new System.Drawing.Size(28, 23);
            this.btnProductionArea.TabIndex = 51;
            this.btnProductionArea.UseVisualStyleBackColor = true;
            this.btnProductionArea.Click += new System.EventHandler(this.btnProductionFactory_Click);
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(24, 24);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(17, 12);
            this.lblID.TabIndex = 0;
            this.lblID.Text = "ID";
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(277, 30);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
            this.lblTypeCode.TabIndex = 1;
            this.lblTypeCode.Text = "分类";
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
            // lblInDate
            // 
            this.lblInDate.AutoSize = true;
            this.lblInDate.Location = new System.Drawing.Point(25, 160);
            this.lblInDate.Name = "lblInDate";
            this.lblInDate.Size = new System.Drawing.Size(53, 12);
            this.lblInDate.TabIndex = 10;
            this.lblInDate.Text = "计划时间";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(277, 133);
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
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(25, 133);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(53, 12);
            this.lblCount.TabIndex = 11;
            this.lblCount.Text = "进货数量";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(24, 106);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(29, 12);
            this.lblPrice.TabIndex = 4;
            this.lblPrice.Text = "进价";
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.FoucDownContrl = null;
            this.txtID.FoucEnterContrl = null;
            this.txtID.FoucLeftContrl = null;
            this.txtID.FoucRightContrl = null;
            this.txtID.FoucUpContrl = null;
            this.txtID.Location = new System.Drawing.Point(80, 24);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(105, 21);
            this.txtID.TabIndex = 34;
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(24, 79);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 7;
            this.lblStandards.Text = "规格";
            // 
            // lblProductionArea
            // 
            this.lblProductionArea.AutoSize = true;
            this.lblProductionArea.Location = new System.Drawing.Point(277, 79);
            this.lblProductionArea.Name = "lblProductionArea";
            this.lblProductionArea.Size = new System.Drawing.Size(29, 12);
            this.lblProductionArea.TabIndex = 8;
            this.lblProductionArea.Text = "产地";
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(277, 106);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 9;
            this.lblSupplyFactory.Text = "供应厂商";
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
            // InterChsPlanEdit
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
            this.Name = "InterChsPlanEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "中药采购计划";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}

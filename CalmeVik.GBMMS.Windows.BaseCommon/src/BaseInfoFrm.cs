/*
 * Keeps one kind of base entry (units, makers, suppliers, dosage forms, origins, categories, stock-in
 * and stock-out types, partner shops) for Western (true) or herbal (false) medicines, through
 * BaseInfoFCD. The "..." buttons beside each coded field open it modally and reload their lists when
 * it closes. The node type "字典目录" lists the medicine dictionary instead and edits its entries with
 * DictionaryMdcEdit / DictionaryMdcChsEdit.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Windows.BaseCommon
{
    public class BaseInfoFrm : Form
    {
        private const string CODE_FORMAT = "000000";
        private const string DICTIONARY = "字典目录";

        /// <summary>
        /// Replaced in GetRolePermission: role 0 gets BaseInfoPermission(true), and any other role
        /// sets flags on this instance from its permission rows.
        /// </summary>
        private BaseInfoFCD baseInfoFCD = new BaseInfoFCD();
        private BaseInfoPermission permission = new BaseInfoPermission();
        private bool isMdc;
        /// <summary>
        /// Used for the window title, and compared with DICTIONARY to switch the form into
        /// dictionary mode.
        /// </summary>
        private string nodeName;
        /// <summary>
        /// Starts as 'X' or 'Z' from isMdc and becomes 'C' for stock-in and stock-out types. It is
        /// passed with nodeType to every base-entry query and stored on each new entry.
        /// </summary>
        private char mdsType;
        private string nodeType;

        private DataGridExtend dgvBaseInfo;
        private TextBox txtName;
        private TextBox txtChsCode;
        private Label lblName;
        private Label lblChsCode;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnClose;

        /// <param name="isMdc">true: 药品(X), false: 中药(Z)</param>
        /// <param name="nodeName">单位, 生产厂商, 供应厂商, 剂型, 产地, 分类, 入库类型, 出库类型, 往来单位 or 字典目录</param>
        public BaseInfoFrm(bool isMdc, string nodeName)
        {
            this.isMdc = isMdc;
            this.nodeName = nodeName;
            this.mdsType = isMdc ? 'X' : 'Z';
            // An unknown node name throws before InitializeComponent, so the caller gets the
            // ArgumentException and never a half-built form.
            switch (nodeName)
            {
                case "单位": nodeType = "DW"; break;
                case "生产厂商": nodeType = "SC"; break;
                case "供应厂商": nodeType = "GY"; break;
                case "剂型": nodeType = "JX"; break;
                case "产地": nodeType = "CD"; break;
                case "分类": nodeType = "FL"; break;
                case "往来单位": nodeType = "WL"; break;
                // stock-in and stock-out types are shared by both kinds of medicine
                case "入库类型": nodeType = "RK"; mdsType = 'C'; break;
                case "出库类型": nodeType = "CK"; mdsType = 'C'; break;
                case DICTIONARY: nodeType = ""; break;
                default: throw new ArgumentException(nodeName);
            }
            // Must come before the permission step, which sets Enabled on buttons created here.
            InitializeComponent();
            this.Text = (isMdc ? "药品" : "中药") + nodeName;
            // If the permission lookup fails, the message is shown but the form still opens. The
            // buttons keep the state they had reached, and no data loading is hooked.
            try
            {
                GetRolePermission();
                this.btnAdd.Enabled = permission.Add;
                this.btnEdit.Enabled = permission.Edit;
                this.btnDelete.Enabled = permission.Delete;
                // Without view permission the grid stays empty. Loading waits for the Load event,
                // so the query runs when the form is shown, not when it is constructed.
                if (permission.View)
                    this.Load += delegate { ShowData(); };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool IsDictionary
        {
            get { return nodeName == DICTIONARY; }
        }

        private void GetRolePermission()
        {
            // Role 0 skips the permission query.
            if (UserLogin.RoleID == 0)
            {
                permission = new BaseInfoPermission(true);
                return;
            }
            // Only sub-permissions under X11 or Z11 are read, so Western and herbal rights are
            // granted separately.
            DataTable permissionTbl = new UserFCD().GetRolePermissionSubCode(UserLogin.RoleID, isMdc ? "X11" : "Z11");
            foreach (DataRow row in permissionTbl.Rows)
            {
                // Characters 1 to 4 of each code are compared, so a code "abcdef" is matched as
                // "bcde". Flags are only ever set to true, so a right granted by any row stays
                // granted.
                string peTxt = row["Code"].ToString().Substring(1, 4);
                if (PermissionConst.BaseInfo_View.Equals(peTxt)) permission.View = true;
                if (PermissionConst.BaseInfo_Add.Equals(peTxt)) permission.Add = true;
                if (PermissionConst.BaseInfo_Edit.Equals(peTxt)) permission.Edit = true;
                if (PermissionConst.BaseInfo_Delete.Equals(peTxt)) permission.Delete = true;
            }
        }

        private void ShowData()
        {
            if (IsDictionary)
            {
                this.dgvBaseInfo.DataSource = isMdc ? baseInfoFCD.GetDictionaryMdc() : baseInfoFCD.GetDictionaryMdcChs();
                // headed as in the dictionary editors; IsSysMdc, which they don't show, is hidden
                string[] headers = { "BarCode", "条形码", "Name", "名称", "ChsCode", "拼音码", "Unit", "单位", "LicenseTitle", "批准文号",
                    "Standards", "规格", "ProductionFactory", "生产厂商", "DrugForm", "剂型", "ProductionArea", "产地" };
                foreach (DataGridViewColumn column in this.dgvBaseInfo.Columns)
                {
                    // Hides every column whose name ends in "Code" except BarCode and ChsCode, and
                    // also IsSysMdc. A "UnitCode" column would be hidden while "Unit" stays
                    // visible.
                    column.Visible = (!column.Name.EndsWith("Code") || column.Name == "BarCode" || column.Name == "ChsCode") && column.Name != "IsSysMdc";
                    // The headers array alternates column name and header, so the item after a
                    // match is its header text. Columns not listed keep their own names.
                    int i = Array.IndexOf(headers, column.Name);
                    if (i >= 0) column.HeaderText = headers[i + 1];
                }
            }
            else
            {
                // Entries are filtered by the (mdsType, nodeType) pair, so MdsType and NodeType
                // hold the same value on every row and are hidden.
                this.dgvBaseInfo.DataSource = baseInfoFCD.GetBaseInfos(mdsType, nodeType);
                this.dgvBaseInfo.Columns["MdsType"].Visible = false;
                this.dgvBaseInfo.Columns["NodeType"].Visible = false;
                this.dgvBaseInfo.Columns["Code"].HeaderText = "编码";
                this.dgvBaseInfo.Columns["Name"].HeaderText = "名称";
                this.dgvBaseInfo.Columns["ChsCode"].HeaderText = "拼音码";
            }
        }

        /// <summary>
        /// Returns null when no row is selected. Otherwise it returns the selected row copied into
        /// a new BaseInfo by the grid's ToModelValue.
        /// </summary>
        private BaseInfo SelectedBaseInfo()
        {
            if (this.dgvBaseInfo.SelectedRows.Count == 0)
                return null;
            BaseInfo baseInfo = this.dgvBaseInfo.ToModelValue(new BaseInfo()) as BaseInfo;
            return baseInfo;
        }

        private void dgvBaseInfo_SelectionChanged(object sender, EventArgs e)
        {
            // In dictionary mode the name and pinyin boxes are not used, because entries are
            // edited in the dictionary dialogs.
            if (IsDictionary) return;
            BaseInfo baseInfo = SelectedBaseInfo();
            if (baseInfo == null) return;
            this.txtName.Text = baseInfo.Name;
            this.txtChsCode.Text = baseInfo.ChsCode;
        }

        private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Leaving the name box regenerates the pinyin code and overwrites any typed one. A
            // custom code therefore has to be typed after the name.
            txtChsCode.Text = Tool.ToChsCode(txtName.Text);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsDictionary)
                {
                    if (isMdc)
                        new DictionaryMdcEdit(new DictionaryMdcView()).ShowDialog();
                    else
                        new DictionaryMdcChsEdit(new DictionaryMdcChsView()).ShowDialog();
                    // Reloads after the modal editor closes, whatever result the dialog returned.
                    ShowData();
                    return;
                }
                string name = this.txtName.Text.Trim();
                if (name == string.Empty)
                {
                    MessageBox.Show("名称不能为空值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The same name is refused twice within one (mdsType, nodeType) pair.
                if (baseInfoFCD.IsExistName(mdsType, nodeType, name))
                {
                    MessageBox.Show(string.Format("［{0}］已经存在！", name), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                BaseInfo baseInfo = new BaseInfo();
                baseInfo.MdsType = mdsType.ToString();
                baseInfo.NodeType = nodeType;
                baseInfo.Name = name;
                // An empty pinyin box falls back to a code derived from the name.
                baseInfo.ChsCode = this.txtChsCode.Text == string.Empty ? Tool.ToChsCode(name) : this.txtChsCode.Text;
                // The new code is the pair's highest code plus one, padded by CODE_FORMAT to six
                // digits, so a maximum of 41 gives "000042".
                baseInfo.Code = (baseInfoFCD.GetMaxCode(mdsType, nodeType) + 1).ToString(CODE_FORMAT);
                baseInfoFCD.Insert(baseInfo);
                ShowData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected the click does nothing, in both modes.
                if (this.dgvBaseInfo.SelectedRows.Count == 0)
                    return;
                if (IsDictionary)
                {
                    if (isMdc)
                        new DictionaryMdcEdit(this.dgvBaseInfo.ToModelValue(new DictionaryMdcView()) as DictionaryMdcView).ShowDialog();
                    else
                        new DictionaryMdcChsEdit(this.dgvBaseInfo.ToModelValue(new DictionaryMdcChsView()) as DictionaryMdcChsView).ShowDialog();
                    ShowData();
                    return;
                }
                // The entry keeps the Code, MdsType and NodeType read from the row. Only its name
                // and pinyin code change.
                BaseInfo baseInfo = SelectedBaseInfo();
                string name = this.txtName.Text.Trim();
                // An empty name is ignored silently here, while Add shows a warning.
                if (name == string.Empty)
                    return;
                // The duplicate check is skipped when the name is unchanged, so changing only the
                // pinyin code does not collide with the entry's own name.
                if (name != baseInfo.Name && baseInfoFCD.IsExistName(mdsType, nodeType, name))
                {
                    MessageBox.Show(string.Format("［{0}］已经存在！", name), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                baseInfo.Name = name;
                baseInfo.ChsCode = this.txtChsCode.Text;
                baseInfoFCD.Update(baseInfo);
                ShowData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvBaseInfo.SelectedRows.Count == 0)
                    return;
                // The name is read only for the confirmation prompt.
                string name = this.dgvBaseInfo.SelectedRows[0].Cells["Name"].Value.ToString();
                if (MessageBox.Show(string.Format("确定删除［{0}］记录吗？", name), "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                if (IsDictionary)
                {
                    // Dictionary rows are deleted by their No column, while base entries are
                    // deleted as a BaseInfo built from the row.
                    int no = Convert.ToInt32(this.dgvBaseInfo.SelectedRows[0].Cells["No"].Value);
                    if (isMdc) baseInfoFCD.DeleteDictionaryMdc(no); else baseInfoFCD.DeleteDictionaryMdcChs(no);
                }
                else
                {
                    baseInfoFCD.Delete(SelectedBaseInfo());
                }
                ShowData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The grid is anchored on all sides and grows with the window. The fields and buttons are
        /// anchored bottom-left and stay beneath it. Double-clicking a cell opens the editor only
        /// in dictionary mode and only when editing is allowed.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvBaseInfo = new DataGridExtend(new System.ComponentModel.Container());
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblChsCode = new Label();
            this.txtChsCode = new TextBox();
            this.btnAdd = new Button();
            this.btnEdit = new Button();
            this.btnDelete = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBaseInfo)).BeginInit();
            this.SuspendLayout();

            this.dgvBaseInfo.Location = new Point(8, 8);
            this.dgvBaseInfo.Size = new Size(464, 300);
            this.dgvBaseInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvBaseInfo.AllowUserToAddRows = false;
            this.dgvBaseInfo.AllowUserToDeleteRows = false;
            this.dgvBaseInfo.ReadOnly = true;
            this.dgvBaseInfo.MultiSelect = false;
            this.dgvBaseInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvBaseInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvBaseInfo.Name = "dgvBaseInfo";
            this.dgvBaseInfo.SelectionChanged += new EventHandler(this.dgvBaseInfo_SelectionChanged);
            this.dgvBaseInfo.CellDoubleClick += delegate { if (this.btnEdit.Enabled && this.IsDictionary) this.btnEdit_Click(null, null); };

            this.lblName.Text = "名称";
            this.lblName.Location = new Point(8, 323);
            this.lblName.AutoSize = true;
            this.lblName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtName.Location = new Point(50, 319);
            this.txtName.Size = new Size(160, 21);
            this.txtName.Name = "txtName";
            this.txtName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            this.lblChsCode.Text = "拼音码";
            this.lblChsCode.Location = new Point(222, 323);
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtChsCode.Location = new Point(272, 319);
            this.txtChsCode.Size = new Size(120, 21);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.CharacterCasing = CharacterCasing.Upper;
            this.txtChsCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            Button[] buttons = { this.btnAdd, this.btnEdit, this.btnDelete, this.btnClose };
            string[] texts = { "添加(&A)", "修改(&E)", "删除(&D)", "关闭(&C)" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = texts[i];
                buttons[i].Size = new Size(80, 25);
                buttons[i].Location = new Point(48 + i * 100, 352);
                buttons[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            }
            this.btnAdd.Name = "btnAdd";
            this.btnEdit.Name = "btnEdit";
            this.btnDelete.Name = "btnDelete";
            this.btnClose.Name = "btnClose";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.ClientSize = new Size(480, 388);
            this.Controls.AddRange(new Control[] { this.dgvBaseInfo, this.lblName, this.txtName, this.lblChsCode, this.txtChsCode, this.btnAdd, this.btnEdit, this.btnDelete, this.btnClose });
            this.CancelButton = this.btnClose;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "BaseInfoFrm";
            ((System.ComponentModel.ISupportInitialize)(this.dgvBaseInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

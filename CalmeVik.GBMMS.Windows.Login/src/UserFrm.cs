/*
 * Runs the user and role administration window on top of a UserFCD facade. The user tab lists
 * accounts in dgvUser, shows the selected one in the edit fields and saves it through insert or
 * update calls. The role tab builds PermissionCheckBox groups from permission codes and stores the
 * items ticked for each role. Each tab switches between a browse state (SaveState, SaveRoleState)
 * and an edit state (AddState, AddRoleState) that enable opposite sets of buttons. Logged-in user
 * ID 0 acts as administrator; anyone else sees only their own row and loses the role tab, the
 * delete column and the add button.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
namespace CalmeVik.GBMMS.Windows.Login
{
    /// <summary>
    /// 用户及权限管理
    /// </summary>
    public partial class UserFrm : Form
    {
        #region 初始化
        /// <summary>
        /// Single facade instance; every read and write of users, roles and role permissions in
        /// this form goes through it.
        /// </summary>
        private UserFCD userFCD = new UserFCD();
        /// <summary>
        /// Shared by the user and role tabs. It holds the role name last chosen or saved, and is
        /// written back into cboRoleNew to reselect that role after the list is rebuilt.
        /// </summary>
        private string SelectRoleText = null;
        /// <summary>
        /// Empty or null means the next role save inserts a new role. Any other value is the ID of
        /// the role that btnOK_Click updates.
        /// </summary>
        private string SelectRoleCode = null;
        public UserFrm()
        {
            InitializeComponent();
            // Init runs only after InitializeComponent has created the controls it fills and
            // hides.
            Init();
        }
        private void Init()
        {
            // The grid columns must exist before ShowData binds data, because GridColumnOrder
            // looks them up by name.
            InitGrid();
            // Removing a page only hides it. InitPermission still fills tbpMdc and tbpChsMdc, and
            // the save, load and enable routines still walk their controls.
            if (!SysDispositionFCD.Medicine)
                tbcPermission.TabPages.Remove(tbpMdc);
            if (!SysDispositionFCD.MedicineChinese)
                tbcPermission.TabPages.Remove(tbpChsMdc);
            // Under Mono a hidden page's scroll bar drops to 0 while its groups stay scrolled, which
            // cuts its scroll range by as much, so a page is scrolled back to its top as it is left.
            tbcPermission.Deselecting += delegate(object sender, TabControlCancelEventArgs e) { e.TabPage.AutoScrollPosition = System.Drawing.Point.Empty; };
            // Both role lists are loaded before the first user is shown, so cboRole can match the
            // user's role name.
            RefreshRole();
            RefreshRoleUser();
            // The permission boxes are built before SaveRoleState, which disables them.
            InitPermission();
            ShowData();
            SaveState();
            SaveRoleState();
            // ID 0 is the built-in administrator, as DeleteUser's refusal shows. Every other user
            // gets a reduced form.
            if (UserLogin.UserID == 0)
                btnAdd.Visible = true;
            else
            {
                // Non-administrators lose the whole role tab, so the role handlers and the role
                // branches of ProcessCmdKey can't be reached from that tab.
                tbcUser.TabPages.Remove(tbpRole);
                btnAdd.Visible = false;
                dgvUser.Columns["Delete"].Visible = false;
            }
            if (cboRoleNew.SelectedText == "")
                btnDeleteRole.Enabled = false;
        }
        /// <summary>
        /// 初始化权限树控件
        /// </summary>
        private void InitPermission()
        {
            // Each root row gives one PermissionCheckBox whose sub items are fetched by the first
            // two characters of its code. For example, root "0100" loads the sub items of "01".
            DataTable dt = userFCD.GetPermissionRoot();
            foreach (DataRow dr in dt.Rows)
            {
                string code = dr["Code"].ToString();//编码
                string name = dr["Name"].ToString();//中文名称
                // Roots whose code starts with "0" are general functions and go on pnlCommon under
                // their bare code. GerRolePermission later finds them by that code.
                if (code.Substring(0, 1).Equals("0"))
                {
                    PermissionCheckBox pmc0 = new PermissionCheckBox();
                    pmc0.Dock = DockStyle.Top;
                    pmc0.RootText = name;
                    pmc0.SubItem = userFCD.GetPermissionSubItem(code.Substring(0, 2));
                    pmc0.Name = code;
                    pnlCommon.Controls.Add(pmc0);
                }
                #region 药库
                else
                {
                    // Any other root is built twice from the same sub items: once on the
                    // western-medicine page named "X"+code, and once on the Chinese-medicine page
                    // named "Z"+code. The prefix is also stored in front of each saved permission
                    // code.
                    Bind[] subItem = userFCD.GetPermissionSubItem(code.Substring(0, 2));
                    PermissionCheckBox pmc0 = new PermissionCheckBox();
                    pmc0.Dock = DockStyle.Top;
                    pmc0.Name = "X" + code;
                    pmc0.RootText = name;
                    pmc0.SubItem = subItem;
                    tbpMdc.Controls.Add(pmc0);
                    PermissionCheckBox pmc1 = new PermissionCheckBox();
                    pmc1.Dock = DockStyle.Top;
                    pmc1.Name = "Z" + code;
                    pmc1.RootText = name;
                    switch (code)
                    {
                        // For root "1400" the Chinese-medicine copy leaves out sub item "1401". A
                        // stored "Z1401" then finds no item to tick.
                        case "1400":
                            ArrayList al = new ArrayList();
                            for (int i = 0; i < subItem.Length; i++)
                            {
                                if (subItem[i].Code != "1401")
                                    al.Add(subItem[i]);
                            }
                            // ArrayList.ToArray with typeof(Bind) returns a Bind[] typed as Array,
                            // so the cast gives the array that SubItem needs.
                            pmc1.SubItem = al.ToArray(typeof(Bind)) as Bind[];
                            break;
                        default:
                            pmc1.SubItem = subItem;
                            break;
                    }
                    tbpChsMdc.Controls.Add(pmc1);
                }
                #endregion
            }
        }
        /// <summary>
        /// Each bound column's Name equals its DataPropertyName, so GridColumnOrder and the cell
        /// lookups can address columns by field name. Binding fills these columns instead of adding
        /// duplicates for the same fields.
        /// </summary>
        private void InitGrid()
        {
            DataGridViewCheckBoxColumn ckbIsEffective = new DataGridViewCheckBoxColumn();
            ckbIsEffective.HeaderText = "是否有效";
            ckbIsEffective.DataPropertyName = "IsEffective";
            ckbIsEffective.Name = "IsEffective";
            dgvUser.Columns.Add(ckbIsEffective);
            DataGridViewTextBoxColumn id = new DataGridViewTextBoxColumn();
            id.HeaderText = "ID";
            id.DataPropertyName = "ID";
            id.Name = "ID";
            dgvUser.Columns.Add(id);
            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "用户名";
            name.DataPropertyName = "Name";
            name.Name = "Name";
            dgvUser.Columns.Add(name);
            DataGridViewTextBoxColumn roleName = new DataGridViewTextBoxColumn();
            roleName.HeaderText = "角色";
            roleName.DataPropertyName = "RoleName";
            roleName.Name = "RoleName";
            dgvUser.Columns.Add(roleName);
            DataGridViewTextBoxColumn roleID = new DataGridViewTextBoxColumn();
            roleID.HeaderText = "角色ID";
            roleID.DataPropertyName = "RoleID";
            roleID.Name = "RoleID";
            dgvUser.Columns.Add(roleID);

            // This image column has no data field. Clicks on it are recognised by the name
            // "Delete" in dgvUser_CellClick.
            DataGridViewImageColumn deleteBtn = new DataGridViewImageColumn();
            deleteBtn.HeaderText = "删除";
            deleteBtn.Name = "Delete";
            deleteBtn.Image = global::CalmeVik.GBMMS.Windows.Login.Properties.Resources.Delete1;
            deleteBtn.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dgvUser.Columns.Add(deleteBtn);

            dgvUser.RowHeadersWidth = 25;
        }
        /// <summary>
        /// Called after every rebind and again on Load, so order, widths and hidden columns hold
        /// whatever the data source produced. RoleID stays hidden because it is only needed to
        /// build models from the row.
        /// </summary>
        private void GridColumnOrder()
        {
            dgvUser.Columns["IsEffective"].DisplayIndex = 0;
            dgvUser.Columns["ID"].DisplayIndex = 1;
            dgvUser.Columns["Name"].DisplayIndex = 2;
            dgvUser.Columns["RoleName"].DisplayIndex = 3;
            dgvUser.Columns["RoleID"].DisplayIndex = 4;
            dgvUser.Columns["Delete"].DisplayIndex = 5;
            dgvUser.Columns["RoleID"].Visible = false;

            dgvUser.Columns["IsEffective"].Visible = false;
            dgvUser.Columns["IsEffective"].Width = 40;
            dgvUser.Columns["ID"].Width = 40;
            dgvUser.Columns["Name"].Width = 100;
            dgvUser.Columns["RoleName"].Width = 100;
            dgvUser.Columns["Delete"].Width = 40;
        }
        #endregion

        #region 显示
        /// <summary>
        /// 清空数据
        /// </summary>
        private void Clear()
        {
            txtUserName.Text = "";
            txtID.Text = "";
            // txtPassword is never enabled in this form, so this value is the password that
            // ToUserInfo always sends, whether a user is added or edited. The designer label gives
            // the default password as 111111.
            txtPassword.Text = SecurityDES.ConvertSecString("111111");
            cboRole.Text = "";
            chkIsEffective.Checked = false;
        }
        private void ShowData(UserInfoView user)
        {
            // Clear runs first so that fields missing from the view, such as the password, fall
            // back to their defaults.
            Clear();
            txtUserName.Text = user.Name;
            txtID.Text = user.ID.ToString();
            // cboRole is a DropDownList, so setting Text selects the entry whose display name
            // matches the user's role name.
            cboRole.Text = user.RoleName;
            chkIsEffective.Checked = user.IsEffective;
        }
        private void ShowData()
        {
            // The administrator gets every user; anyone else gets only the rows for their own ID.
            if (UserLogin.UserID == 0)
            {
                dgvUser.DataSource = userFCD.GetUserInfo();
                GridColumnOrder();
            }
            else
            {
                dgvUser.DataSource = userFCD.GetUserInfo(UserLogin.UserID);
                GridColumnOrder();
            }
        }
        private UserInfo ToUserInfo()
        {
            UserInfo user = new UserInfo();
            // An empty ID becomes 0. btnAdd_Click sets "-1" for a new user, and btnSave_Click uses
            // that value to choose an insert.
            if (txtID.Text == "")
                user.ID = 0;
            else
                user.ID = Convert.ToInt32(txtID.Text);
            user.Name = txtUserName.Text;
            user.Password = txtPassword.Text;
            // If no role entry is selected, b is null and the next line throws. btnSave_Click
            // catches the exception and shows its message.
            Bind b = cboRole.SelectedItem as Bind;
            user.RoleID = Convert.ToInt32(b.Code);
            // Always true; the hidden chkIsEffective isn't read.
            user.IsEffective = true;
            return user;
        }
        /// <summary>
        /// 新增状态
        /// </summary>
        private void AddState()
        {
            // Locking the grid while editing stops a selection change from replacing the fields
            // being edited.
            btnAdd.Enabled = false;
            btnEdit.Enabled = false;
            btnSave.Enabled = true;
            btnCancel.Enabled = true;
            btnEditPwd.Enabled = false;
            txtUserName.Enabled = true;
            cboRole.Enabled = true;
            chkIsEffective.Enabled = true;
            dgvUser.Enabled = false;
        }
        /// <summary>
        /// 新增角色状态
        /// </summary>
        private void AddRoleState()
        {
            btnAddRole.Enabled = false;
            btnDeleteRole.Enabled = false;
            btnOK.Enabled = true;
            btnCancelRole.Enabled = true;
            btnEditRole.Enabled = false;
            SetPermissionEnable(true);
        }
        /// <summary>
        /// btnAdd is re-enabled only for the administrator. It stays hidden for everyone else after
        /// Init.
        /// </summary>
        private void SaveState()
        {
            if (UserLogin.UserID == 0)
            {
                btnAdd.Enabled = true;
            }
            btnEdit.Enabled = true;
            btnSave.Enabled = false;
            btnCancel.Enabled = false;
            btnEditPwd.Enabled = true;
            txtUserName.Enabled = false;
            cboRole.Enabled = false;
            chkIsEffective.Enabled = false;
            dgvUser.Enabled = true;
        }
        /// <summary>
        /// 保存角色状态
        /// </summary>
        private void SaveRoleState()
        {
            btnAddRole.Enabled = true;
            // Delete is only possible while some role name is shown in cboRoleNew.
            if (cboRoleNew.Text == "")
                btnDeleteRole.Enabled = false;
            else
                btnDeleteRole.Enabled = true;
            btnOK.Enabled = false;
            btnCancelRole.Enabled = false;
            SetPermissionEnable(false);
            btnEditRole.Enabled = true;
            // The list is rebuilt on every return to browse state, which also restores
            // DropDownList after add or edit switched the combo to DropDown. Callers restore the
            // selection afterwards by setting Text.
            RefreshRole();
        }
        /// <summary>
        /// 刷新用户角色下拉框
        /// </summary>
        private void RefreshRoleUser()
        {
            cboRole.Items.Clear();
            cboRole.DisplayMember = "Name";
            cboRole.ValueMember = "Code";
            cboRole.Items.AddRange(userFCD.GetRole());
            // Adds one more Bind, built from an empty string and "-1", after the real roles,
            // giving cboRole an extra entry besides them.
            cboRole.Items.Add(new Bind("", "-1"));
        }
        /// <summary>
        /// 刷新角色下拉框
        /// </summary>
        private void RefreshRole()
        {
            cboRoleNew.Items.Clear();
            cboRoleNew.DisplayMember = "Name";
            cboRoleNew.ValueMember = "Code";
            cboRoleNew.Items.AddRange(userFCD.GetRole());
            cboRoleNew.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// 保存角色权限
        /// </summary>
        private void SaveRolePermission(int roleID, Control.ControlCollection ctrls, string type)
        {
            // The type check compares exact type names, so it skips other children such as the
            // tbcPermission tab control on pnlCommon.
            foreach (Control c in ctrls)
            {
                if (c.GetType().ToString().Equals("CalmeVik.GBMMS.Windows.Login.PermissionCheckBox"))
                {
                    PermissionCheckBox pmc = c as PermissionCheckBox;
                    // Ticked sub items count only when their root box is checked. Ticks under an
                    // unchecked root are not saved.
                    if (pmc.RootCheck)
                    {
                        foreach (Bind item in pmc.SubCheckBox.CheckedItems)
                        {
                            RolePermission rlp = new RolePermission();
                            // The page prefix is prepended. For example, sub item "1402" on the
                            // Chinese-medicine page is stored as "Z1402", on the general panel as
                            // plain "1402".
                            rlp.Code = type + item.Code;
                            rlp.RoleID = roleID;
                            userFCD.InsertRolePermission(rlp);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 保存角色权限
        /// </summary>
        private void SaveRolePermission(int roleID)
        {
            // The role's rows are deleted and then rewritten from the current ticks, so unticked
            // items disappear and no duplicates build up.
            userFCD.DeleteRolePermission(roleID);
            SaveRolePermission(roleID, pnlCommon.Controls, "");
            SaveRolePermission(roleID, tbpMdc.Controls, "X");
            SaveRolePermission(roleID, tbpChsMdc.Controls, "Z");
        }
        /// <summary>
        /// 获取角色权限
        /// </summary>
        private void GerRolePermission(int roleID)
        {
            DataTable dt = userFCD.GetRolePermission(roleID);
            foreach (DataRow dr in dt.Rows)
            {
                string code = dr["Code"].ToString();
                string childValue = null;
                PermissionCheckBox pmc = null;
                // The first character of the stored code picks the container. A saved "X1402"
                // gives root name "X14"+"00" = "X1400" and child "1402". A plain "0103" gives root
                // "0100" and child "0103". Prefixed codes must be at least five characters long
                // for Substring(1, 4).
                switch (code.Substring(0, 1))
                {
                    case "X":
                        string xstr = code.Substring(0, 3) + "00";
                        childValue = code.Substring(1, 4);
                        pmc = tbpMdc.Controls[xstr] as PermissionCheckBox;
                        break;
                    case "Z":
                        string zstr = code.Substring(0, 3) + "00";
                        childValue = code.Substring(1, 4);
                        pmc = tbpChsMdc.Controls[zstr] as PermissionCheckBox;
                        break;
                    default:
                        string str = code.Substring(0, 2) + "00";
                        childValue = code;
                        pmc = pnlCommon.Controls[str] as PermissionCheckBox;
                        break;
                }
                // Codes whose root box isn't found are skipped. When the root is found its root
                // check is set even if no sub item matches.
                if (pmc != null)
                {
                    pmc.RootCheck = true;
                    foreach (object item in pmc.SubCheckBox.Items)
                    {
                        int index = pmc.SubCheckBox.Items.IndexOf(item);
                        Bind bind = item as Bind;
                        if (bind != null)
                        {
                            if (bind.Code.Equals(childValue))
                            {
                                // The matching item is selected and ticked, and the search stops
                                // at the first match, since codes within one box are compared as
                                // unique.
                                pmc.SubCheckBox.SetSelected(index, true);
                                pmc.SubCheckBox.SetItemChecked(index, true);
                                break;
                            }
                        }
                    }
                }
            }
        }
        private void SetPermissionEnable(bool enable)
        {
            SetPermissionEnable(enable, pnlCommon.Controls);
            SetPermissionEnable(enable, tbpMdc.Controls);
            SetPermissionEnable(enable, tbpChsMdc.Controls);
        }
        private void SetPermissionEnable(bool enable, Control.ControlCollection ctrls)
        {
            foreach (Control c in ctrls)
            {
                if (c.GetType().ToString().Equals("CalmeVik.GBMMS.Windows.Login.PermissionCheckBox"))
                {
                    PermissionCheckBox pmc = c as PermissionCheckBox;
                    pmc.Enabled = enable;
                }
            }
        }
        /// <summary>
        /// Sets or clears every root and sub item on all three containers. Callers clear them
        /// before loading another role's permissions, so ticks from the previous role don't remain.
        /// </summary>
        private void CheckRolePermission(bool check)
        {
            CheckRolePermission(check, pnlCommon.Controls);
            CheckRolePermission(check, tbpMdc.Controls);
            CheckRolePermission(check, tbpChsMdc.Controls);
        }
        private void CheckRolePermission(bool check, Control.ControlCollection ctrls)
        {
            foreach (Control c in ctrls)
            {
                if (c.GetType().ToString().Equals("CalmeVik.GBMMS.Windows.Login.PermissionCheckBox"))
                {
                    PermissionCheckBox pmc = c as PermissionCheckBox;
                    CheckRolePermission(check, pmc);
                }
            }
        }
        private void CheckRolePermission(bool check, PermissionCheckBox perCtrl)
        {
            perCtrl.RootCheck = check;
            for (int i = 0; i < perCtrl.SubCheckBox.Items.Count; i++)
            {
                perCtrl.SubCheckBox.SetItemChecked(i, check);
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// Insert, Delete, Home and End act as add, delete, edit and save for whichever tab is
        /// showing. Returning true marks the key as handled; other keys and any exception fall back
        /// to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if ((keyData == Keys.Delete || keyData == Keys.Home || keyData == Keys.End)
                    && (txtUserName.Focused || (cboRoleNew.Focused && cboRoleNew.DropDownStyle == ComboBoxStyle.DropDown)))
                    return base.ProcessCmdKey(ref msg, keyData);
                switch (keyData)
                {
                    case Keys.Insert://添加
                        // Add and delete by keyboard are limited to the administrator, like the
                        // buttons and the delete column.
                        if (UserLogin.UserID == 0)
                        {
                            if (tbcUser.SelectedTab.Name == "tbpRole")
                                btnAddRole_Click(null, null);
                            else
                                btnAdd_Click(null, null);
                        }
                        break;
                    case Keys.Delete://删除
                        if (UserLogin.UserID == 0)
                        {
                            if (tbcUser.SelectedTab.Name == "tbpRole")
                                btnDeleteRole_Click(null, null);
                            else
                                DeleteUser();
                        }
                        break;
                    case Keys.Home://修改
                        if (tbcUser.SelectedTab.Name == "tbpRole")
                            btnEditRole_Click(null, null);
                        else
                            btnEdit_Click(null, null);
                        break;
                    case Keys.End://保存
                        if (tbcUser.SelectedTab.Name == "tbpRole")
                        {
                            // Save by keyboard runs only while the save button is enabled, so End
                            // does nothing in browse state.
                            if (btnOK.Enabled) btnOK_Click(null, null);
                        }
                        else
                        {
                            if (btnSave.Enabled) btnSave_Click(null, null);
                        }
                        break;
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
                return true;
            }
            catch
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        private void DeleteUser()
        {
            // Works on the first selected row. The grid is full-row, single-selection, so this is
            // the row the user picked. The account with ID 0 can never be deleted.
            if (dgvUser.SelectedRows[0].Cells["ID"].Value.ToString() == "0")
            {
                MessageBox.Show("系统默认的超级管理用户，不能删除！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (MessageBox.Show("是否确定删除[" + dgvUser.SelectedRows[0].Cells["Name"].Value.ToString() + "]用户？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    userFCD.DeleteUser(int.Parse(dgvUser.SelectedRows[0].Cells["ID"].Value.ToString()));
                    // The grid is reloaded after the delete, so the list and the edit fields show
                    // the remaining users.
                    ShowData();
                }
            }
        }

        private void dgvUser_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvUser.SelectedRows.Count > 0)
                {
                    // Copies the selected row into a UserInfoView through Tool.ToModelValue and
                    // shows it in the edit fields. Cancel and the tab change also call this with
                    // null arguments, which it doesn't use.
                    ShowData(Tool.ToModelValue(dgvUser, new UserInfoView()) as UserInfoView);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEditPwd_Click(object sender, EventArgs e)
        {
            try
            {
                // Takes the ID of the user shown in the fields. An empty or non-numeric ID throws,
                // and the catch shows the message.
                int userID = int.Parse(txtID.Text);
                EditPasswordFrm edit = new EditPasswordFrm(userID);
                edit.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UserFrm_Load(object sender, EventArgs e)
        {
            GridColumnOrder();
        }

        /// <summary>
        /// Name comparison ignores case. The rows now in dgvUser are checked. A new user ("-1") is
        /// compared with every row. An edited user skips its own row, so user 5 keeping the name
        /// "li" isn't reported as a duplicate. A non-administrator's grid holds only their own row,
        /// so a new name of theirs is looked up among all users in the database.
        /// </summary>
        private bool IsUserNameExist(string userName, string id)
        {
            bool flag = false;
            foreach (DataGridViewRow dr in dgvUser.Rows)
            {
                if (id == "-1")
                {
                    if (dr.Cells["Name"].Value.ToString().ToLower() == userName.ToLower())
                    {
                        return true;
                    }
                }
                else if (id != dr.Cells["ID"].Value.ToString())
                {
                    if (dr.Cells["Name"].Value.ToString().ToLower() == userName.ToLower())
                    {
                        return true;
                    }
                }
                else if (UserLogin.UserID != 0 && dr.Cells["Name"].Value.ToString().ToLower() != userName.ToLower())
                {
                    if (userFCD.IsExistUserName(userName))
                    {
                        return true;
                    }
                }
            }
            // Only reached when no row matched, so it returns false.
            return flag;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                error.Clear();
                UserInfo newUser = ToUserInfo();
                if (newUser.Name == "")
                {
                    error.SetError(txtUserName, "用户名不能为空！");
                    txtUserName.Focus();
                    return;
                }
                // The duplicate check runs after the empty-name check, and both return with the
                // error icon set before anything is written.
                if (IsUserNameExist(newUser.Name, newUser.ID.ToString()))
                {
                    error.SetError(txtUserName, "已经存在该用户名！");
                    txtUserName.Focus();
                    return;
                }
                // An ID of -1 comes from btnAdd_Click: the user gets a new ID from the facade and
                // is inserted. Any other ID is updated in place.
                if (newUser.ID == -1)
                {
                    newUser.ID = userFCD.GetNewUserID();
                    userFCD.InsertUser(newUser);
                }
                else
                {
                    if (newUser.ID == 0)
                    {
                        // The built-in account is always saved with role ID 0, whatever role the
                        // combo gave.
                        newUser.RoleID = 0;
                    }
                    userFCD.UpdateUser(newUser);
                }
                // The form returns to browse state and reloads, so the grid shows the saved values
                // and can be used again.
                SaveState();
                ShowData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Clear();
            AddState();
            // Marks the fields as a new user for btnSave_Click and IsUserNameExist.
            txtID.Text = "-1";
            txtUserName.Focus();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            AddState();
            // For the built-in account the role is blanked and locked. Non-administrators may
            // change their name but not their role.
            if (txtID.Text == "0")
            {
                cboRole.Text = "";
                cboRole.Enabled = false;
            }
            else
            {
                if (UserLogin.UserID != 0)
                {
                    cboRole.Enabled = false;
                }
            }
            txtUserName.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            error.Clear();
            SaveState();
            // Re-showing the selected row throws away the edits left in the fields.
            dgvUser_SelectionChanged(null, null);
        }

        private void dgvUser_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks have row or column index -1 and are ignored.
                if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                {
                    switch (dgvUser.Columns[e.ColumnIndex].Name)
                    {
                        case "Delete":
                            DeleteUser();
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                error.Clear();
                if (cboRoleNew.Text == "")
                {
                    error.SetError(cboRoleNew, "角色名称不能为空！");
                    return;
                }
                // The name is checked for uniqueness when adding (lblRoleName is empty) or when
                // renaming. Saving an unchanged name during an edit skips the lookup, so the role
                // doesn't clash with itself.
                if (string.IsNullOrEmpty(lblRoleName.Text) || lblRoleName.Text != cboRoleNew.Text)
                {
                    if (userFCD.GetRoleByName(cboRoleNew.Text).Rows.Count > 0)
                    {
                        error.SetError(cboRoleNew, "已经存在该角色名称，请重新录入！");
                        return;
                    }
                }
                Role role = new Role();
                int id = 0;
                // An empty or null SelectRoleCode, set by btnAddRole_Click, inserts a role with a
                // new ID. Otherwise the selected role's ID is kept and only its name is updated.
                if (SelectRoleCode == "" || SelectRoleCode == null)
                {
                    id = userFCD.GetNewRoleID();
                    role.ID = id;
                    SelectRoleText = role.Name = cboRoleNew.Text;
                    userFCD.InsertRole(role);
                }
                else
                {
                    id = int.Parse(SelectRoleCode);
                    role.ID = id;
                    SelectRoleText = role.Name = cboRoleNew.Text;
                    userFCD.UpdateRole(role);
                }
                // Permissions are written for the role's ID before SaveRoleState rebuilds the
                // list.
                SaveRolePermission(id);
                SaveRoleState();
                // Reselecting the saved name in the rebuilt list raises
                // cboRoleNew_SelectedIndexChanged, which reloads the stored permissions into the
                // boxes.
                cboRoleNew.Text = SelectRoleText;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAddRole_Click(object sender, EventArgs e)
        {
            // lblRoleName is cleared and SelectRoleCode set to "" so that btnOK_Click checks the
            // name and inserts instead of updating.
            lblRoleName.Text = "";
            cboRoleNew.SelectedItem = null;
            CheckRolePermission(false);
            cboRoleNew.DropDownStyle = ComboBoxStyle.DropDown;
            // AddRoleState runs after the selection reset, so its button states override any set
            // by the selection handler.
            AddRoleState();
            // The list is emptied and the combo made editable, so the user types a new name
            // instead of picking an existing role.
            cboRoleNew.Items.Clear();
            SelectRoleCode = "";
        }

        private void cboRoleNew_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Bind b = cboRoleNew.SelectedItem as Bind;
                if (b != null)
                {
                    SelectRoleCode = b.Code;
                    SelectRoleText = cboRoleNew.Text;
                    // The boxes are cleared before loading, because GerRolePermission only ticks
                    // items and never unticks them.
                    CheckRolePermission(false);
                    int id = int.Parse(b.Code);
                    GerRolePermission(id);
                }
                // Runs even when nothing is selected, so delete stays enabled. btnDeleteRole_Click
                // then does nothing without a selected Bind.
                btnDeleteRole.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancelRole_Click(object sender, EventArgs e)
        {
            error.Clear();
            SaveRoleState();
            // Rebuilding the list drops the selection, so the last chosen name is set back to
            // reselect that role.
            cboRoleNew.Text = SelectRoleText;
        }

        private void btnEditRole_Click(object sender, EventArgs e)
        {
            try
            {
                Bind b = cboRoleNew.SelectedItem as Bind;
                if (b != null)
                {
                    SelectRoleCode = b.Code;
                    // The role's current name goes into the hidden label. btnOK_Click compares
                    // against it to tell a rename from an unchanged name.
                    lblRoleName.Text = b.Name;
                }
                cboRoleNew.DropDownStyle = ComboBoxStyle.DropDown;

                AddRoleState();
                // The list is emptied and the combo made editable so the name can be changed. The
                // original name and code are already saved above.
                cboRoleNew.Items.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDeleteRole_Click(object sender, EventArgs e)
        {
            try
            {
                Bind b = cboRoleNew.SelectedItem as Bind;
                if (b != null)
                {
                    if (MessageBox.Show("删除角色会使分配了该角色的用户失效！\n是否确定删除角色[" + b.Name + "]", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                    {
                        int id = int.Parse(b.Code);
                        // The role and all its permission rows are removed. Users assigned to it
                        // keep the role ID, which the prompt warns makes them ineffective.
                        userFCD.DeleteRole(id);
                        userFCD.DeleteRolePermission(id);
                        SelectRoleCode = null;

                        CheckRolePermission(false);
                        RefreshRole();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboRole_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shares SelectRoleText with the role tab, so the role last shown for a user is the
            // one preselected when the role tab opens.
            SelectRoleText = cboRole.Text;
        }

        private void tbcUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tbcUser.SelectedTab.Name == "tbpRole")
                {
                    // cboRoleNew is a DropDownList in browse state, so setting Text selects the
                    // matching role and loads its permissions.
                    cboRoleNew.Text = SelectRoleText;
                }
                else
                {
                    // Returning to the user tab rebuilds cboRole so roles added or deleted on the
                    // role tab appear. The selected user is then shown again so its role name
                    // matches an entry in the new list.
                    RefreshRoleUser();
                    dgvUser_SelectionChanged(null, null);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion


    }
}

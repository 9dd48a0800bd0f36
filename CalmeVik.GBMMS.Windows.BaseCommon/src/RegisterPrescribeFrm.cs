/*
 * Records prescription details against a 14-character sale number and lists the medicine lines of
 * that sale. There are two ways in: the sale screen opens the form with a number, its sale grid
 * and a member identity, or the user types a number into txtID and presses Enter to load it
 * through the facade. An "X" in the number picks the grid layout with bar code and batch columns;
 * without one, the layout with ChsMdcID and origin columns is used. The layout must be built
 * before rows are copied, because rows are filled by column name. Saving checks name, sex and age,
 * then updates or inserts one record per number, and delete removes it. The "exit after
 * registering" choice is stored in user settings when the form closes.
 */
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Windows.BaseCommon
{
    /// <summary>
    /// 处方登记界面
    /// </summary>
    public partial class RegisterPrescribeFrm : Form
    {
        /// <summary>
        /// One facade instance serves every lookup, save and delete on this form.
        /// </summary>
        RegisterPrescribeFCD registerPrescribeFCD=new RegisterPrescribeFCD();
        /// <summary>
        /// Used only to fill the dispenser and checker lists.
        /// </summary>
        LoginFCD loginFCD = new LoginFCD();
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public RegisterPrescribeFrm()
        {
            InitializeComponent();
            // Highlights the number and the three fields that btnOk_Click requires. This
            // constructor leaves txtID enabled, so the user types a number and presses Enter.
            txtID.BackColor = GBMMSColor.Info;
            txtName.BackColor = GBMMSColor.Info;
            cboSex.BackColor = GBMMSColor.Info;
            nudAge.BackColor = GBMMSColor.Info;
            SetWork();
        }

        /// <summary>
        /// 设置调剂人员和审核人员初始值
        /// </summary>
        private void SetWork()
        {
            // Clearing first means a repeat call does not duplicate the user lists.
            cboTaker.Items.Clear();
            cboChecker.Items.Clear();
            // DisplayMember and ValueMember are set before the items are added, so each entry
            // shows its Name property.
            cboChecker.DisplayMember = "Name";
            cboChecker.ValueMember = "ID";
            cboTaker.DisplayMember = "Name";
            cboTaker.ValueMember = "ID";
            // GetUserInfo is called once for each combo, so each list gets the array returned by
            // its own call.
            cboChecker.Items.AddRange(loginFCD.GetUserInfo());
            cboTaker.Items.AddRange(loginFCD.GetUserInfo());
            // Both boxes start with the logged-in user's name. With an editable combo this text
            // shows even if no list item matches it.
            cboTaker.Text = cboChecker.Text = UserLogin.UserName ;
            // Restores the checkbox from settings; RegisterPrescribeFrm_FormClosed writes it back.
            chkExit.Checked = Windows.BaseCommon.Properties.Settings.Default.RegisteredExit;
        }

        /// <summary>
        /// Fills patient fields from the first member-card row that matches personID. If no row is
        /// found, nothing changes. Name, address and phone overwrite whatever is already shown, but
        /// age is only filled in while it is still 0.
        /// </summary>
        private void MemberShow(string personID)
        {
            MemberCardFCD memberCardFCD = new MemberCardFCD();
            DataTable dtMember = memberCardFCD.GetMemberCardByIdentity(personID);
            if (dtMember.Rows.Count > 0)
            {
                txtName.Text = dtMember.Rows[0]["Name"].ToString();   // 姓名   
                txtAddress.Text = dtMember.Rows[0]["Address"].ToString();    //住址   
                txtTel.Text = dtMember.Rows[0]["Telephone"].ToString();    // 电话  
                // The member table stores "0" for male. Any other value, including an empty one,
                // is shown as female.
                if (dtMember.Rows[0]["Sex"].ToString().Equals("0"))
                {
                    cboSex.Text = "男";    //性别 0:男 1:女 
                }
                else
                {
                    cboSex.Text = "女";
                }
                // personID is copied into the ID-card box only when it does not contain "SFZ".
                if (personID.IndexOf("SFZ") < 0)
                    txtPersonID.Text = personID; // 身份证                
                //得到年龄
                DateTime birthday = DateTime.Now;    //出生日期 
                // A missing or unparsable birthday falls back to now, which makes the year
                // difference 0.
                try
                {
                    birthday = DateTime.Parse(dtMember.Rows[0]["Birthday"].ToString());
                }
                catch
                {
                    birthday = DateTime.Now;
                }
                // Age is the difference in calendar years only, ignoring month and day. Someone
                // born in the last month of one year counts as 1 as soon as the next year begins.
                int dateYear = DateTime.Now.Year - birthday.Year;
                // Differences of 150 or more are dropped. The age box allows 0 to 180.
                if (dateYear < 150)
                {
                    // Age only replaces 0, so an age loaded from a saved record or typed by hand
                    // is kept.
                    if (nudAge.Value == 0)                                    //处方年龄
                        nudAge.Value = Convert.ToDecimal(dateYear);
                }
            }
        }


        /// <summary>
        /// Opened from the sale screen. id is the sale number, idChs is a second sale number that
        /// gets a copy of the record on save, dgvSell holds the sold lines, and personID is the
        /// member identity, or "" when there is none. The steps run in this order: build the grid
        /// layout, copy the sold lines, fill the staff lists, load any saved record, then apply
        /// member data on top.
        /// </summary>
        public RegisterPrescribeFrm(string id,string idChs, DataGridView dgvSell,string personID)
        {
            InitializeComponent();
            // The number is fixed here, so the Shown handler puts focus on the name box instead.
            txtID.Enabled = false;
            txtID.Text = id;
            txtIDChs.Text = idChs;
            // An "X" anywhere in the number selects the bar-code/batch layout.
            if (id.IndexOf("X") > -1)
            {
                InitGrid();
                ShowData(dgvSell);
            }
            else
            {
                InitChsGrid();
                ShowChsData(dgvSell);
            }
            SetWork();
            // A saved record for this number replaces the default staff names and empty fields.
            // MemberShow then overwrites name, address and phone with card data.
            if(registerPrescribeFCD.IsExistRegisterPrescribe(id))
            {
                ShowData(registerPrescribeFCD.GetRegisterPrescribe(id));
            }
            if (personID != "")
            {
                MemberShow(personID);
            }
        }



        /// <summary>
        /// Copies the sold lines cell by cell. The source grid must have columns with these exact
        /// names, or the indexer throws.
        /// </summary>
        private void ShowData(DataGridView dgvSell)
        {
            // Setting RowCount on this unbound grid creates the empty rows that the loop then
            // fills.
            dgvMdc.RowCount = dgvSell.RowCount;
            for (int i = 0; i < dgvSell.RowCount; i++)
            {
                dgvMdc.Rows[i].Cells["BarCode"].Value = dgvSell.Rows[i].Cells["BarCode"].Value;
                dgvMdc.Rows[i].Cells["Name"].Value = dgvSell.Rows[i].Cells["Name"].Value;
                dgvMdc.Rows[i].Cells["ProductionFactory"].Value = dgvSell.Rows[i].Cells["ProductionFactory"].Value;
                dgvMdc.Rows[i].Cells["Standards"].Value = dgvSell.Rows[i].Cells["Standards"].Value;
                dgvMdc.Rows[i].Cells["Unit"].Value = dgvSell.Rows[i].Cells["Unit"].Value;
                dgvMdc.Rows[i].Cells["BatchNumber"].Value = dgvSell.Rows[i].Cells["BatchNumber"].Value;
                dgvMdc.Rows[i].Cells["SellCount"].Value = dgvSell.Rows[i].Cells["SellCount"].Value;
            }
        }

        /// <summary>
        /// Loads stored sale lines. Each value passes through ToString, so a null database value
        /// becomes "". The table's Count column feeds SellCount.
        /// </summary>
        private void ShowData(DataTable dgvSell)
        {
            dgvMdc.RowCount = dgvSell.Rows.Count;
            for (int i = 0; i < dgvSell.Rows.Count; i++)
            {
                // Writes the row's ConsumptionID back into txtID. The last row wins, so the box
                // shows the loaded number even after Clear emptied it.
                txtID.Text = dgvSell.Rows[i]["ConsumptionID"].ToString();
                dgvMdc.Rows[i].Cells["BarCode"].Value = dgvSell.Rows[i]["BarCode"].ToString();
                dgvMdc.Rows[i].Cells["Name"].Value = dgvSell.Rows[i]["Name"].ToString();
                dgvMdc.Rows[i].Cells["ProductionFactory"].Value = dgvSell.Rows[i]["ProductionFactory"].ToString();
                dgvMdc.Rows[i].Cells["Standards"].Value = dgvSell.Rows[i]["Standards"].ToString();
                dgvMdc.Rows[i].Cells["Unit"].Value = dgvSell.Rows[i]["Unit"].ToString();
                dgvMdc.Rows[i].Cells["BatchNumber"].Value = dgvSell.Rows[i]["BatchNumber"].ToString();
                dgvMdc.Rows[i].Cells["SellCount"].Value = dgvSell.Rows[i]["Count"].ToString();
            }

        }

        /// <summary>
        /// Same as the DataTable version above, for the layout without bar code or batch number.
        /// </summary>
        private void ShowChsData(DataTable dgvSell)
        {
            dgvMdc.RowCount = dgvSell.Rows.Count;
            for (int i = 0; i < dgvSell.Rows.Count; i++)
            {
                txtID.Text = dgvSell.Rows[i]["ConsumptionID"].ToString();
                dgvMdc.Rows[i].Cells["ChsMdcID"].Value = dgvSell.Rows[i]["ChsMdcID"].ToString();
                dgvMdc.Rows[i].Cells["Name"].Value = dgvSell.Rows[i]["Name"].ToString();
                dgvMdc.Rows[i].Cells["ProductionArea"].Value = dgvSell.Rows[i]["ProductionArea"].ToString();
                dgvMdc.Rows[i].Cells["Standards"].Value = dgvSell.Rows[i]["Standards"].ToString();
                dgvMdc.Rows[i].Cells["Unit"].Value = dgvSell.Rows[i]["Unit"].ToString();
                dgvMdc.Rows[i].Cells["SellCount"].Value = dgvSell.Rows[i]["Count"].ToString();
            }

        }

        /// <summary>
        /// Copies the sold lines into the ChsMdcID layout. The source grid must use the same column
        /// names.
        /// </summary>
        private void ShowChsData(DataGridView dgvSell)
        {
            dgvMdc.RowCount = dgvSell.RowCount;
            for (int i = 0; i < dgvSell.RowCount; i++)
            {
                dgvMdc.Rows[i].Cells["ChsMdcID"].Value = dgvSell.Rows[i].Cells["ChsMdcID"].Value;
                dgvMdc.Rows[i].Cells["Name"].Value = dgvSell.Rows[i].Cells["Name"].Value;
                dgvMdc.Rows[i].Cells["ProductionArea"].Value = dgvSell.Rows[i].Cells["ProductionArea"].Value;
                dgvMdc.Rows[i].Cells["Standards"].Value = dgvSell.Rows[i].Cells["Standards"].Value;
                dgvMdc.Rows[i].Cells["Unit"].Value = dgvSell.Rows[i].Cells["Unit"].Value;
                dgvMdc.Rows[i].Cells["SellCount"].Value = dgvSell.Rows[i].Cells["SellCount"].Value;
            }
        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        public void InitGrid()
        {
            // Clearing first lets the grid switch layouts between lookups. Each column's Name is
            // the key used by ShowData and ColumnSort, and rows are filled by hand rather than
            // through DataPropertyName binding.
            dgvMdc.Columns.Clear();

            DataGridViewTextBoxColumn barCode = new DataGridViewTextBoxColumn();
            barCode.HeaderText = "条形码";
            barCode.DataPropertyName = "BarCode";
            barCode.Name = "BarCode";
            // Sorting is turned off so the rows stay in the same order as the sale.
            barCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(barCode);

            DataGridViewTextBoxColumn nameGrid = new DataGridViewTextBoxColumn();
            nameGrid.HeaderText = "药品名称";
            nameGrid.DataPropertyName = "Name";
            nameGrid.Name = "Name";
            nameGrid.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(nameGrid);

            DataGridViewTextBoxColumn factory = new DataGridViewTextBoxColumn();
            factory.HeaderText = "生产厂商";
            factory.DataPropertyName = "ProductionFactory";
            factory.Name = "ProductionFactory";
            factory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(factory);

            DataGridViewTextBoxColumn standards = new DataGridViewTextBoxColumn();
            standards.HeaderText = "规格";
            standards.DataPropertyName = "Standards";
            standards.Name = "Standards";
            standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(standards);

            DataGridViewTextBoxColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.DataPropertyName = "Unit";
            unit.Name = "Unit";
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(unit);

            DataGridViewTextBoxColumn batch = new DataGridViewTextBoxColumn();
            batch.HeaderText = "批号";
            batch.DataPropertyName = "BatchNumber";
            batch.Name = "BatchNumber";
            batch.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(batch);

            DataGridViewTextBoxColumn count = new DataGridViewTextBoxColumn();
            count.HeaderText = "数量";
            count.DataPropertyName = "SellCount";
            count.Name = "SellCount";
            count.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(count);
            // Display order and widths are applied only after every column exists, because
            // ColumnSort looks them up by name.
            ColumnSort();
        }

        /// <summary>
        /// Fixes the column order and pixel widths. The names here must match those created in
        /// InitGrid.
        /// </summary>
        private void ColumnSort()
        {
            dgvMdc.Columns["BarCode"].DisplayIndex = 0;
            dgvMdc.Columns["Name"].DisplayIndex = 1;
            dgvMdc.Columns["ProductionFactory"].DisplayIndex = 2;
            dgvMdc.Columns["Standards"].DisplayIndex = 3;
            dgvMdc.Columns["Unit"].DisplayIndex = 4;
            dgvMdc.Columns["BatchNumber"].DisplayIndex = 5;
            dgvMdc.Columns["SellCount"].DisplayIndex = 6;

            dgvMdc.Columns["BarCode"].Width = 90;
            dgvMdc.Columns["Name"].Width = 100;
            dgvMdc.Columns["ProductionFactory"].Width = 120;
            dgvMdc.Columns["Standards"].Width = 60;
            dgvMdc.Columns["Unit"].Width = 50;
            dgvMdc.Columns["BatchNumber"].Width = 80;
            dgvMdc.Columns["SellCount"].Width = 40;
            dgvMdc.RowHeadersWidth = 25;
        }
        /// <summary>
        /// Builds the layout for lines that have a ChsMdcID and a production area but no bar code
        /// or batch number. The variable names are reused from InitGrid.
        /// </summary>
        public void InitChsGrid()
        {
            dgvMdc.Columns.Clear();

            DataGridViewTextBoxColumn barCode = new DataGridViewTextBoxColumn();
            barCode.HeaderText = "中药ID";
            barCode.DataPropertyName = "ChsMdcID";
            barCode.Name = "ChsMdcID";
            barCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(barCode);

            DataGridViewTextBoxColumn nameGrid = new DataGridViewTextBoxColumn();
            nameGrid.HeaderText = "中药名称";
            nameGrid.DataPropertyName = "Name";
            nameGrid.Name = "Name";
            nameGrid.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(nameGrid);

            DataGridViewTextBoxColumn factory = new DataGridViewTextBoxColumn();
            factory.HeaderText = "产地";
            factory.DataPropertyName = "ProductionArea";
            factory.Name = "ProductionArea";
            factory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(factory);

            DataGridViewTextBoxColumn standards = new DataGridViewTextBoxColumn();
            standards.HeaderText = "规格";
            standards.DataPropertyName = "Standards";
            standards.Name = "Standards";
            standards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(standards);

            DataGridViewTextBoxColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.DataPropertyName = "Unit";
            unit.Name = "Unit";
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(unit);

            DataGridViewTextBoxColumn count = new DataGridViewTextBoxColumn();
            count.HeaderText = "数量";
            count.DataPropertyName = "SellCount";
            count.Name = "SellCount";
            count.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(count);
            // Applied after all six columns are added, because ColumnChsSort indexes them by name.
            ColumnChsSort();
        }

        /// <summary>
        /// Order and widths for the InitChsGrid columns. The names must match those created there.
        /// </summary>
        private void ColumnChsSort()
        {
            dgvMdc.Columns["ChsMdcID"].DisplayIndex = 0;
            dgvMdc.Columns["Name"].DisplayIndex = 1;
            dgvMdc.Columns["ProductionArea"].DisplayIndex = 2;
            dgvMdc.Columns["Standards"].DisplayIndex = 3;
            dgvMdc.Columns["Unit"].DisplayIndex = 4;
            dgvMdc.Columns["SellCount"].DisplayIndex = 5;
            dgvMdc.RowHeadersWidth = 25;

            dgvMdc.Columns["ChsMdcID"].Width = 60;
            dgvMdc.Columns["Name"].Width = 100;
            dgvMdc.Columns["ProductionArea"].Width = 100;
            dgvMdc.Columns["Standards"].Width = 80;
            dgvMdc.Columns["Unit"].Width = 40;
            dgvMdc.Columns["SellCount"].Width = 40;
        }

        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer turns off CausesValidation on this button, so the form closes even
            // while txtID_Validating would keep focus in the number box.
            this.Close();
        }
        /// <summary>
        /// 处方登记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a 14-character number is saved. Any other length shows a message and stores
                // nothing.
                if (txtID.Text.Length == 14)
                {
                    // Only the first missing field gets an error icon, because each check returns
                    // at once.
                    error.Clear();
                    if (txtName.Text.Trim().Length == 0)
                    {
                        error.SetError(txtName, "姓名不能为空！");
                        return;
                    }
                    if (cboSex.Text.Trim().Length == 0)
                    {
                        error.SetError(cboSex, "性别不能为空！");
                        return;
                    }
                    if (nudAge.Value == 0)
                    {
                        error.SetError(nudAge, "年龄不能为0！");
                        return;
                    }
                    // The record is keyed by ConsumptionID: an existing one is updated, otherwise
                    // a new one is inserted.
                    if(registerPrescribeFCD.IsExistRegisterPrescribe(txtID.Text))
                    {
                        registerPrescribeFCD.Update(ToUIRegisterPrescribe());
                    }
                    else
                    {
                        registerPrescribeFCD.Insert(ToUIRegisterPrescribe());
                    }
                    // A second number longer than 5 characters gets its own copy of the same
                    // details. A fresh entity is built from the controls and its ConsumptionID is
                    // then changed.
                    if (txtIDChs.Text.Length > 5)
                    {
                        RegisterPrescribe registerPrescribe = ToUIRegisterPrescribe();
                        registerPrescribe.ConsumptionID=txtIDChs.Text;
                        if (registerPrescribeFCD.IsExistRegisterPrescribe(registerPrescribe.ConsumptionID))
                        {
                            registerPrescribeFCD.Update(registerPrescribe);
                        }
                        else
                        {
                            registerPrescribeFCD.Insert(registerPrescribe);
                        }
                    }
                    // After saving, the form is emptied and the number box is re-enabled so the
                    // next number can be typed.
                    Clear();
                    txtID.Enabled = true; 
                    // Setting DialogResult closes a modal form. When the box is unchecked, the
                    // form stays open for the next number.
                    if (chkExit.Checked)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    MessageBox.Show("消费单号位数不正确，请重新录入！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Any facade exception is shown as its message, and the form keeps its entries.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 清除界面上录入值
        /// </summary>
        private void Clear()
        {
            // Resets every field, the grid and the date.
            txtID.Text = "";
            txtIDChs.Text = "";
            txtAddress.Text = "";
            txtDoctor.Text = "";
            txtIllness.Text = "";
            txtMemo.Text = "";
            txtName.Text = "";
            txtRegAdress.Text = "";
            txtTel.Text = "";
            txtType.Text = "";
            cboChecker.Text = "";
            // Sex falls back to the first entry in the list.
            cboSex.Text = "女";
            txtPersonID.Text = ""; 
            cboTaker.Text = "";
            // Age 0 means "not entered": btnOk_Click rejects it, and MemberShow only fills in this
            // value.
            nudAge.Value = 0;
            dtpRegDate.Value = DateTime.Now.Date;
            Tool.ClearDataGrid(dgvMdc);
        }

        /// <summary>
        /// 显示查看处方登记记录
        /// </summary>
        /// <param name="registerPrescribe"></param>
        private void ShowData(RegisterPrescribe registerPrescribe)
        {
            // A null record leaves the fields as they are.
            if (registerPrescribe == null)
                return;
            txtID.Text = registerPrescribe.ConsumptionID;
            txtAddress.Text = registerPrescribe.Address;
            txtDoctor.Text = registerPrescribe.Doctor;
            txtIllness.Text = registerPrescribe.Illness;
            txtMemo.Text = registerPrescribe.Memo;
            txtName.Text = registerPrescribe.Name;
            txtRegAdress.Text = registerPrescribe.RegAddress;
            txtTel.Text = registerPrescribe.Telephone;
            txtType.Text = registerPrescribe.RegPartType;
            cboChecker.Text = registerPrescribe.Checker;
            txtPersonID.Text = registerPrescribe.PersonID;
            // Stored Sex true means female, the same encoding that ToUIRegisterPrescribe writes.
            // This differs from the member table's "0"/other values.
            if(registerPrescribe.Sex)
            {
                cboSex.Text = "女";
            }
            else
            {
                cboSex.Text = "男";
            }
            cboTaker.Text = registerPrescribe.Taker;
            // The stored age must lie within the box's 0 to 180 range, or the Value setter throws.
            nudAge.Value=Convert.ToDecimal(registerPrescribe.Age);
            dtpRegDate.Value =registerPrescribe.RegDate;
        }

        /// <summary>
        /// 转换成UI界面需要的数据
        /// </summary>
        /// <returns>处方登记实体</returns>
        private RegisterPrescribe ToUIRegisterPrescribe()
        {
            // Builds a new entity from the controls on every call, so callers can change one copy
            // without affecting another.
            RegisterPrescribe registerPrescribe=new RegisterPrescribe();
            registerPrescribe.ConsumptionID=txtID.Text;
            registerPrescribe.Address = txtAddress.Text;
            registerPrescribe.Doctor = txtDoctor.Text;
            registerPrescribe.Illness = txtIllness.Text;
            registerPrescribe.Memo = txtMemo.Text;
            registerPrescribe.Name = txtName.Text;
            registerPrescribe.RegAddress =txtRegAdress.Text;
            registerPrescribe.Telephone = txtTel.Text;
            registerPrescribe.RegPartType =txtType.Text;
            registerPrescribe.Checker = cboChecker.Text;
            registerPrescribe.PersonID = txtPersonID.Text;
            // Only the exact text "女" stores true; anything else stores false.
            if(cboSex.Text=="女")
            {
                registerPrescribe.Sex =true;
            }
            else
            {
                registerPrescribe.Sex = false;
            }
            registerPrescribe.Taker = cboTaker.Text;
            registerPrescribe.Age =Convert.ToInt32(nudAge.Value);
            registerPrescribe.RegDate = dtpRegDate.Value;

            return registerPrescribe;
        }

        /// <summary>
        /// Focus goes to the number box when the user must type a number, and to the name box when
        /// the sale screen has already supplied it.
        /// </summary>
        private void RegisterPrescribeFrm_Shown(object sender, EventArgs e)
        {
            if (txtID.Enabled)
            {
                txtID.Focus();
            }
            else
            {
                txtName.Focus();
            }
        }

        /// <summary>
        /// 删除处方登记纪录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a 14-character number can be deleted. Any other length does nothing and
                // shows no message.
                if (txtID.Text.Length == 14)
                {
                    if (MessageBox.Show(string.Format("是否确定删除消费单号为[{0}]处方登记？", txtID.Text), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Deletes by the number in txtID only, after the user confirms.
                        registerPrescribeFCD.Delete(txtID.Text);
                        Clear();
                        txtID.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtID_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter triggers a lookup; other keys are handled by the text box as usual.
                if (e.KeyCode == Keys.Return)
                {
                    error.Clear();
                    // The number is read before Clear, because Clear empties txtID.
                    string id = txtID.Text.Trim();
                    Clear();
                    // If neither this lookup nor the line query finds anything, txtID stays empty
                    // after Clear.
                    ShowData(registerPrescribeFCD.GetRegisterPrescribe(id));
                    // As in the constructor, an "X" picks both the grid layout and which sale-line
                    // query is run.
                    if (id.IndexOf("X") > -1)
                    {
                        InitGrid();
                        ShowData(registerPrescribeFCD.GetRetailBatch(id));
                    }
                    else
                    {
                        InitChsGrid();
                        ShowChsData(registerPrescribeFCD.GetRetailChsBatch(id));
                    }
                    txtName.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RegisterPrescribeFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the checkbox for the next opening; SetWork reads it back.
            Windows.BaseCommon.Properties.Settings.Default.RegisteredExit = chkExit.Checked;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Runs when focus leaves txtID. Setting Cancel keeps focus in the box until the number is
        /// exactly 14 characters long.
        /// </summary>
        private void txtID_Validating(object sender, CancelEventArgs e)
        {
            error.Clear();
            string id = txtID.Text.Trim();
            if (id.Length != 14)
            {
                error.SetError(txtID, "消费单号位数不正确！");
                e.Cancel = true;
            }
            else
            {
                // An "X", if present, must be at the start: "X" at index 0 or no match passes,
                // any other position fails.
                if (id.IndexOf("X") > 0)
                {
                    error.SetError(txtID, "消费单号录入错误！");
                    e.Cancel = true;
                }
            }
        }
    }
}

/*
 * Drives the membership card screen: it builds the three grids' columns in code, loads members
 * through MemberCardFCD and turns the signed-in role into button and menu states. The constructor
 * forces a login when no user is set. Init then builds the columns and runs the first search, and
 * only after that does CheckRolePermission show or hide the Edit and Delete columns, which must
 * already exist. Almost every action opens a modal dialog and then calls btnFind_Click, so the
 * grid, member count and cash total are requeried instead of patched. The one exception is an edit
 * confirmed with OK, which writes the returned card into the selected row. The history tabs reload
 * whenever they are entered, keyed on the member selected in the card grid, and export and report
 * progress is relayed through the Completed event.
 */
#region Program Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.CSharp.Ctrl;

using DgExtend = CalmeVik.CSharp.Ctrl.DataGridExtend;

using CalmeVik.GBMMS.Windows.Login;
using CalmeVik.GBMMS.Windows.Report;

#endregion

namespace CalmeVik.GBMMS.Windows.Member
{
    /// <summary>
    /// 会员管理窗口类
    /// </summary>
    public partial class MemberCardFrm : Form
    {
        #region Private Members

        /// <summary>
        /// 导出EXCEL委托
        /// </summary>
        /// <param name="present">百分比</param>
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// 导出EXCEL委托
        /// </summary>
        public event CompleteHandler Completed;

        private MemberCard memberCard = new MemberCard();
        /// <summary>
        /// The single facade used for every member query, the delete cascade, the state summary and
        /// point clearing.
        /// </summary>
        private MemberCardFCD memberCardFCD = new MemberCardFCD();
        /// <summary>
        /// Used only to read the signed-in role's permission rows in GetRolePermission.
        /// </summary>
        private UserFCD userFCD = new UserFCD();
        /// <summary>
        /// Flags read by every enable and visibility decision. It starts as a default-constructed
        /// object; GetRolePermission either replaces it for role 0 or only ever sets flags on it to
        /// true.
        /// </summary>
        private MemberPermission memberPermission = new MemberPermission();

        private string fillCaption = "充值";//"充值"可设置为“吸收储蓄”等
        #endregion

        #region Construction Methods
        /// <summary>
        /// 构造方法
        /// </summary>
        public MemberCardFrm()
        {
            // The designer controls must exist before the login check and Init run, because Init
            // adds columns to the designer grids and CheckRolePermission sets designer buttons and
            // menu items.
            InitializeComponent();
            // UserID -1 means nobody is signed in, so a modal login dialog is shown first, and the
            // application is asked to exit if that dialog does not return OK.
            if (UserLogin.UserID == -1)
            {
                LoginFrm loginFrm = new LoginFrm();
                if (loginFrm.ShowDialog() != DialogResult.OK)
                {
                    Application.Exit();
                    if (!Application.MessageLoop) Environment.Exit(0);
                    return;
                }
            }
            // Init must run before CheckRolePermission: the Edit and Delete columns that
            // CheckRolePermission shows or hides are only created inside InitMemberCard.
            Init();

            //检测权限
            CheckRolePermission();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// 弹出导出记录百分比窗口
        /// </summary>
        /// <param name="peresent"></param>
        private void Completing(int peresent)
        {
            // Relays a percentage from a grid export or a report to whoever subscribed to
            // Completed. With no subscriber the value is simply dropped.
            if (this.Completed != null) this.Completed(peresent);
        }

        /// <summary>
        /// 获取用户权限
        /// </summary>
        private void GetRolePermission()
        {
            // Role 0 takes a separate path. Its permission object comes from the
            // MemberPermission(true) constructor instead of role rows, and this is the only branch
            // that leaves btnClearFunction visible.
            if (UserLogin.RoleID == 0)
            {
                memberPermission = new MemberPermission(true);
            }
            else
            {
                // Point clearing is hidden for every role other than 0, so no permission row can
                // bring the button back.
                btnClearFunction.Visible = false;
                // Each returned row carries a Code that is compared, as text, with the member
                // permission constants below.
                DataTable dataTbl = this.userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "02");
                //检测权限
                foreach (DataRow dr in dataTbl.Rows)
                {
                    // The checks are independent and only ever set a flag to true. Unmatched codes
                    // are ignored, a duplicate code changes nothing, and a flag with no matching
                    // row keeps its default value.
                    string roleCode = dr["Code"].ToString();
                    if (PermissionConst.Member_Delete.ToString().Equals(roleCode)) { memberPermission.Delete = true; }
                    if (PermissionConst.Member_Edit.ToString().Equals(roleCode)) { memberPermission.Edit = true; }
                    if (PermissionConst.Member_Effective.ToString().Equals(roleCode)) { memberPermission.Effective = true; }
                    if (PermissionConst.Member_Fill.ToString().Equals(roleCode)) { memberPermission.Fill = true; }
                    if (PermissionConst.Member_Login.ToString().Equals(roleCode)) { memberPermission.Login = true; }
                    if (PermissionConst.Member_Logout.ToString().Equals(roleCode)) { memberPermission.Logout = true; }
                    if (PermissionConst.Member_Lost.ToString().Equals(roleCode)) { memberPermission.Lost = true; }
                    if (PermissionConst.Member_ReturnMoney.ToString().Equals(roleCode)) { memberPermission.ReturnMoney = true; }
                    if (PermissionConst.Member_View.ToString().Equals(roleCode)) { memberPermission.View = true; }
                    if (PermissionConst.Member_ToExcel.ToString().Equals(roleCode)) { memberPermission.ToExcel = true; }
                }
            }
        }

        /// <summary>
        /// Recomputes the member context menu just before it opens, from the selected card's
        /// CardState text combined with the role flags. For example, a lost card ("挂失") keeps
        /// register, enable and cancel subject to the role, but disables top-up, report lost and
        /// rebate. A state text outside the three cases leaves the items as they were last set.
        /// </summary>
        private void CheckMnuPermission()
        {
            if (this.dgveMemberCard.SelectedRows.Count > 0)
            {
                DataGridViewRow dgvRow = this.dgveMemberCard.SelectedRows[0];
                // The grid is single-select with full-row selection, so the first selected row is
                // the only one.
                string state = dgvRow.Cells["CardState"].Value.ToString();
                switch (state)
                {
                    // Normal card: every action except enable is offered, each still subject to
                    // the role flag.
                    case "正常":
                        this.mnuItemLogin.Enabled = memberPermission.Login;
                        this.mnuItemFill.Enabled = memberPermission.Fill;
                        this.mnuItemLost.Enabled = memberPermission.Lost;
                        this.mnuItemEffective.Enabled = false;
                        this.mnuItemLogout.Enabled = memberPermission.Logout;
                        this.mnuReturnMoney.Enabled = memberPermission.ReturnMoney;
                        break;
                    // Lost card: it can be re-enabled or cancelled, but it cannot be topped up,
                    // reported lost again or paid a rebate.
                    case "挂失":
                        this.mnuItemLogin.Enabled = memberPermission.Login;
                        this.mnuItemFill.Enabled = false;
                        this.mnuItemLost.Enabled = false;
                        this.mnuItemEffective.Enabled = memberPermission.Effective;
                        this.mnuItemLogout.Enabled = memberPermission.Logout;
                        this.mnuReturnMoney.Enabled = false;
                        break;
                    // Cancelled card: only registering a new card and re-enabling remain possible.
                    case "注销":
                        this.mnuItemLogin.Enabled = memberPermission.Login;
                        this.mnuItemFill.Enabled = false;
                        this.mnuItemLost.Enabled = false;
                        this.mnuItemEffective.Enabled = memberPermission.Effective;
                        this.mnuItemLogout.Enabled = false;
                        this.mnuReturnMoney.Enabled = false;
                        break;
                    default: break;
                }
                this.mnuItemEdit.Enabled = memberPermission.Edit;
                this.mnuItemDelete.Enabled = memberPermission.Delete;
            }
            else
            {
                // With no selection only registering stays available. Edit and delete are turned
                // off here, while with a selection they follow the role flags.
                this.mnuItemLogin.Enabled = memberPermission.Login;
                this.mnuItemFill.Enabled = false;
                this.mnuItemLost.Enabled = false;
                this.mnuItemEffective.Enabled = false;
                this.mnuItemLogout.Enabled = false;
                this.mnuReturnMoney.Enabled = false;

                this.mnuItemEdit.Enabled = false;
                this.mnuItemDelete.Enabled = false;
            }

            // Excel export depends only on the role, not on the selection or the card state.
            this.mnuExcel.Enabled = this.memberPermission.ToExcel;
        }

        /// <summary>
        /// 检查角色权限
        /// </summary>
        private void CheckRolePermission()
        {
            // The flags must be filled before the chained assignments below read them.
            GetRolePermission();

            // Each chained assignment gives the toolbar button and its menu item the same role
            // flag. CheckMnuPermission later narrows the menu items further by card state each
            // time the menu opens.
            this.mnuItemLogin.Enabled = this.btnLogin.Enabled = this.memberPermission.Login;
            this.mnuItemFill.Enabled = this.btnFill.Enabled = this.memberPermission.Fill;
            this.mnuItemLost.Enabled = this.btnLost.Enabled = this.memberPermission.Lost;
            this.mnuItemEffective.Enabled = this.btnEffective.Enabled = this.memberPermission.Effective;
            this.mnuItemLogout.Enabled = this.btnLogout.Enabled = this.memberPermission.Logout;
            this.mnuReturnMoney.Enabled = this.btnReturnMoney.Enabled = this.memberPermission.ReturnMoney;

            // For edit and delete the flag also sets the visibility of the image column in the
            // grid, so without the permission those cells cannot be clicked at all.
            this.mnuItemEdit.Enabled = this.dgveMemberCard.Columns["Edit"].Visible = this.memberPermission.Edit;
            this.mnuItemDelete.Enabled = this.dgveMemberCard.Columns["Delete"].Visible = this.memberPermission.Delete;
        }


        /// <summary>
        /// 会员充值表表头初始化
        /// </summary>
        private void InitMemberFillCash()
        {
            // The columns are cleared first so that rebuilding does not duplicate them.
            dgvMemberFillCash.Columns.Clear();

            // Name is what the code looks cells up by; for example, the export file name reads
            // IdentityCard. DataPropertyName binds the column to the field of the same name in the
            // table the facade returns.
            NumTextColumn ntcID = new NumTextColumn();
            ntcID.HeaderText = "会员号";
            ntcID.DataPropertyName = "CardID";
            ntcID.Name = "CardID";
            this.dgvMemberFillCash.Columns.Add(ntcID);

            NumTextColumn ntcIdentityCard = new NumTextColumn();
            ntcIdentityCard.HeaderText = "身份证号";
            ntcIdentityCard.DataPropertyName = "IdentityCard";
            ntcIdentityCard.Name = "IdentityCard";
            this.dgvMemberFillCash.Columns.Add(ntcIdentityCard);

            // Money uses the numeric edit column with a decimal length of 2, and the header takes
            // the fillCaption prefix.
            NumEditDataGridViewColumn ntcCash = new NumEditDataGridViewColumn();
            ntcCash.HeaderText = this.fillCaption + "额";
            ntcCash.DataPropertyName = "Cash";
            ntcCash.Name = "Cash";
            ntcCash.DecimalLength = 2;
            this.dgvMemberFillCash.Columns.Add(ntcCash);

            NumEditDataGridViewColumn ntcSurplus = new NumEditDataGridViewColumn();
            ntcSurplus.HeaderText = "余额";
            ntcSurplus.DataPropertyName = "Surplus";
            ntcSurplus.Name = "Surplus";
            ntcSurplus.DecimalLength = 2;
            this.dgvMemberFillCash.Columns.Add(ntcSurplus);

            // The date column's header also takes the fillCaption prefix, so both history headers
            // follow that one field.
            CalendarColumn cColumnDate = new CalendarColumn();
            cColumnDate.HeaderText = this.fillCaption + "日期";
            cColumnDate.DataPropertyName = "FillDate";
            cColumnDate.Name = "FillDate";
            this.dgvMemberFillCash.Columns.Add(cColumnDate);

            DataGridViewTextBoxColumn tbcWorker = new DataGridViewTextBoxColumn();
            tbcWorker.HeaderText = "操作员";
            tbcWorker.DataPropertyName = "Worker";
            tbcWorker.Name = "Worker";
            this.dgvMemberFillCash.Columns.Add(tbcWorker);

            this.dgvMemberFillCash.RowHeadersWidth = 25;

        }

        /// <summary>
        /// 会员记录表表头初始化
        /// </summary>
        private void InitMemberConsumption()
        {
            dgvMemberFillCash.Columns.Clear();

            // Bound by DataPropertyName to the consumption table. Fraction, Consumption and
            // ConsumptionID are read back by Name in ShowMemberConsumptionInfo and mnuItemDetail,
            // so those Names must stay as they are.
            NumTextColumn ntcID = new NumTextColumn();
            ntcID.HeaderText = "会员号";
            ntcID.DataPropertyName = "CardID";
            ntcID.Name = "CardID";
            this.dgvMemberConsumption.Columns.Add(ntcID);

            NumTextColumn ntcIdentityCard = new NumTextColumn();
            ntcIdentityCard.HeaderText = "身份证号";
            ntcIdentityCard.DataPropertyName = "IdentityCard";
            ntcIdentityCard.Name = "IdentityCard";
            this.dgvMemberConsumption.Columns.Add(ntcIdentityCard);

            DataGridViewTextBoxColumn tbcFraction = new DataGridViewTextBoxColumn();
            tbcFraction.HeaderText = "积分";
            tbcFraction.DataPropertyName = "Fraction";
            tbcFraction.Name = "Fraction";
            this.dgvMemberConsumption.Columns.Add(tbcFraction);

            DataGridViewTextBoxColumn tbcSaleID = new DataGridViewTextBoxColumn();
            tbcSaleID.HeaderText = "消费号";
            tbcSaleID.DataPropertyName = "ConsumptionID";
            tbcSaleID.Name = "ConsumptionID";
            this.dgvMemberConsumption.Columns.Add(tbcSaleID);

            DataGridViewTextBoxColumn tbcPayWayName = new DataGridViewTextBoxColumn();
            tbcPayWayName.HeaderText = "结算方式";
            tbcPayWayName.DataPropertyName = "PayWayName";
            tbcPayWayName.Name = "PayWayName";
            this.dgvMemberConsumption.Columns.Add(tbcPayWayName);

            DataGridViewTextBoxColumn tbcConsumption = new DataGridViewTextBoxColumn();
            tbcConsumption.HeaderText = "消费额";
            tbcConsumption.DataPropertyName = "Consumption";
            tbcConsumption.Name = "Consumption";
            this.dgvMemberConsumption.Columns.Add(tbcConsumption);

            CalendarColumn cColumnDate = new CalendarColumn();
            cColumnDate.HeaderText = "消费日期";
            cColumnDate.DataPropertyName = "PayDate";
            cColumnDate.Name = "PayDate";
            this.dgvMemberConsumption.Columns.Add(cColumnDate);

            this.dgvMemberConsumption.RowHeadersWidth = 25;

        }

        /// <summary>
        /// 会员卡表头初始化
        /// </summary>
        private void InitMemberCard()
        {
            // Rebuilds the member grid columns. Every Name here is referenced elsewhere by string,
            // in GridColumnOrder, ShowData, CheckMnuPermission and the click handlers, so renaming
            // a column means changing all of those lookups too.
            dgveMemberCard.Columns.Clear();

            NumTextColumn ntcID = new NumTextColumn();
            ntcID.HeaderText = "会员号";
            ntcID.DataPropertyName = "ID";
            ntcID.Name = "ID";
            this.dgveMemberCard.Columns.Add(ntcID);

            NumTextColumn ntcIdentityCard = new NumTextColumn();
            ntcIdentityCard.HeaderText = "身份证号";
            ntcIdentityCard.DataPropertyName = "IdentityCard";
            ntcIdentityCard.Name = "IdentityCard";
            this.dgveMemberCard.Columns.Add(ntcIdentityCard);

            DataGridViewTextBoxColumn tbcName = new DataGridViewTextBoxColumn();
            tbcName.HeaderText = "姓名";
            tbcName.DataPropertyName = "Name";
            tbcName.Name = "Name";
            this.dgveMemberCard.Columns.Add(tbcName);

            DataGridViewTextBoxColumn tbcSex = new DataGridViewTextBoxColumn();
            tbcSex.HeaderText = "性别";
            tbcSex.DataPropertyName = "Sex";
            tbcSex.Name = "Sex";
            this.dgveMemberCard.Columns.Add(tbcSex);

            CalendarColumn cColumnBirthday = new CalendarColumn();
            cColumnBirthday.HeaderText = "出生日期";
            cColumnBirthday.DataPropertyName = "Birthday";
            cColumnBirthday.Name = "Birthday";
            this.dgveMemberCard.Columns.Add(cColumnBirthday);

            DataGridViewTextBoxColumn tbcTelephone = new DataGridViewTextBoxColumn();
            tbcTelephone.HeaderText = "电话";
            tbcTelephone.DataPropertyName = "Telephone";
            tbcTelephone.Name = "Telephone";
            this.dgveMemberCard.Columns.Add(tbcTelephone);

            DataGridViewTextBoxColumn tbcMobilephone = new DataGridViewTextBoxColumn();
            tbcMobilephone.HeaderText = "手机";
            tbcMobilephone.DataPropertyName = "Mobilephone";
            tbcMobilephone.Name = "Mobilephone";
            this.dgveMemberCard.Columns.Add(tbcMobilephone);

            DataGridViewTextBoxColumn tbcAddress = new DataGridViewTextBoxColumn();
            tbcAddress.HeaderText = "地址";
            tbcAddress.DataPropertyName = "Address";
            tbcAddress.Name = "Address";
            this.dgveMemberCard.Columns.Add(tbcAddress);

            // Bound to IsEffective and shown as a check box; the grid is read-only, so it cannot
            // be toggled here.
            DataGridViewCheckBoxColumn cbcIsEffective = new DataGridViewCheckBoxColumn();
            cbcIsEffective.HeaderText = "是否启用";
            cbcIsEffective.DataPropertyName = "IsEffective";
            cbcIsEffective.Name = "IsEffective";
            this.dgveMemberCard.Columns.Add(cbcIsEffective);

            DataGridViewTextBoxColumn tbcFraction = new DataGridViewTextBoxColumn();
            tbcFraction.HeaderText = "积分";
            tbcFraction.DataPropertyName = "Fraction";
            tbcFraction.Name = "Fraction";
            this.dgveMemberCard.Columns.Add(tbcFraction);

            // ShowMemberCardCash sums this column, so its values must convert to decimal.
            NumEditDataGridViewColumn ncCash = new NumEditDataGridViewColumn();
            ncCash.HeaderText = "余额";
            ncCash.DataPropertyName = "Cash";
            ncCash.Name = "Cash";
            ncCash.DecimalLength = 2;
            this.dgveMemberCard.Columns.Add(ncCash);

            NumEditDataGridViewColumn ncDiscount = new NumEditDataGridViewColumn();
            ncDiscount.HeaderText = "会员折扣";
            ncDiscount.DataPropertyName = "Discount";
            ncDiscount.Name = "Discount";
            this.dgveMemberCard.Columns.Add(ncDiscount);

            CalendarColumn cColumnLoginDate = new CalendarColumn();
            cColumnLoginDate.HeaderText = "申请时间";
            cColumnLoginDate.DataPropertyName = "LoginDate";
            cColumnLoginDate.Name = "LoginDate";
            this.dgveMemberCard.Columns.Add(cColumnLoginDate);

            CalendarColumn cColumnStateChangeDate = new CalendarColumn();
            cColumnStateChangeDate.HeaderText = "修改时间";
            cColumnStateChangeDate.DataPropertyName = "StateChangeDate";
            cColumnStateChangeDate.Name = "StateChangeDate";
            this.dgveMemberCard.Columns.Add(cColumnStateChangeDate);

            DataGridViewTextBoxColumn tbcRemarks = new DataGridViewTextBoxColumn();
            tbcRemarks.HeaderText = "备注";
            tbcRemarks.DataPropertyName = "Remarks";
            tbcRemarks.Name = "Remarks";
            this.dgveMemberCard.Columns.Add(tbcRemarks);

            DataGridViewTextBoxColumn tbcWorker = new DataGridViewTextBoxColumn();
            tbcWorker.HeaderText = "操作员";
            tbcWorker.DataPropertyName = "Worker";
            tbcWorker.Name = "Worker";
            this.dgveMemberCard.Columns.Add(tbcWorker);

            // This text drives which context menu items CheckMnuPermission enables, and it is
            // compared against fixed strings.
            DataGridViewTextBoxColumn tbcCardState = new DataGridViewTextBoxColumn();
            tbcCardState.HeaderText = "状态";
            tbcCardState.DataPropertyName = "CardState";
            tbcCardState.Name = "CardState";
            this.dgveMemberCard.Columns.Add(tbcCardState);

            DataGridViewTextBoxColumn tbcDrugName = new DataGridViewTextBoxColumn();
            tbcDrugName.HeaderText = "药房名称";
            tbcDrugName.DataPropertyName = "DrugName";
            tbcDrugName.Name = "DrugName";
            this.dgveMemberCard.Columns.Add(tbcDrugName);

            // Edit and Delete are unbound image columns: every row shows the same icon, and
            // dgveMemberCard_CellClick reacts to clicks by matching these Names.
            DataGridViewImageColumn dgvi1 = new DataGridViewImageColumn();
            dgvi1.HeaderText = "修改";
            dgvi1.Name = "Edit";
            dgvi1.Image = Properties.Resources.FORMATED;
            dgvi1.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgveMemberCard.Columns.Add(dgvi1);

            DataGridViewImageColumn dgvi2 = new DataGridViewImageColumn();
            dgvi2.HeaderText = "删除";
            dgvi2.Name = "Delete";
            dgvi2.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dgvi2.Image = Properties.Resources.Delete1;
            this.dgveMemberCard.Columns.Add(dgvi2);

        }

        /// <summary>
        /// 基础数据初始化
        /// </summary>
        private void Init()
        {
            // Any failure during column setup or the first load is shown in a message box, and the
            // constructor carries on to the permission check.
            try
            {
                // The grids get their columns before the first search binds data to them.
                InitMemberCard();
                InitMemberConsumption();
                InitMemberFillCash();

                // Checking rdoID fires rdoID_CheckedChanged, which enables txtID. Because txtID
                // starts empty, the search below lists every member and fills the state summary.
                this.rdoID.Checked = true;
                btnFind_Click(null, null);
                // Column order and widths are applied here and again in ShowData after every
                // rebind.
                GridColumnOrder();

                // Progress from the three grid exports and from ReportTemplate all funnels into
                // Completing. The ReportTemplate event is reached through the type, so each form
                // instance adds its own handler to it.
                dgveMemberCard.ExcelCompelete += new DgExtend.ToExcelHandler(Completing);
                dgvMemberFillCash.ExcelCompelete += new DgExtend.ToExcelHandler(Completing);
                dgvMemberConsumption.ExcelCompelete += new DgExtend.ToExcelHandler(Completing);
                ReportTemplate.Completed += new ReportTemplate.CompleteHandler(Completing);
                this.Disposed += delegate { ReportTemplate.Completed -= new ReportTemplate.CompleteHandler(Completing); };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 表头顺序调整
        /// </summary>
        private void GridColumnOrder()
        {
            // DisplayIndex only changes the on-screen order; lookups by Name are unaffected.
            // Status, pharmacy and money columns come first, identifiers and audit columns follow,
            // and Edit and Delete stay last at 18 and 19.
            this.dgveMemberCard.Columns["IsEffective"].DisplayIndex = 0;
            this.dgveMemberCard.Columns["DrugName"].DisplayIndex = 1;
            this.dgveMemberCard.Columns["CardState"].DisplayIndex = 2;
            this.dgveMemberCard.Columns["Cash"].DisplayIndex = 3;
            this.dgveMemberCard.Columns["Fraction"].DisplayIndex = 4;
            this.dgveMemberCard.Columns["Discount"].DisplayIndex = 5;
            this.dgveMemberCard.Columns["Name"].DisplayIndex = 6;
            this.dgveMemberCard.Columns["Sex"].DisplayIndex = 7;
            this.dgveMemberCard.Columns["Birthday"].DisplayIndex = 8;
            this.dgveMemberCard.Columns["Telephone"].DisplayIndex = 9;
            this.dgveMemberCard.Columns["Mobilephone"].DisplayIndex = 10;
            this.dgveMemberCard.Columns["Address"].DisplayIndex = 11;

            this.dgveMemberCard.Columns["ID"].DisplayIndex = 12;
            this.dgveMemberCard.Columns["IdentityCard"].DisplayIndex = 13;
            this.dgveMemberCard.Columns["LoginDate"].DisplayIndex = 14;
            this.dgveMemberCard.Columns["StateChangeDate"].DisplayIndex = 15;
            this.dgveMemberCard.Columns["Remarks"].DisplayIndex = 16;
            this.dgveMemberCard.Columns["Worker"].DisplayIndex = 17;



            this.dgveMemberCard.Columns["Edit"].DisplayIndex = 18;
            this.dgveMemberCard.Columns["Delete"].DisplayIndex = 19;

            // Widths are in pixels; columns not listed here keep their default width.
            dgveMemberCard.Columns["ID"].Width = 130;
            dgveMemberCard.Columns["IdentityCard"].Width = 130;
            dgveMemberCard.Columns["Name"].Width = 70;
            dgveMemberCard.Columns["Sex"].Width = 40;
            dgveMemberCard.Columns["Birthday"].Width = 70;
            dgveMemberCard.Columns["LoginDate"].Width = 70;
            dgveMemberCard.Columns["Cash"].Width = 50;
            dgveMemberCard.Columns["Fraction"].Width = 50;
            dgveMemberCard.Columns["Discount"].Width = 40;
            dgveMemberCard.Columns["StateChangeDate"].Width = 70;
            dgveMemberCard.Columns["IsEffective"].Width = 40;
            dgveMemberCard.Columns["CardState"].Width = 40;
            dgveMemberCard.Columns["Worker"].Width = 70;
            dgveMemberCard.Columns["Edit"].Width = 40;
            dgveMemberCard.Columns["Delete"].Width = 40;

            dgveMemberCard.RowHeadersWidth = 25;
        }

        /// <summary>
        /// 显示会员数据
        /// </summary>
        /// <param name="datatbl"></param>
        private void ShowData(DataTable datatbl)
        {
            // Binding a new table regenerates the rows, so the column order and the cash total are
            // recomputed right after.
            dgveMemberCard.DataSource = datatbl;
            GridColumnOrder();
            ShowMemberCardCash();
        }

        /// <summary>
        /// 更新当前会员数据
        /// </summary>
        /// <param name="memberCard"></param>
        private void ShowData(MemberCard memberCard)
        {

            // Writes an edited card back into the selected row, so the grid reflects the change
            // without a new query. It needs a selected row, which both edit paths guarantee
            // because they open the dialog for that row. Dates are stored as "yyyy-MM-dd" text.
            dgveMemberCard.SelectedRows[0].Cells["Address"].Value = memberCard.Address;
            dgveMemberCard.SelectedRows[0].Cells["Birthday"].Value = memberCard.Birthday.ToString("yyyy-MM-dd");
            dgveMemberCard.SelectedRows[0].Cells["Cash"].Value = memberCard.Cash;
            dgveMemberCard.SelectedRows[0].Cells["Discount"].Value = memberCard.Discount;
            dgveMemberCard.SelectedRows[0].Cells["Fraction"].Value = memberCard.Fraction;
            dgveMemberCard.SelectedRows[0].Cells["Id"].Value = memberCard.Id;
            dgveMemberCard.SelectedRows[0].Cells["IdentityCard"].Value = memberCard.IdentityCard;
            dgveMemberCard.SelectedRows[0].Cells["IsEffective"].Value = memberCard.IsEffective;
            dgveMemberCard.SelectedRows[0].Cells["LoginDate"].Value = memberCard.LoginDate.ToString("yyyy-MM-dd");
            dgveMemberCard.SelectedRows[0].Cells["Mobilephone"].Value = memberCard.Mobilephone;
            dgveMemberCard.SelectedRows[0].Cells["Name"].Value = memberCard.Name;
            dgveMemberCard.SelectedRows[0].Cells["Remarks"].Value = memberCard.Remarks;
            // The boolean Sex flag is shown as 男 when true and 女 when false.
            if (memberCard.Sex)
                dgveMemberCard.SelectedRows[0].Cells["Sex"].Value = "男";
            else
                dgveMemberCard.SelectedRows[0].Cells["Sex"].Value = "女";
            dgveMemberCard.SelectedRows[0].Cells["Telephone"].Value = memberCard.Telephone;
            dgveMemberCard.SelectedRows[0].Cells["Worker"].Value = memberCard.Worker;
            dgveMemberCard.SelectedRows[0].Cells["DrugName"].Value = memberCard.DrugName;
        }

        /// <summary>
        /// 显示会员卡总金额
        /// </summary>
        private void ShowMemberCardCash()
        {
            // Sums Cash over the grid rows. AllowUserToAddRows is off in the designer, so there is
            // no empty new-row to convert. For example, rows holding 100.5 and 20 give "总金额：
            // 120.50 元", and an empty grid gives 0.00; the "0.00" format always fixes two
            // decimals.
            decimal sum = 0;
            foreach (DataGridViewRow dgvrow in dgveMemberCard.Rows)
            {
                sum += Convert.ToDecimal(dgvrow.Cells["Cash"].Value);
            }
            lblCardCash.Text = string.Format("总金额： {0} 元", sum.ToString("0.00"));
        }

        /// <summary>
        /// 显示卡状态的信息，如正常状态多少卡，挂状态多少卡等。
        /// </summary>
        private void ShowMemberCardsInfo()
        {

            DataTable dataTblStatus = memberCardFCD.GetMemberCardsStateInfo();
            string statusString = "";
            foreach (DataRow drow in dataTblStatus.Rows)
            {
                statusString += string.Format("  卡{0}:{1} 张　",
                                drow["CardState"].ToString(),
                                drow["MemberCount"].ToString());
            }
            lblCardInfo.Text = statusString;
        }

        /// <summary>
        /// 显示充值记录
        /// </summary>
        private void ShowMemberFillInfo()
        {
            int rowCount = dgvMemberFillCash.RowCount;
            lblFillTimes.Text = string.Format(this.fillCaption + "次数：{0}　次", rowCount);
            float fillSum = 0;
            for (int i = 0; i < rowCount; i++)
            {
                fillSum += Convert.ToSingle(dgvMemberFillCash.Rows[i].Cells["Cash"].Value);
            }
            lblFillSum.Text = string.Format(this.fillCaption + "总额：{0} 元", fillSum);
        }

        /// <summary>
        /// 显示消费记录
        /// </summary>
        private void ShowMemberConsumptionInfo()
        {
            // Sums points and amounts of the bound consumption rows in one pass. With no rows, the
            // count and both totals show 0.
            int rowCount = dgvMemberConsumption.RowCount;
            lblConsumptionTimes.Text = string.Format("消费次数：{0}次", rowCount);
            float fractionSum = 0, consumptionSum = 0;
            for (int i = 0; i < rowCount; i++)
            {
                fractionSum += Convert.ToSingle(dgvMemberConsumption.Rows[i].Cells["Fraction"].Value);
                consumptionSum += Convert.ToSingle(dgvMemberConsumption.Rows[i].Cells["Consumption"].Value);
            }
            lblFraction.Text = string.Format("总积分：{0}分", fractionSum);
            lblConsumption.Text = string.Format("消费总额：{0}元", consumptionSum);
        }

        /// <summary>
        /// 删除会员基础信息
        /// </summary>
        private void Delete()
        {
            // Acts only on the selected row, whichever path called it, and asks for confirmation
            // showing the member's name.
            if (dgveMemberCard.SelectedRows.Count > 0)
            {
                if (MessageBox.Show(
                    string.Format("确定删除［{0}］吗？", dgveMemberCard.SelectedRows[0].Cells["Name"].Value.ToString()),
                    "提示：",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The identity card number is the key used for the card and for both history
                    // tables.
                    string identityCard = dgveMemberCard.SelectedRows[0].Cells["IdentityCard"].Value.ToString();
                    // The top-up and consumption records are removed only after the card delete
                    // reports at least one affected row, and their own results are not checked.
                    // Removing the grid row updates the list without a requery.
                    if (memberCardFCD.DeleteMemberCard(identityCard) > 0)
                    {
                        ((DataRowView)dgveMemberCard.SelectedRows[0].DataBoundItem).Delete();
                        memberCardFCD.DeleteMemberFillCash(identityCard);
                        memberCardFCD.DeleteMemberConsumption(identityCard);
                        lblRecord.Text = string.Format("会员数：{0} 人", dgveMemberCard.Rows.Count);
                        ShowMemberCardCash();
                        ShowMemberCardsInfo();
                    }
                }
            }
        }

        /// <summary>
        /// 将输入转换为数值文本
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string ToNumberText(string text)
        {
            // Parses with the current culture's number rules and writes the result in the
            // invariant culture, so the text placed into the search clause uses '.' and no group
            // separators. For example, "1,234.50" under a culture that groups with ',' becomes
            // "1234.50", and empty or unparsable input becomes "0".
            decimal value;
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value)) value = 0;
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 申请会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The registration dialog is modal, and the list is refreshed after it closes whatever
            // its result.
            try
            {
                MemberCardLogin memberLogin = new MemberCardLogin();
                memberLogin.ShowDialog();
                mnuItemRefresh_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 会员充值－消费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFill_Click(object sender, EventArgs e)
        {
            // Opened without a card number, so the dialog itself must pick the card. The list is
            // refreshed afterwards either way.
            MemberCardFill memberFill = new MemberCardFill();
            memberFill.ShowDialog();
            mnuItemRefresh_Click(null, null);
        }

        /// <summary>
        /// 会员卡挂失
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLost_Click(object sender, EventArgs e)
        {
            // The same dialog class serves lost, cancel and enable, switched by FormType. Here it
            // reports a card lost with no card preselected.
            MemberCardLog memberLog = new MemberCardLog(MemberCardLog.FormType.Lost);
            memberLog.ShowDialog();
            mnuItemRefresh_Click(null, null);
        }

        /// <summary>
        /// 会员卡注销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            // Cancel mode of the same log dialog, again with no card preselected.
            MemberCardLog memberLog = new MemberCardLog(MemberCardLog.FormType.Logout);
            memberLog.ShowDialog();
            mnuItemRefresh_Click(null, null);
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                // Every search returns to the card tab. All the radio buttons sit in panel9, so at
                // most one branch below runs, and with none checked nothing is loaded.
                tabMember.SelectedIndex = 0;
                DataTable datatbl = new DataTable();
                if (this.rdoID.Checked)
                {
                    // Empty search text falls back to listing every member. This is the only case
                    // that also refreshes the card state summary, so the summary keeps its earlier
                    // text after a filtered search.
                    if (txtID.Text == "")
                    {
                        datatbl = memberCardFCD.GetMemberCard();
                        lblRecord.Text = string.Format("会员数：{0} 人", datatbl.Rows.Count);
                        ShowData(datatbl);
                        ShowMemberCardsInfo();
                    }
                    else
                    {
                        // A non-empty card number is passed to the facade as typed; the box limits
                        // it to 20 characters.
                        datatbl = memberCardFCD.GetMemberCardByID(txtID.Text);
                        lblRecord.Text = string.Format("会员数：{0} 人", datatbl.Rows.Count);
                        ShowData(datatbl);
                    }
                }

                if (this.rdoIdentityCard.Checked)
                {
                    if (txtIdentityCard.Text == "")
                    {
                        datatbl = memberCardFCD.GetMemberCard();
                        lblRecord.Text = string.Format("会员数：{0} 人", datatbl.Rows.Count);
                        ShowData(datatbl);
                        ShowMemberCardsInfo();
                    }
                    else
                    {
                        // The identity card box limits input to 18 characters and disables the
                        // input method, so the search receives plain typed characters.
                        datatbl = memberCardFCD.GetMemberCardByIdentity(txtIdentityCard.Text);
                        lblRecord.Text = string.Format("会员数：{0} 人", datatbl.Rows.Count);
                        ShowData(datatbl);
                    }
                }

                if (this.rdoName.Checked)
                {
                    if (txtName.Text == "")
                    {
                        datatbl = memberCardFCD.GetMemberCard();
                        lblRecord.Text = string.Format("会员数：{0} 人", datatbl.Rows.Count);
                        ShowData(datatbl);
                        ShowMemberCardsInfo();
                    }
                    else
                    {
                        datatbl = memberCardFCD.GetMemberCardByName(txtName.Text);
                        lblRecord.Text = string.Format("会员数：{0} 人", datatbl.Rows.Count);
                        ShowData(datatbl);
                    }
                }

                // Compares the raw texts, not the numbers. Equal texts such as "10.00" give "
                // where Cash=10.00 order by Cash ", while "10" and "10.00" take the range branch,
                // which selects the same rows.
                if (this.rdoCash.Checked)
                {
                    string ordreStr = "";
                    if (this.txtEndCash.Text == this.txtStartCash.Text)
                    {
                        ordreStr = string.Format(" where Cash={0} order by Cash ", ToNumberText(this.txtEndCash.Text));
                    }
                    else
                    {
                        // The range includes both ends. For example, 5 and 20 give " where Cash>=5
                        // and Cash<=20 order by Cash ", and a start above the end matches no row.
                        ordreStr = string.Format(" where Cash>={0} and Cash<={1} order by Cash ", ToNumberText(this.txtStartCash.Text), ToNumberText(this.txtEndCash.Text));
                    }
                    // This GetMemberCard overload receives the whole clause text, including the
                    // ordering.
                    datatbl = memberCardFCD.GetMemberCard(ordreStr);
                    lblRecord.Text = string.Format("会员数：{0} 人", datatbl.Rows.Count);
                    ShowData(datatbl);
                }

                if (this.rdoFraction.Checked)
                {
                    string ordreStr = "";
                    // Same pattern for points. Two empty boxes are equal text, and both become 0,
                    // giving " where Fraction=0 order by Fraction ".
                    if (this.txtStartFraction.Text == this.txtEndFraction.Text)
                    {
                        ordreStr = string.Format(" where Fraction={0} order by Fraction ",
                            ToNumberText(this.txtEndFraction.Text));
                    }
                    else
                    {
                        ordreStr = string.Format(" where Fraction>={0} and Fraction<={1} order by Fraction ",
                            ToNumberText(this.txtStartFraction.Text), ToNumberText(this.txtEndFraction.Text));
                    }
                    datatbl = memberCardFCD.GetMemberCard(ordreStr);
                    lblRecord.Text = string.Format("会员数：{0} 人", datatbl.Rows.Count);
                    ShowData(datatbl);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 启用会员卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEffective_Click(object sender, EventArgs e)
        {
            try
            {
                // Enable mode of the log dialog with no card preselected; the list is then
                // requeried directly.
                MemberCardLog memberLog = new MemberCardLog(MemberCardLog.FormType.Enable);
                memberLog.ShowDialog();
                btnFind_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 卡号查询选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoID_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the radio that gains the check and on the one that loses it,
            // so only the active criterion's box is enabled.
            if (this.rdoID.Checked) this.txtID.Enabled = true;
            else this.txtID.Enabled = false;
        }

        /// <summary>
        /// 身份证号查询选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoIdentityCard_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoIdentityCard.Checked) this.txtIdentityCard.Enabled = true;
            else this.txtIdentityCard.Enabled = false;
        }

        /// <summary>
        /// 姓名查询选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoName_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoName.Checked) this.txtName.Enabled = true;
            else this.txtName.Enabled = false;
        }

        /// <summary>
        /// tab页切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabMember_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // These default to empty strings when no member is selected, and those empty
                // strings are what the queries below receive.
                string id = "";
                string identityCard = "";
                string drugName = "";
                string name = "";
                if (dgveMemberCard.SelectedRows.Count > 0)
                {
                    DataGridViewRow dgvr =
                        dgveMemberCard.SelectedRows[0];
                    id = dgvr.Cells["ID"].Value.ToString();
                    identityCard = dgvr.Cells["IdentityCard"].Value.ToString();
                    drugName = dgvr.Cells["DrugName"].Value.ToString();
                    name = dgvr.Cells["Name"].Value.ToString();
                }

                // Dispatches on the page Name set in the designer, so renaming a tab page stops
                // its data from loading without any error.
                switch (tabMember.TabPages[tabMember.SelectedIndex].Name)
                {
                    case "tabMemberCardPage": break;
                    // Top-up history is reloaded every time the page is entered, keyed by the
                    // selected identity card.
                    case "tabMemberFillCashPage":
                        dgvMemberFillCash.DataSource = memberCardFCD.GetMemberFillCashByIdentity(identityCard);
                        ShowMemberFillInfo();
                        break;
                    case "tabMemberConsumptionPage":
                        // Statistics and report need a member, so both buttons follow whether a
                        // row was selected when the tab was entered.
                        if (dgveMemberCard.SelectedRows.Count > 0)
                        {
                            btnSearch.Enabled = true;
                            btnReport.Enabled = true;
                        }
                        else
                        {
                            btnSearch.Enabled = false;
                            btnReport.Enabled = false;
                        }
                        lblDrugName.Text = drugName;
                        lblName.Text = name;
                        // Each time the page is entered, the date range resets to the last year,
                        // from the same date a year earlier to today, both at midnight. Any range
                        // chosen before is overwritten.
                        this.dtpEnd.Value = System.DateTime.Now.Date;
                        this.dtpStart.Value = System.DateTime.Now.AddYears(-1).Date;
                        // Both the card number and the identity card go to the facade together
                        // with the date range.
                        dgvMemberConsumption.DataSource = memberCardFCD.GetMemberConsumption(id, identityCard, this.dtpStart.Value, this.dtpEnd.Value);
                        ShowMemberConsumptionInfo();
                        break;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 列表中修改和删除函数调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgveMemberCard_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks report a row or column of -1 and are ignored.
                if ((e.RowIndex >= 0) & (e.ColumnIndex >= 0))
                {
                    // Read before the switch, so any valid cell click reads the identity card,
                    // even when the cell is not an action column.
                    string identityCard = dgveMemberCard.Rows[e.RowIndex].Cells["IdentityCard"].Value.ToString();
                    switch (dgveMemberCard.Columns[e.ColumnIndex].Name)
                    {
                        // Delete works on the selected row. With full-row selection and
                        // MultiSelect off, the clicked row is the selected one.
                        case "Delete":
                            Delete();
                            break;
                        case "Edit":
                            // Opens the registration dialog in edit mode for the clicked card.
                            MemberCardLogin memberfrm = new MemberCardLogin(identityCard);
                            if (memberfrm.ShowDialog() == DialogResult.OK)
                            {
                                ShowData(memberfrm.CurMemberCard);
                            }
                            else { this.mnuItemRefresh_Click(null, null); }
                            break;
                        default: break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 列表中双击修改函数调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgveMemberCard_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                if (e.RowIndex > -1)
                {
                    // Double-click works on every cell, so the edit permission is checked here
                    // instead of relying on the hidden Edit column.
                    if (e.RowIndex >= 0 & this.memberPermission.Edit)
                    {
                        string identityCard = this.dgveMemberCard.Rows[e.RowIndex].Cells["IdentityCard"].Value.ToString();
                        MemberCardLogin memberfrm = new MemberCardLogin(identityCard);
                        if (memberfrm.ShowDialog() == DialogResult.OK)
                        {
                            // On OK the dialog's CurMemberCard is written into the selected row;
                            // on any other result the whole list is requeried.
                            ShowData(memberfrm.CurMemberCard);
                        }
                        else { this.mnuItemRefresh_Click(null, null); }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MemberCardFrm_Load(object sender, EventArgs e)
        {
            // Runs the current search again when the form is shown, after the first load already
            // done in Init.
            btnFind_Click(null, null);
        }

        private void dgveMemberCard_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu. The DataGridView does not move the selection
            // on a right click, so the menu applies to the row already selected.
            if (e.Button == MouseButtons.Right)
            {
                CheckMnuPermission();
                // Control.MousePosition is in screen coordinates and is converted to this form's
                // client coordinates, which Show expects when given the form.
                this.cmsMember.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Menu version of registration; it has no try/catch and refreshes after the dialog closes.
        /// </summary>
        private void mnuItemLogin_Click(object sender, EventArgs e)
        {
            MemberCardLogin memberLogin = new MemberCardLogin();
            memberLogin.ShowDialog();
            btnFind_Click(null, null);
        }

        private void mnuItemFill_Click(object sender, EventArgs e)
        {
            try
            {
                // The menu versions pass the selected card to the dialog so it opens on that
                // member, unlike the toolbar buttons.
                if (this.dgveMemberCard.SelectedRows.Count > 0)
                {
                    string identityCard = this.dgveMemberCard.SelectedRows[0].Cells["IdentityCard"].Value.ToString();
                    MemberCardFill memberFill = new MemberCardFill(identityCard);
                    memberFill.ShowDialog();
                    btnFind_Click(null, null);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuItemLost_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgveMemberCard.SelectedRows.Count > 0)
                {
                    string identityCard = this.dgveMemberCard.SelectedRows[0].Cells["IdentityCard"].Value.ToString();
                    // Lost mode with the selected card preset.
                    MemberCardLog memberLog = new MemberCardLog(MemberCardLog.FormType.Lost, identityCard);
                    memberLog.ShowDialog();
                    btnFind_Click(null, null);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuItemEffective_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgveMemberCard.SelectedRows.Count > 0)
                {
                    string identityCard = this.dgveMemberCard.SelectedRows[0].Cells["IdentityCard"].Value.ToString();
                    // Enable mode with the selected card preset.
                    MemberCardLog memberLog = new MemberCardLog(MemberCardLog.FormType.Enable, identityCard);
                    memberLog.ShowDialog();
                    btnFind_Click(null, null);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuItemLogout_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgveMemberCard.SelectedRows.Count > 0)
                {
                    string identityCard = this.dgveMemberCard.SelectedRows[0].Cells["IdentityCard"].Value.ToString();
                    // Cancel mode with the selected card preset.
                    MemberCardLog memberLog = new MemberCardLog(MemberCardLog.FormType.Logout, identityCard);
                    memberLog.ShowDialog();
                    btnFind_Click(null, null);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuItemRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Refresh reruns whichever search criterion is currently selected.
                btnFind_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuItemEdit_Click(object sender, EventArgs e)
        {
            try
            {

                // Same flow as a double-click, but without its own permission check; it relies on
                // the menu item being enabled only for roles with edit permission.
                if (this.dgveMemberCard.SelectedRows.Count > 0)
                {
                    string identityCard = this.dgveMemberCard.SelectedRows[0].Cells["IdentityCard"].Value.ToString();
                    MemberCardLogin memberfrm = new MemberCardLogin(identityCard);
                    if (memberfrm.ShowDialog() == DialogResult.OK)
                    {
                        ShowData(memberfrm.CurMemberCard);
                    }
                    else { this.mnuItemRefresh_Click(null, null); }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Delete();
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
                //回车
                if (e.KeyCode == Keys.Return)
                {
                    // Enter in the card number box runs the search with the current criterion.
                    this.btnFind_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtIdentityCard_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //回车
                if (e.KeyCode == Keys.Return)
                {
                    // Enter in the identity card box runs the search.
                    this.btnFind_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //回车
                if (e.KeyCode == Keys.Return)
                {
                    // Enter in the name box runs the search.
                    this.btnFind_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvMemberConsumption_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Detail and export only make sense when there are rows, and export still needs
                // the role flag.
                if (this.dgvMemberConsumption.RowCount > 0)
                {
                    this.mnuItemDetail.Enabled = true;
                    this.mnuConsumExcel.Enabled = this.memberPermission.ToExcel;
                }
                else
                {
                    this.mnuItemDetail.Enabled = false;
                    this.mnuConsumExcel.Enabled = false;
                }
                // Shown at the cursor, converted to form client coordinates as for the member
                // grid.
                this.cmsConsumption.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        private void mnuItemDetail_Click(object sender, EventArgs e)
        {
            if (this.dgvMemberConsumption.SelectedRows.Count > 0)
            {
                // ConsumptionID identifies the purchase whose item list RetailList shows.
                string consumptionID = dgvMemberConsumption.SelectedRows[0].Cells["ConsumptionID"].Value.ToString();
                RetailList retailfrm = new RetailList(consumptionID);
                retailfrm.ShowDialog();
            }
        }

        private void dgveMemberCard_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData includes the modifier keys, so only a plain Delete key matches;
                // Shift+Delete does not.
                if (e.KeyData == Keys.Delete && this.memberPermission.Delete)
                {
                    Delete();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnReturnMoney_Click(object sender, EventArgs e)
        {
            // Opens the rebate dialog with no card preselected, then refreshes the list.
            ReturnMoneyFrm returnMoneyfrm = new ReturnMoneyFrm();
            returnMoneyfrm.ShowDialog();
            this.btnFind_Click(null, null);
        }

        private void mnuReturnMoney_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgveMemberCard.SelectedRows.Count > 0)
                {
                    string identityCard = this.dgveMemberCard.SelectedRows[0].Cells["IdentityCard"].Value.ToString();
                    // Rebate dialog for the selected card; the refresh afterwards shows the
                    // changed cash or points.
                    ReturnMoneyFrm returnMoneyfrm = new ReturnMoneyFrm(identityCard);
                    returnMoneyfrm.ShowDialog();
                    this.btnFind_Click(null, null);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuExcel_Click(object sender, EventArgs e)
        {
            // The file name is "会员记录" followed by the current date as two-digit year, month and
            // day, and the form is passed along with it.
            this.dgveMemberCard.ToExcel("会员记录" + System.DateTime.Now.ToString("yyMMdd"), this);

        }

        private void mnuConsumExcel_Click(object sender, EventArgs e)
        {
            // All rows belong to the member selected when the page was loaded, so the first row's
            // identity card names the file. With no rows the name starts with "会员".
            string fileName = "会员";
            if (this.dgvMemberConsumption.RowCount > 0)
                fileName = this.dgvMemberConsumption.Rows[0].Cells["IdentityCard"].Value.ToString();
            this.dgvMemberConsumption.ToExcel(fileName + "消费记录" + System.DateTime.Now.ToString("yyMMdd"), this);
        }

        private void dgvMemberFillCash_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Export is offered only when there are rows and the role allows it.
                if (this.dgvMemberFillCash.RowCount > 0)
                    this.mnuFillExcel.Enabled = this.memberPermission.ToExcel;
                else
                    this.mnuFillExcel.Enabled = false;
                this.cmsFill.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        private void mnuFillExcel_Click(object sender, EventArgs e)
        {
            string fileName = "会员";
            if (this.dgvMemberFillCash.RowCount > 0)
            {
                // The file name follows the same rule as the consumption export, with fillCaption
                // and "记录" after the identity card.
                fileName = this.dgvMemberFillCash.Rows[0].Cells["IdentityCard"].Value.ToString();
            }
            this.dgvMemberFillCash.ToExcel(fileName + this.fillCaption + "记录" + System.DateTime.Now.ToString("yyMMdd"), this);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Requeries consumption for the selected member using whatever dates the user set,
                // whereas entering the tab resets them.
                string id = "";
                string identityCard = "";
                if (dgveMemberCard.SelectedRows.Count > 0)
                {
                    DataGridViewRow dgvr =
                        dgveMemberCard.SelectedRows[0];
                    id = dgvr.Cells["ID"].Value.ToString();
                    identityCard = dgvr.Cells["IdentityCard"].Value.ToString();
                }
                dgvMemberConsumption.DataSource = memberCardFCD.GetMemberConsumption(id, identityCard, this.dtpStart.Value, this.dtpEnd.Value);
                ShowMemberConsumptionInfo();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints the consumption report in landscape for the same dates and member. The
                // pharmacy name comes from the label filled when the tab was entered, and progress
                // reaches Completing through the subscription made in Init.
                string id = "";
                string identityCard = "";
                if (dgveMemberCard.SelectedRows.Count > 0)
                {
                    DataGridViewRow dgvr =
                        dgveMemberCard.SelectedRows[0];
                    id = dgvr.Cells["ID"].Value.ToString();
                    identityCard = dgvr.Cells["IdentityCard"].Value.ToString();
                }
                ReportTemplate.MemberConsumptionReport(GBMMS_PaperSize.Landscape, 
                    this.dtpStart.Value, this.dtpEnd.Value,
                    this.lblDrugName.Text,
                    identityCard, id);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void rdoFraction_CheckedChanged(object sender, EventArgs e)
        {
            // Both point range boxes follow the radio's state.
            this.txtStartFraction.Enabled = this.rdoFraction.Checked;
            this.txtEndFraction.Enabled = this.rdoFraction.Checked;
        }

        private void rdoCash_CheckedChanged(object sender, EventArgs e)
        {
            // Both cash range boxes follow the radio's state; the designer starts them disabled at
            // "0.00".
            this.txtStartCash.Enabled = this.rdoCash.Checked;
            this.txtEndCash.Enabled = this.rdoCash.Checked;
        }

        private void btnClearFunction_Click(object sender, EventArgs e)
        {
            // Only reachable by role 0, because the button is hidden for every other role. After
            // confirmation, MemberCardClearFraction runs through the facade and the list is
            // requeried so the Fraction column shows the new values.
            if (MessageBox.Show("清０积分后将无法恢复当前积分，清０前建议备份。\n是否现在将积分全部清０？",
                        "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.memberCardFCD.MemberCardClearFraction();
                this.btnFind_Click(null, null);
            }
        }
        #endregion
    }
}

/*
 * Runs a modal editor for one purchase plan line. The constructor fills the three lookup
 * drop-downs, copies the given view into the controls, then turns off lookup-editor buttons for
 * roles without the needed permission. Each combo box keeps the chosen code in its Tag, which
 * ShowData and the SelectedIndexChanged handlers set. ToUIInterPlan reads those Tags back, builds
 * the record to store and copies every value into CurInterPlanView. Saving checks name and count,
 * then updates the row found by the original bar code and name, or inserts a new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Windows.BaseCommon;
using CalmeVik.GBMMS.Ctrl;

namespace CalmeVik.GBMMS.Windows.InPlan
{
    public partial class InterPlanEdit : Form
    {
        /// <summary>
        /// ShowData compares the formatted InDate against this text to spot an unset DateTime, that
        /// is DateTime.MinValue. Assigning that value to a DateTimePicker would throw, because the
        /// picker's minimum date is far later.
        /// </summary>
        private const string DEFALT_DATE = "0001-01-01";
        /// <summary>
        /// The order matters: InitializeComponent must create the controls before Init fills and
        /// reads them.
        /// </summary>
        public InterPlanEdit(InterPlanView editInterPlan)
        {
            InitializeComponent();
            Init(editInterPlan);

        }

        /// <summary>
        /// Checks for, updates and inserts plan rows; btnSave_Click is its only user here.
        /// </summary>
        InterPlanFCD interPlanFCD = new InterPlanFCD();
        /// <summary>
        /// A fresh view, not the one passed to the constructor; ToUIInterPlan fills it so the
        /// caller can read the saved values after the dialog closes.
        /// </summary>
        public InterPlanView CurInterPlanView = new InterPlanView();

        private void CheckPermission()
        {
            UserFCD userFCD = new UserFCD();
            // Looks up whether the current role holds sub-permission "X11".
            DataTable dt = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X11");
            // Role 0 keeps every button enabled whatever the lookup returns; any other role
            // without an "X11" row loses these four editor buttons.
            if (UserLogin.RoleID != 0 && dt.Rows.Count <= 0)
            {
                btnMdcType.Enabled = false;
                btnProductionFactory.Enabled = false;
                btnSupplyFactory.Enabled = false;
                btnUnit.Enabled = false;
            }

        }


        /// <summary>
        /// Items are added directly rather than through DataSource, so clearing first stops a
        /// reload after an editor dialog from doubling the list. The Tag keeps whatever code it
        /// held before.
        /// </summary>
        private void LoadMdcType()
        {
            cboMdcType.Items.Clear();
            cboMdcType.ValueMember = "Code";
            cboMdcType.DisplayMember = "Name";
            cboMdcType.Items.AddRange(CommonFCD.GetMdsType());
        }

        private void LoadMdcUnit()
        {
            cboUnit.Items.Clear();
            cboUnit.ValueMember = "Code";
            cboUnit.DisplayMember = "Name";
            cboUnit.Items.AddRange(CommonFCD.GetMdsUnit());
        }

        private void LoadMdcDrugForm()
        {
            cboDrugForm.Items.Clear();
            cboDrugForm.ValueMember = "Code";
            cboDrugForm.DisplayMember = "Name";
            cboDrugForm.Items.AddRange(CommonFCD.GetMdsDrugForm());
        }

        /// <summary>
        /// Lists must be loaded before ShowData, so that setting a drop-down's Text can match an
        /// item that is already there.
        /// </summary>
        public void Init(InterPlanView editInterPlan)
        {

            txtName.BackColor = GBMMSColor.Info;
            nebCount.BackColor = GBMMSColor.Info;
            LoadMdcType();
            LoadMdcUnit();
            LoadMdcDrugForm();

            this.cboProductionFactory.Height = 20;
            this.cboSupplyFactory.Height = 20;

            ShowData(editInterPlan);
            CheckPermission();
        }

        /// <summary>
        /// Each combo gets its display name in Text and its code in Tag. On the drop-down lists,
        /// setting Text can select a matching item and fire SelectedIndexChanged, which writes that
        /// item's code into Tag. Tag is therefore assigned after Text, so the stored code wins.
        /// </summary>
        private void ShowData(InterPlanView interPlan)
        {
            // The hidden labels keep the bar code and name as loaded. btnSave_Click uses them to
            // find the row to update even if the name is changed in the form.
            lblOldBarCode.Text = txtBarCode.Text = interPlan.BarCode;
            txtChsCode.Text = interPlan.ChsCode;
            nebCount.Text = interPlan.Count.ToString();
            // For an unset date such as 0001-01-01 the picker keeps its own default value.
            if (interPlan.InDate.ToString("yyyy-MM-dd") != DEFALT_DATE)
                dtpInDate.Value = interPlan.InDate.Date;
            txtLicenseTitle.Text = interPlan.LicenseTitle;
            lblOldName.Text = txtName.Text = interPlan.Name;
            nebPrice.Text = interPlan.Price.ToString();

            cboProductionFactory.Text = interPlan.ProductionFactory;
            cboProductionFactory.Tag = interPlan.ProductionFactoryCode;

            txtStandards.Text = interPlan.Standards;
            cboSupplyFactory.Text = interPlan.SupplyFactory;
            cboSupplyFactory.Tag = interPlan.SupplyFactoryCode;
            cboMdcType.Text = interPlan.Type;
            cboMdcType.Tag = interPlan.TypeCode;
            cboUnit.Text = interPlan.Unit;
            cboUnit.Tag = interPlan.UnitCode;
            cboDrugForm.Text = interPlan.DrugForm;
            cboDrugForm.Tag = interPlan.DrugFormCode;
            // The worker shown, and later saved, is always the logged-in user, not the worker
            // stored on the plan.
            txtWorker.Text = UserLogin.UserName;
        }

        /// <summary>
        /// Every assignment is chained, so the stored record and CurInterPlanView always get the
        /// same values. Parse failures throw into btnSave_Click's catch.
        /// </summary>
        private InterPlan ToUIInterPlan()
        {
            InterPlan interPlan = new InterPlan();
            interPlan.BarCode = CurInterPlanView.BarCode = txtBarCode.Text;
            interPlan.ChsCode = CurInterPlanView.ChsCode = txtChsCode.Text;
            // Text that is not an integer, including an empty box, throws a FormatException here.
            // The error is shown to the user and nothing is saved.
            interPlan.Count = CurInterPlanView.Count = int.Parse(nebCount.Text);
            interPlan.InDate = CurInterPlanView.InDate = dtpInDate.Value.Date;
            interPlan.LicenseTitle = CurInterPlanView.LicenseTitle = txtLicenseTitle.Text;
            interPlan.Name = CurInterPlanView.Name = txtName.Text;
            interPlan.Price = CurInterPlanView.Price = float.Parse(nebPrice.Text);

            // A missing Tag becomes an empty code. The display name on the view is set only when a
            // code is present, so otherwise it keeps its default.
            if (cboProductionFactory.Tag == null)
            {
                interPlan.ProductionFactoryCode = CurInterPlanView.ProductionFactoryCode = "";
            }
            else
            {
                CurInterPlanView.ProductionFactory = cboProductionFactory.Text;
                interPlan.ProductionFactoryCode = CurInterPlanView.ProductionFactoryCode = cboProductionFactory.Tag as string;
            }

            interPlan.Standards = CurInterPlanView.Standards = txtStandards.Text;

            if (cboSupplyFactory.Tag == null)
            {
                interPlan.SupplyFactoryCode = CurInterPlanView.SupplyFactoryCode = "";
            }
            else
            {
                interPlan.SupplyFactoryCode = CurInterPlanView.SupplyFactoryCode = cboSupplyFactory.Tag as string;
                CurInterPlanView.SupplyFactory = cboSupplyFactory.Text;
            }
            // Category falls back to "000000" both when no Tag was set and when the Tag is an
            // empty string; unit, drug form and the factories fall back to "" instead.
            if (cboMdcType.Tag == null)
            {
                interPlan.TypeCode = CurInterPlanView.TypeCode = "000000";
            }
            else if (cboMdcType.Tag.Equals(""))
            {
                interPlan.TypeCode = CurInterPlanView.TypeCode = "000000";
            }
            else
            {
                interPlan.TypeCode = CurInterPlanView.TypeCode = cboMdcType.Tag as string;
            }

            if (cboUnit.Tag == null)
            {
                interPlan.UnitCode = CurInterPlanView.UnitCode = "";
            }
            else
            {
                interPlan.UnitCode = CurInterPlanView.UnitCode = cboUnit.Tag as string;
                CurInterPlanView.Unit = cboUnit.Text;

            }

            if (cboDrugForm.Tag == null)
            {
                interPlan.DrugFormCode = CurInterPlanView.DrugFormCode = "";
            }
            else
            {
                interPlan.DrugFormCode = CurInterPlanView.DrugFormCode = cboDrugForm.Tag as string;
                CurInterPlanView.DrugForm = cboDrugForm.Text;
            }
            // Unlike the other names, the category name is copied even when no code was chosen.
            CurInterPlanView.Type = cboMdcType.Text;

            interPlan.Worker = CurInterPlanView.Worker = txtWorker.Text;
            return interPlan;
        }

        private void Clear()
        {
            txtBarCode.Text = "";
            txtChsCode.Text = "";
            nebCount.Text = "0";
            dtpInDate.Value = DateTime.Now;
            txtLicenseTitle.Text = "";
            txtName.Text = "";
            nebPrice.Text = "0";
            cboProductionFactory.Items.Clear();
            cboProductionFactory.Text = "";
            cboProductionFactory.Tag = null;
            txtStandards.Text = "";
            cboSupplyFactory.Text = "";
            cboSupplyFactory.Tag = null;
        }

        private void cboMdcType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bind sel = cboMdcType.SelectedItem as Bind;
            if (sel != null)
                cboMdcType.Tag = sel.Code;
        }

        /// <summary>
        /// Any failure in parsing or in the data calls shows a message, and the dialog stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                error.Clear();
                // Each check marks the field with the error provider and focuses it. It stops at
                // the first failure, so only one error shows at a time.
                if (txtName.Text == string.Empty)
                {
                    error.SetError(txtName, "名称不能为空值！");
                    this.txtName.Focus();
                    return;
                }
                // A count whose number is 0 ("0", "00" ...) is caught here; other text that is not
                // a number is rejected later by int.Parse.
                if (nebCount.Value == 0)
                {
                    error.SetError(nebCount, "未填写采购数量！");
                    this.nebCount.Focus();
                    return;
                }

                InterPlan addInterPlan = ToUIInterPlan();
                // The lookup uses the key as loaded, not as edited. A line opened from an existing
                // row is updated under its old key, even after a rename.
                if (interPlanFCD.IsInterPlanExistName(lblOldBarCode.Text, lblOldName.Text))
                {
                    // OK signals an update and Yes signals an insert, so the caller can tell them
                    // apart. If no row is affected, DialogResult is left unset and the dialog
                    // stays open.
                    if (interPlanFCD.UpdateInterPlan(addInterPlan, lblOldBarCode.Text, lblOldName.Text) > 0)
                        DialogResult = DialogResult.OK;
                }
                else
                {
                    if (interPlanFCD.InsertInterPlan(addInterPlan) > 0)
                    {
                        DialogResult = DialogResult.Yes;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the pinyin code from the name only while the code box is empty, so a code typed by
        /// hand is never overwritten.
        /// </summary>
        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            if (txtChsCode.Text == string.Empty)
            {
                txtChsCode.Text = Tool.ToChsCode(txtName.Text);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

            this.Close();

        }

        private void mcbProductionFactory_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (cboProductionFactory.Items.Count > 0)
                {
                    Bind bind = cboProductionFactory.Items[0] as Bind;
                    cboProductionFactory.Text = bind.Name;
                }
                else
                {
                    nebCount.Focus();
                }
            }
        }

        /// <summary>
        /// Copies the selected unit's code into Tag, which ToUIInterPlan reads as UnitCode.
        /// </summary>
        private void mcbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bind sel = cboUnit.SelectedItem as Bind;
            if (sel != null)
                cboUnit.Tag = sel.Code;
        }

        /// <summary>
        /// These editable combos hand the Tag update to ComboxChsCode.SelectTagCode instead of
        /// reading SelectedItem here.
        /// </summary>
        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionFactory.SelectTagCode();
        }

        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.SelectTagCode();
        }

        private void btnProductionFactory_Click(object sender, EventArgs e)
        {
            BaseInfoFrm frm = new BaseInfoFrm(true, "生产厂商");
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnSupplyFactory_Click(object sender, EventArgs e)
        {
            BaseInfoFrm frm = new BaseInfoFrm(true, "供应厂商");
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// The list is reloaded after the editor dialog closes, so units added there can be chosen
        /// at once. The same pattern is used for category and drug form.
        /// </summary>
        private void btnUnit_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm frm = new BaseInfoFrm(true, "单位");
                frm.ShowDialog();
                frm.Dispose();
                LoadMdcUnit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnMdcType_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm frm = new BaseInfoFrm(true, "分类");
                frm.ShowDialog();
                frm.Dispose();
                LoadMdcType();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }        
        }

        private void cboDrugForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bind sel = cboDrugForm.SelectedItem as Bind;
            if (sel != null)
                cboDrugForm.Tag = sel.Code;
        }

        private void btnDrugForm_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm frm = new BaseInfoFrm(true, "剂型");
                frm.ShowDialog();
                frm.Dispose();
                LoadMdcDrugForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        Label lblBarCode;
        Label lblTypeCode;
        Label lblName;
        Label lblChsCode;
        Label lblPrice;
        Label lblUnit;
        Label lblLicenseTitle;
        Label lblStandards;
        Label lblProductionFactory;
        Label lblSupplyFactory;
        Label lblInDate;
        Label lblCount;
        CalmeVik.GBMMS.Ctrl.EditNumBox nebCount;

        CalmeVik.GBMMS.Ctrl.EditNumBox nebPrice;

        ImageList imlTable;
        Button btnCancel;
        Button btnSave;

        CalmeVik.GBMMS.Ctrl.TextBoxComm txtBarCode;
        CalmeVik.GBMMS.Ctrl.TextBoxComm txtChsCode;
        CalmeVik.GBMMS.Ctrl.TextBoxComm txtLicenseTitle;
        CalmeVik.GBMMS.Ctrl.TextBoxComm txtStandards;
        ErrorProvider error;
        CalmeVik.GBMMS.Ctrl.TextBoxComm txtName;
        GroupBox groupBox1;
        DateTimePicker dtpInDate;
        CalmeVik.GBMMS.Ctrl.Combox cboMdcType;
        CalmeVik.GBMMS.Ctrl.Combox cboUnit;
        Button btnProductionFactory;
        ImageList imlTreeNode;
        Button btnSupplyFactory;
        Button btnUnit;
        Button btnMdcType;
        Label lblDrugForm;
        CalmeVik.GBMMS.Ctrl.Combox cboDrugForm;
        Button btnDrugForm;
        CalmeVik.GBMMS.Ctrl.TextBoxComm txtWorker;
        Label lblWorker;
        ComboxChsCode cboProductionFactory;
        ComboxChsCode cboSupplyFactory;
        /// <summary>
        /// Hidden carriers of the original name and bar code, which ShowData sets and btnSave_Click
        /// uses as the lookup key.
        /// </summary>
        Label lblOldName;
        Label lblOldBarCode;
    }
}

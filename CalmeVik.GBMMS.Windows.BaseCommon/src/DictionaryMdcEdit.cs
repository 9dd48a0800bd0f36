/*
 * Edits one drug dictionary entry in a dialog. The constructor builds the controls, then Init
 * fills the unit and drug-form lists, copies the passed view into the fields, and runs the
 * permission lookup. Each combo box keeps the display name in Text and the code in Tag, and the
 * selection handlers keep Tag current. On save, ToUIDictionaryMdc builds a model from the fields
 * and copies the same values into the public CurDictionaryMdcView. The record is then updated or
 * inserted, depending on whether its number is "0".
 */
using System;
using System.Collections.Generic;
using System.Data;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Windows.BaseCommon
{
    public partial class DictionaryMdcEdit : Form
    {

        private const string DEFALT_DATE = "0001-01-01";

        #region Properties
        /// <summary>
        /// Facade used by btnSave_Click for the max-number query, Insert and Update.
        /// </summary>
        BaseInfoFCD baseInfoFCD = new BaseInfoFCD();

        /// <summary>
        /// Starts as a new view, not the one passed to the constructor. It only receives values in
        /// ToUIDictionaryMdc and btnSave_Click, so any field those methods skip keeps its default.
        /// </summary>
        public DictionaryMdcView CurDictionaryMdcView = new DictionaryMdcView();
        #endregion

        #region Constructors
        public DictionaryMdcEdit(DictionaryMdcView editDictionaryMdc)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because Init writes to the controls that method
            // creates.
            Init(editDictionaryMdc);
        }

        #endregion

        #region Methods
        /// <summary>
        /// 权限控制
        /// </summary>
        private void CheckPermission()
        {
            UserFCD userFCD = new UserFCD();
            DataTable permissionTable = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X11");
            
        }

        private void LoadMdcUnit()
        {
            // Clearing first keeps repeated loads from adding the same items twice; Code and Name
            // are read from the items this facade call returns.
            cboUnit.Items.Clear();
            cboUnit.ValueMember = "Code";
            cboUnit.DisplayMember = "Name";
            cboUnit.Items.AddRange(CommonFCD.GetMdsUnit());
            cboDrugForm.Items.Clear();
            cboDrugForm.ValueMember = "Code";
            cboDrugForm.DisplayMember = "Name";
            cboDrugForm.Items.AddRange(CommonFCD.GetMdsDrugForm());
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(DictionaryMdcView dictionaryMdc)
        {
            //往combobox添加
            this.LoadMdcUnit();
            // The designer gives this combo the Simple style, so its height is fixed here to keep
            // it at one line.
            cboProductionFactory.Height = 20;

            // Runs after the lists are loaded so that setting Text can match an existing item.
            this.ShowData(dictionaryMdc);

            this.CheckPermission();
        }

        private void ShowData(DictionaryMdcView dictionaryMdc)
        {
            txtBarCode.Text = dictionaryMdc.BarCode;
            txtChsCode.Text = dictionaryMdc.ChsCode;
            txtLicenseTitle.Text = dictionaryMdc.LicenseTitle;
            txtName.Text = dictionaryMdc.Name;
            cboProductionFactory.Text = dictionaryMdc.ProductionFactory;
            cboProductionFactory.Tag = dictionaryMdc.ProductionFactoryCode;
            txtStandards.Text = dictionaryMdc.Standards;
            // On a DropDownList combo, setting Text can select a matching item and fire the
            // selection handler, which writes that item's code to Tag. The next line then sets Tag
            // from the view, so the stored code is the one that stays.
            cboUnit.Text = dictionaryMdc.Unit;
            cboUnit.Tag = dictionaryMdc.UnitCode;
            cboDrugForm.Text = dictionaryMdc.DrugForm;
            cboDrugForm.Tag = dictionaryMdc.DrugFormCode;
            // A number of 0 marks a new record; btnSave_Click tests for it as the text "0".
            txtNo.Text = dictionaryMdc.No.ToString();
        }

        /// <summary>
        /// 返回DictionaryMdc
        /// </summary>
        private DictionaryMdc ToUIDictionaryMdc()
        {
            DictionaryMdc stcDictionaryMdc = new DictionaryMdc();
            // int.Parse throws if the label is empty or not numeric; btnSave_Click catches the
            // exception and shows its message.
            stcDictionaryMdc.No = int.Parse(txtNo.Text);
            stcDictionaryMdc.BarCode = CurDictionaryMdcView.BarCode = txtBarCode.Text;
            stcDictionaryMdc.ChsCode = CurDictionaryMdcView.ChsCode = txtChsCode.Text;
            stcDictionaryMdc.LicenseTitle = CurDictionaryMdcView.LicenseTitle = txtLicenseTitle.Text;
            stcDictionaryMdc.Name = CurDictionaryMdcView.Name = txtName.Text;
            // A null Tag means no code was picked, so an empty code is stored and the view's
            // display name is left unchanged.
            if (cboProductionFactory.Tag == null)
            {
                stcDictionaryMdc.ProductionFactoryCode = CurDictionaryMdcView.ProductionFactoryCode = "";
            }
            else
            {
                CurDictionaryMdcView.ProductionFactory = cboProductionFactory.Text;
                // The "as string" cast yields null if Tag holds anything other than a string.
                stcDictionaryMdc.ProductionFactoryCode = CurDictionaryMdcView.ProductionFactoryCode = cboProductionFactory.Tag as string;
            }
            stcDictionaryMdc.Standards = CurDictionaryMdcView.Standards = txtStandards.Text;
            if (cboUnit.Tag == null)
            {
                stcDictionaryMdc.UnitCode = CurDictionaryMdcView.UnitCode = "";
            }
            else
            {
                stcDictionaryMdc.UnitCode = CurDictionaryMdcView.UnitCode = cboUnit.Tag as string;
                CurDictionaryMdcView.Unit = cboUnit.Text;
            }

            if (cboDrugForm.Tag == null)
            {
                stcDictionaryMdc.DrugFormCode = CurDictionaryMdcView.DrugFormCode = "";
            }
            else
            {
                stcDictionaryMdc.DrugFormCode = CurDictionaryMdcView.DrugFormCode = cboDrugForm.Tag as string;
                CurDictionaryMdcView.DrugForm = cboDrugForm.Text;
            }

            return stcDictionaryMdc;
        }

        /// <summary>
        /// Resets the text fields and the manufacturer combo, but leaves the unit and drug-form
        /// combos as they are.
        /// </summary>
        private void Clear()
        {
            txtBarCode.Text = "";
            txtChsCode.Text = "";
            txtLicenseTitle.Text = "";
            txtName.Text = "";
            cboProductionFactory.Items.Clear();
            cboProductionFactory.Text = "";
            cboProductionFactory.Tag = null;
            txtStandards.Text = "";
            txtNo.Text = "";
        }
        #endregion
        #region Events
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Name is the only required field; the error mark and the focus point the user to
                // it before any model is built.
                if (txtName.Text == string.Empty)
                {
                    error.SetError(txtName, "名称不能为空值！");
                    txtName.Focus();
                    return;
                }
                // Removes a mark left by an earlier failed save.
                error.SetError(txtName, "");
                DictionaryMdc stcDictionaryMdc = this.ToUIDictionaryMdc();

                if (!txtNo.Text.Equals("0"))
                {
                    // The dialog closes with OK only if at least one row was updated; otherwise it
                    // stays open.
                    if (baseInfoFCD.Update(stcDictionaryMdc) > 0)    //已经存在的信息
                        DialogResult = DialogResult.OK;
                }
                else
                {
                    // Example: if the highest existing number is 57, the new record and the view
                    // both get 58.
                    CurDictionaryMdcView.No = stcDictionaryMdc.No = baseInfoFCD.GetDictionaryMdcMaxNo() + 1;  //当前编号加一
                    if (baseInfoFCD.Insert(stcDictionaryMdc) > 0)    //新增药品信息
                    {
                        // Yes tells an insert apart from the OK returned by an update.
                        DialogResult = DialogResult.Yes;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Fills the code from the name only when the code box is empty, so a code the user
            // typed is kept.
            if (txtChsCode.Text == string.Empty)
                txtChsCode.Text = Tool.ToChsCode(txtName.Text);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 厂家按Enter自动选择第一项
        /// </summary>
        private void mcbProductionFactory_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter copies the first listed manufacturer's name into the box.
            if (e.KeyCode == Keys.Return)
            {
                if (cboProductionFactory.Items.Count > 0)
                {
                    Bind bind = cboProductionFactory.Items[0] as Bind;
                    cboProductionFactory.Text = bind.Name;
                }
            }
        }

        private void mcbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bind bind = cboUnit.SelectedItem as Bind;
            // When no item is selected, SelectedItem is null and Tag keeps its previous code.
            if (bind != null) cboUnit.Tag = bind.Code;
        }

        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionFactory.SelectTagCode();
        }

        private void cboDrugForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bind bind = cboDrugForm.SelectedItem as Bind;
            if (bind != null) cboDrugForm.Tag = bind.Code;
        }

        #endregion
    }
}

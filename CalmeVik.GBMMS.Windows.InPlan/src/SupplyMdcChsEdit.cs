/*
 * Edits one supplied herbal-medicine record: the constructor fills the fields from a
 * SupplyMdcChsView, and btnSave_Click checks them, builds a SupplyMdcChs with ToUISupplyMdcChs and
 * inserts it when lblID holds "0" or updates it otherwise. A search box, cboChsCode, looks up
 * dictionary rows by the code typed and pressing Enter; picking a row fills name, code, production
 * area, standards and unit. Supplier, production area and unit keep their codes in each control's
 * Tag, while Text holds the shown name. ToUISupplyMdcChs also copies every saved value into the
 * public SelectSupplyMdcChs, so the caller can read what was stored after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Windows.BaseCommon;

namespace CalmeVik.GBMMS.Windows.InPlan
{
    public partial class SupplyMdcChsEdit : Form
    {
        /// <summary>
        /// Stored dates before this are treated as unset in ShowData, and the picker shows today
        /// instead.
        /// </summary>
        private const string DEFALT_DATE = "1753-01-01";
        /// <summary>
        /// Filled by ToUISupplyMdcChs during a save; before that it is a new, empty view and not
        /// the one passed to the constructor.
        /// </summary>
        public SupplyMdcChsView SelectSupplyMdcChs = new SupplyMdcChsView();
        private InterPlanFCD interPlanFCD = new InterPlanFCD();
        /// <summary>
        /// True only while a DataTable is being bound to cboChsCode, so
        /// cboChsCode_SelectedIndexChanged ignores the selection the binding itself makes.
        /// </summary>
        private bool isBindingChsCode = false;
        
        public SupplyMdcChsEdit(SupplyMdcChsView supplyMdcChs)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes into the controls created there.
            Init(supplyMdcChs);
        }

        private void Init(SupplyMdcChsView supplyMdcChs)
        {
            txtName.BackColor = GBMMSColor.Info;
            cboSupplyFactory.BackColor = GBMMSColor.Info;
            nebPrice.BackColor = GBMMSColor.Info;
            // Units are loaded before ShowData so the unit text it sets can match an item in the
            // list.
            LoadMdcUnit();
            ShowData(supplyMdcChs);

            cboSupplyFactory.Height = 20;
            cboProductionArea.Height = 20;
            // An ID of "0" marks a new record; only then can the user tick "continue adding" and
            // keep the form open after saving.
            if (supplyMdcChs.ID.Equals("0"))
            {
                chkReAdd.Visible = true;
            }
        }
        /// <summary>
        /// 装载药品单位
        /// </summary>
        private void LoadMdcUnit()
        {
            // Also called after the unit dialog closes, so the list is emptied first and not
            // appended twice.
            cboUnit.Items.Clear();
            cboUnit.ValueMember = "Code";
            cboUnit.DisplayMember = "Name";
            cboUnit.Items.AddRange(CommonFCD.GetMdsChsUnit());
        }
        /// <summary>
        /// 清空窗体
        /// </summary>
        private void Clear()
        {
            // Resets lblID to "0", so a save after this is an insert. The supplier combo is not
            // touched, so with "continue adding" the supplier stays for the next entry.
            lblID.Text = "0";
            txtName.Text = "";
            txtChsCode.Text = "";
            cboProductionArea.Text = "";
            cboProductionArea.Tag = "";
            txtStandards.Text = "";
            // Tag is cleared by hand because it is written only by cboUnit_SelectedIndexChanged,
            // which does nothing when the selection is empty.
            cboUnit.SelectedIndex = -1;
            cboUnit.Tag = "";            
            nebPrice.Text ="0";
            dtpInDate.Value = System.DateTime.Now.Date;
        }

        private void ShowData(SupplyMdcChsView supplyMdcChs)
        {
            lblID.Text = supplyMdcChs.ID;
            txtName.Text = supplyMdcChs.Name;
            cboSupplyFactory.Text = supplyMdcChs.SupplyFactory;
            cboSupplyFactory.Tag = supplyMdcChs.SupplyFactoryCode;
            
            txtChsCode.Text = supplyMdcChs.ChsCode;
            cboProductionArea.Text = supplyMdcChs.ProductionArea;
            cboProductionArea.Tag = supplyMdcChs.ProductionAreaCode;
            
            txtStandards.Text =supplyMdcChs.Standards;
            cboUnit.Text = supplyMdcChs.Unit;
            nebPrice.Text = supplyMdcChs.Price.ToString();

            // For example a view whose LoginDate was never set holds year 1, which is earlier, so
            // today's date is shown.
            if (supplyMdcChs.LoginDate < DateTime.Parse(DEFALT_DATE))
            {
                dtpInDate.Value = System.DateTime.Now.Date;
            }
            else
            {
                dtpInDate.Value = supplyMdcChs.LoginDate;
            }
            
        }

        private SupplyMdcChs ToUISupplyMdcChs()
        {
            SupplyMdcChs supplyMdcChs = new SupplyMdcChs();

            // This one variable carries each value in turn, first into the new record and then
            // into SelectSupplyMdcChs.
            string id;

            supplyMdcChs.ID = id = lblID.Text;
            SelectSupplyMdcChs.ID = id;

            supplyMdcChs.Name = id = txtName.Text;
            SelectSupplyMdcChs.Name = id;

            // With no Tag the code is saved as "" and the shown name in SelectSupplyMdcChs keeps
            // its old value; with a Tag the name is copied too. Production area and unit below
            // follow the same rule. A Tag that is not a string gives null through "as".
            bool isTagEmpty = cboSupplyFactory.Tag == null;
            if (isTagEmpty)
            {
                supplyMdcChs.SupplyFactoryCode = id = "";
                SelectSupplyMdcChs.SupplyFactoryCode = id;
            }
            else
            {
                supplyMdcChs.SupplyFactoryCode = id = cboSupplyFactory.Tag as string;
                SelectSupplyMdcChs.SupplyFactoryCode = id;

                SelectSupplyMdcChs.SupplyFactory = cboSupplyFactory.Text;
            }

            supplyMdcChs.ChsCode = id = txtChsCode.Text;
            SelectSupplyMdcChs.ChsCode = id;

            isTagEmpty = cboProductionArea.Tag == null;
            if (isTagEmpty)
            {
                supplyMdcChs.ProductionAreaCode = id = "";
                SelectSupplyMdcChs.ProductionAreaCode = id;
            }
            else
            {
                supplyMdcChs.ProductionAreaCode = id = cboProductionArea.Tag as string;
                SelectSupplyMdcChs.ProductionAreaCode = id;
                SelectSupplyMdcChs.ProductionArea = cboProductionArea.Text;
            }
                                    
            supplyMdcChs.Standards = id = txtStandards.Text;
            SelectSupplyMdcChs.Standards = id;

            isTagEmpty = cboUnit.Tag == null;
            if (isTagEmpty)
            {
                supplyMdcChs.UnitCode = id = "";
                SelectSupplyMdcChs.UnitCode = id;
            }
            else
            {
                supplyMdcChs.UnitCode = id = cboUnit.Tag as string;
                SelectSupplyMdcChs.UnitCode = id;
                SelectSupplyMdcChs.Unit = cboUnit.Text;
            }

            // Convert.ToSingle throws on text that is not a number; btnSave_Click catches it and
            // shows the message.
            SelectSupplyMdcChs.Price = supplyMdcChs.Price = Convert.ToSingle(nebPrice.Text);
            SelectSupplyMdcChs.LoginDate = supplyMdcChs.LoginDate = dtpInDate.Value;

            return supplyMdcChs;
        }
        /// <summary>
        /// Enter does one of two things. If a result row is selected, the form is filled from it
        /// and the list is emptied and collapsed. Otherwise the typed text, if not empty, is sent
        /// to GetDictionaryMdcChsByChs and the rows are bound as the new list. Other keys change
        /// nothing here.
        /// </summary>
        private void cboChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Application.DoEvents();
                if (e.KeyCode == Keys.Enter)
                {
                    DataRowView view = cboChsCode.SelectedItem as DataRowView;
                    if (view != null)
                    {
                        // Clear runs first so the ID goes back to "0" and the price to "0";
                        // filling from the dictionary therefore starts a new record.
                        Clear();
                        txtName.Text = view["Name"].ToString();
                        txtChsCode.Text = view["ChsCode"].ToString();                        
                        cboProductionArea.Text = view["ProductionArea"].ToString();
                        cboProductionArea.Tag = view["ProductionAreaCode"].ToString();
                        txtStandards.Text = view["Standards"].ToString();
                        cboUnit.Text = view["Unit"].ToString();
                        dtpInDate.Value = System.DateTime.Now.Date;
                        cboChsCode.Height = 20;
                        cboChsCode.DataSource = null;
                        cboChsCode.Items.Clear();
                        cboChsCode.Text = "";
                        
                    }
                    else
                    {
                        InterPlanFCD interPlanClient = new InterPlanFCD();
                        if (cboChsCode.Text != "")
                        {
                            cboChsCode.DataSource = null;
                            cboChsCode.Items.Clear();
                            DataTable dt = interPlanClient.GetDictionaryMdcChsByChs(cboChsCode.Text);

                            cboChsCode.ValueMember = "No";
                            cboChsCode.DisplayMember = "Name";
                            isBindingChsCode = true;
                            cboChsCode.DataSource = dt;
                            isBindingChsCode = false;
                            if (cboChsCode.Items.Count == 0)
                            {
                                cboChsCode.Height = 20;
                            }
                            else
                            {
                                // The list grows to 115 pixels to show the rows found and stays at
                                // 20 when none are found.
                                cboChsCode.Height = 115;
                            }
                            // Binding selects the first row; the flag above keeps
                            // SelectedIndexChanged from filling the form then, and clearing the
                            // selection leaves the choice to the user.
                            cboChsCode.SelectedItem = null;                            
                        }
                    }                    
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Opens the production-area list as a modal dialog; this form reloads nothing when it
        /// closes.
        /// </summary>
        private void btnProductionFactory_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm productionFactoryLs = new BaseInfoFrm(false, "产地");
                productionFactoryLs.ShowDialog();
                productionFactoryLs.Dispose();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSupplyFactory_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm SupplyFactoryLs = new BaseInfoFrm(false, "供应厂商");
                SupplyFactoryLs.ShowDialog();
                SupplyFactoryLs.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnUnit_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm UnitLs = new BaseInfoFrm(false, "单位");
                UnitLs.ShowDialog();
                UnitLs.Dispose();
                // Reloads units after the dialog, so units added there can be chosen at once.
                LoadMdcUnit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboUnit.SelectedItem != null)
            {
                // Items come from CommonFCD.GetMdsChsUnit and are read as Bind; the chosen Code
                // goes into Tag, and ToUISupplyMdcChs saves it as UnitCode.
                Bind data = cboUnit.SelectedItem as Bind;
                cboUnit.Tag = data.Code;
            }
        }

        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionArea.SelectTagCode();
        }

        

        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.SelectTagCode();
        }

        private void cboChsCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // An apostrophe is swallowed, so it never reaches the search text passed to
            // GetDictionaryMdcChsByChs.
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
                return;
            }
            base.OnKeyPress(e);
            
        }

        /// <summary>
        /// Unlike the Enter path, a click does not call Clear first, so the current ID and price
        /// stay on the form.
        /// </summary>
        private void cboChsCode_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView view = cboChsCode.SelectedItem as DataRowView;
                if (view != null)
                {
                    txtName.Text = view["Name"].ToString();
                    txtChsCode.Text = view["ChsCode"].ToString();
                    cboProductionArea.Text = view["ProductionArea"].ToString();
                    cboProductionArea.Tag = view["ProductionAreaCode"].ToString();
                    txtStandards.Text = view["Standards"].ToString();
                    cboUnit.Text = view["Unit"].ToString();
                    dtpInDate.Value = System.DateTime.Now.Date;
                    cboChsCode.Height = 20;
                    cboChsCode.SelectedItem = null;
                    cboChsCode.Text = "";
                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }      
        }

        /// <summary>
        /// Leaving the search box throws away its results and text, so each search starts again
        /// from an empty list.
        /// </summary>
        private void cboChsCode_Leave(object sender, EventArgs e)
        {
            cboChsCode.Height = 20;
            cboChsCode.SelectedItem = null;
            cboChsCode.DataSource = null;
            cboChsCode.Items.Clear();
            cboChsCode.Text = "";            
        }

        private void cboChsCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While binding, the first row is selected for a moment; this skips it, and the form
            // is filled only for a row the user picks.
            if (isBindingChsCode)
            {
                return;
            }
            try
            {
                DataRowView view = cboChsCode.SelectedItem as DataRowView;
                if (view != null)
                {
                    Clear();
                    txtName.Text = view["Name"].ToString();
                    txtChsCode.Text = view["ChsCode"].ToString();
                    cboProductionArea.Text = view["ProductionArea"].ToString();
                    cboProductionArea.Tag = view["ProductionAreaCode"].ToString();
                    txtStandards.Text = view["Standards"].ToString();
                    cboUnit.Text = view["Unit"].ToString();
                    dtpInDate.Value = System.DateTime.Now.Date;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }   
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Fields are checked in order (name, supplier, price), and the first one that
                // fails gets the error mark and ends the save.
                error.Clear();
                if (txtName.Text == string.Empty)
                {
                    error.SetError(txtName, "名称不能为空值！");
                    txtName.Focus();
                    return;
                }
                // Both sides of "|" are evaluated, which is safe here because comparing Text never
                // throws when Tag is null.
                if (cboSupplyFactory.Tag == null | cboSupplyFactory.Text == "")
                {                    
                    error.SetError(cboSupplyFactory, "未选择供应厂商！");
                    return;
                }

                // Tag is not null at this point, since the check above returns in that case, so
                // ToString is safe.
                if (cboSupplyFactory.Tag.ToString() == "" | cboSupplyFactory.Text == "")
                {
                    error.SetError(cboSupplyFactory, "未选择供应厂商！");
                    return;
                }

                // A price whose number is 0 ("0", "0.0000" ...) is refused.
                if (nebPrice.Value == 0)
                {
                    error.SetError(nebPrice, "进价不能为空值！");
                    nebPrice.Focus();
                    return;
                }
                
                SupplyMdcChs supplyMdcChs = ToUISupplyMdcChs();

                // A new record with "continue adding" ticked is inserted and the form is cleared
                // but stays open; any other insert or update sets DialogResult.OK, which closes
                // the modal form.
                if (lblID.Text.Equals("0"))
                {
                    interPlanFCD.InsertSupplyMdcChs(supplyMdcChs);
                    Clear();
                    if (!chkReAdd.Checked)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                   
                }
                else
                {
                    interPlanFCD.UpdateSupplyMdcChs(supplyMdcChs);
                    Clear();
                    this.DialogResult = DialogResult.OK;
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the form without DialogResult.OK, so the caller treats it as cancelled.
            this.Close();
        }

        /// <summary>
        /// Opens the dictionary list dialog; the search box queries again on the next Enter, so
        /// nothing is reloaded here.
        /// </summary>
        private void btnDictionary_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm dictionaryLs = new BaseInfoFrm(false, "字典目录");
                dictionaryLs.ShowDialog();
                dictionaryLs.Dispose();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        
    }
}

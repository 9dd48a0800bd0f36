/*
 * A supplier's contact and licence details (SupplyFactoryMdc for Western medicines,
 * SupplyFactoryMdcChs for herbal ones), read and saved through BaseInfoFCD. Opened from the purchase
 * plan (read only) and from supply registration (editable).
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Windows.BaseCommon
{
    /// <summary>
    /// Supplier detail form built entirely in code: isMdc picks the Western-medicine or herbal
    /// facade calls for both loading and saving, and isEdit decides whether the fields can be
    /// changed and whether Save is shown.
    /// </summary>
    public class frmSupplyFactoryInfo : Form
    {
        /// <summary>
        /// The model's stand-in for "no date".
        /// </summary>
        private static readonly DateTime NO_DATE = DateTime.Parse("1573-1-1");

        private BaseInfoFCD baseInfoFCD = new BaseInfoFCD();
        /// <summary>
        /// Key used for loading, for the existence check and as SupplyFactoryCode in the saved
        /// model.
        /// </summary>
        private string supplyFactoryCode;
        private bool isMdc;

        private TextBox txtUnitName, txtContactPerson, txtTelephone, txtAddress, txtLicenceName, txtLicenceID,
            txtRegisterNo, txtRegisterCash, txtRegisterPerson, txtGSPNo, txtManageRange, txtMemo;
        private DateTimePicker dtpLicenceSendDate, dtpLicenceEnableDate, dtpRegisterDate, dtpGSPEnableDate, dtpFirstManageDate;
        private Button btnSave;
        private Button btnCancel;

        /// <param name="supplyFactoryCode">供应厂商编码</param>
        /// <param name="supplyFactory">供应厂商名称</param>
        /// <param name="isMdc">true: 药品, false: 中药</param>
        /// <param name="isEdit">true: 可修改保存</param>
        public frmSupplyFactoryInfo(string supplyFactoryCode, string supplyFactory, bool isMdc, bool isEdit)
        {
            // The fields are set before InitializeComponent and ShowData, which use them to build
            // the controls and choose the query.
            this.supplyFactoryCode = supplyFactoryCode;
            this.isMdc = isMdc;
            InitializeComponent();
            this.Text = "供应厂商信息 - " + supplyFactory;
            this.btnSave.Visible = isEdit;
            // With no code there is nothing to key the record on, so Save stays disabled even in
            // edit mode.
            this.btnSave.Enabled = !string.IsNullOrEmpty(supplyFactoryCode);
            // This loop reaches every input because AddText and AddDate add them straight to the
            // form's Controls rather than to a panel; the buttons match neither type and are left
            // alone.
            foreach (Control control in this.Controls)
            {
                if (control is TextBox) ((TextBox)control).ReadOnly = !isEdit;
                if (control is DateTimePicker) control.Enabled = isEdit;
            }
            // A load failure is reported but does not stop the form from opening; the fields
            // filled before the error keep their values.
            try
            {
                ShowData(supplyFactory);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowData(string supplyFactory)
        {
            DataTable dt = isMdc ? baseInfoFCD.GetSupplyFactoryInfo(supplyFactoryCode) : baseInfoFCD.GetSupplyFactoryInfoChs(supplyFactoryCode);
            // With no stored row, only the unit name is filled, from the caller's name, so a save
            // then inserts a new record.
            if (dt.Rows.Count == 0)
            {
                this.txtUnitName.Text = supplyFactory;
                return;
            }
            DataRow row = dt.Rows[0];
            // A blank or DBNull UnitName converts to "" and falls back to the caller's name.
            this.txtUnitName.Text = row["UnitName"].ToString() == "" ? supplyFactory : row["UnitName"].ToString();
            this.txtContactPerson.Text = row["ContactPerson"].ToString();
            this.txtTelephone.Text = row["Telephone"].ToString();
            this.txtAddress.Text = row["Address"].ToString();
            this.txtLicenceName.Text = row["LicenceName"].ToString();
            this.txtLicenceID.Text = row["LicenceID"].ToString();
            this.txtRegisterNo.Text = row["RegisterNo"].ToString();
            this.txtRegisterCash.Text = row["RegisterCash"].ToString();
            this.txtRegisterPerson.Text = row["RegisterPerson"].ToString();
            this.txtGSPNo.Text = row["GSPNo"].ToString();
            this.txtManageRange.Text = row["ManageRange"].ToString();
            this.txtMemo.Text = row["Memo"].ToString();
            SetDate(this.dtpLicenceSendDate, row["LicenceSendDate"]);
            SetDate(this.dtpLicenceEnableDate, row["LicenceEnableDate"]);
            SetDate(this.dtpRegisterDate, row["RegisterDate"]);
            SetDate(this.dtpGSPEnableDate, row["GSPEnableDate"]);
            SetDate(this.dtpFirstManageDate, row["FirstManageDate"]);
        }

        /// <summary>
        /// The picker is checked only for a value that parses as a date and is not before its
        /// MinDate; setting Value below MinDate would throw, so such values leave it unchecked
        /// instead.
        /// </summary>
        private static void SetDate(DateTimePicker picker, object value)
        {
            DateTime date;
            if (value != null && value != DBNull.Value && DateTime.TryParse(value.ToString(), out date) && date >= picker.MinDate)
            {
                picker.Value = date;
                picker.Checked = true;
            }
            else
            {
                picker.Checked = false;
            }
        }

        /// <summary>
        /// An unchecked picker yields NO_DATE; a checked one yields only the date part, with the
        /// time removed.
        /// </summary>
        private static DateTime GetDate(DateTimePicker picker)
        {
            return picker.Checked ? picker.Value.Date : NO_DATE;
        }

        /// <summary>
        /// Both supplier kinds are saved through this one SupplyFactoryMdc model; RegisterCash is
        /// passed on as raw text, without any check that it is a number.
        /// </summary>
        private SupplyFactoryMdc ToSupplyFactoryMdc()
        {
            SupplyFactoryMdc sfMdc = new SupplyFactoryMdc();
            sfMdc.SupplyFactoryCode = supplyFactoryCode;
            sfMdc.UnitName = this.txtUnitName.Text;
            sfMdc.ContactPerson = this.txtContactPerson.Text;
            sfMdc.Telephone = this.txtTelephone.Text;
            sfMdc.Address = this.txtAddress.Text;
            sfMdc.LicenceName = this.txtLicenceName.Text;
            sfMdc.LicenceID = this.txtLicenceID.Text;
            sfMdc.RegisterNo = this.txtRegisterNo.Text;
            sfMdc.RegisterCash = this.txtRegisterCash.Text;
            sfMdc.RegisterPerson = this.txtRegisterPerson.Text;
            sfMdc.GSPNo = this.txtGSPNo.Text;
            sfMdc.ManageRange = this.txtManageRange.Text;
            sfMdc.Memo = this.txtMemo.Text;
            sfMdc.LicenceSendDate = GetDate(this.dtpLicenceSendDate);
            sfMdc.LicenceEnableDate = GetDate(this.dtpLicenceEnableDate);
            sfMdc.RegisterDate = GetDate(this.dtpRegisterDate);
            sfMdc.GSPEnableDate = GetDate(this.dtpGSPEnableDate);
            sfMdc.FirstManageDate = GetDate(this.dtpFirstManageDate);
            return sfMdc;
        }

        /// <summary>
        /// Works as an upsert: the existence check for the chosen kind decides between the update
        /// and insert calls, and the form closes with OK only if no exception was raised.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SupplyFactoryMdc sfMdc = ToSupplyFactoryMdc();
                if (isMdc)
                {
                    if (baseInfoFCD.IsExistSupplyFactory(supplyFactoryCode))
                        baseInfoFCD.UpdateALL(sfMdc);
                    else
                        baseInfoFCD.InsertALL(sfMdc);
                }
                else
                {
                    if (baseInfoFCD.IsExistSupplyFactoryChs(supplyFactoryCode))
                        baseInfoFCD.UpdateALLChs(sfMdc);
                    else
                        baseInfoFCD.InsertALLChs(sfMdc);
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lays out a two-column grid, 300 px per column and 30 px per row; for example, column 1,
        /// row 3 puts the label at (308, 106) and the box at (408, 102). A width of 480 spans both
        /// columns.
        /// </summary>
        private TextBox AddText(string label, int column, int row, int width)
        {
            int x = 8 + column * 300, y = 12 + row * 30;
            Label lbl = new Label();
            lbl.Text = label;
            lbl.AutoSize = true;
            lbl.Location = new Point(x, y + 4);
            TextBox txt = new TextBox();
            txt.Location = new Point(x + 100, y);
            txt.Size = new Size(width, 21);
            this.Controls.Add(lbl);
            this.Controls.Add(txt);
            return txt;
        }

        /// <summary>
        /// Uses the same grid as AddText; ShowCheckBox supplies the Checked state that SetDate and
        /// GetDate use to mark a date as present or absent.
        /// </summary>
        private DateTimePicker AddDate(string label, int column, int row)
        {
            int x = 8 + column * 300, y = 12 + row * 30;
            Label lbl = new Label();
            lbl.Text = label;
            lbl.AutoSize = true;
            lbl.Location = new Point(x, y + 4);
            DateTimePicker dtp = new DateTimePicker();
            dtp.Format = DateTimePickerFormat.Short;
            dtp.ShowCheckBox = true;
            dtp.Location = new Point(x + 100, y);
            dtp.Size = new Size(180, 21);
            this.Controls.Add(lbl);
            this.Controls.Add(dtp);
            return dtp;
        }

        /// <summary>
        /// Rows 0 to 10 end at y 342 (row 10 starts at 312), so the buttons at y 345 sit below
        /// them; only CancelButton is set, so Esc closes with Cancel while Enter does not save.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.txtUnitName = AddText("单位名称", 0, 0, 480);
            this.txtContactPerson = AddText("联系人", 0, 1, 180);
            this.txtTelephone = AddText("电话", 1, 1, 180);
            this.txtAddress = AddText("地址", 0, 2, 480);
            this.txtLicenceName = AddText("许可证名称", 0, 3, 180);
            this.txtLicenceID = AddText("许可证号", 1, 3, 180);
            this.dtpLicenceSendDate = AddDate("发证日期", 0, 4);
            this.dtpLicenceEnableDate = AddDate("许可证有效期", 1, 4);
            this.txtRegisterNo = AddText("营业执照号", 0, 5, 180);
            this.txtRegisterCash = AddText("注册资金", 1, 5, 180);
            this.txtRegisterPerson = AddText("法人代表", 0, 6, 180);
            this.dtpRegisterDate = AddDate("执照有效期", 1, 6);
            this.txtGSPNo = AddText("GSP证书号", 0, 7, 180);
            this.dtpGSPEnableDate = AddDate("GSP有效期", 1, 7);
            this.dtpFirstManageDate = AddDate("首营日期", 0, 8);
            this.txtManageRange = AddText("经营范围", 0, 9, 480);
            this.txtMemo = AddText("备注", 0, 10, 480);

            this.btnSave = new Button();
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Size = new Size(80, 25);
            this.btnSave.Location = new Point(400, 345);
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel = new Button();
            this.btnCancel.Text = "关闭(&C)";
            this.btnCancel.Size = new Size(80, 25);
            this.btnCancel.Location = new Point(500, 345);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);

            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(600, 380);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmSupplyFactoryInfo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Collects one stock receipt voucher in a modal form and writes it through InStorageFCD to one of
 * two voucher stores, chosen once by the isMdc flag. The true branch uses the Mdc methods,
 * supplier type 'X' and an "RX" ID prefix; the false branch uses the MdcChs methods, 'Z' and "RZ".
 * Both constructors run Init first, which fills the lists and draws a fresh ID, and the edit
 * constructor then loads a row whose stored ID replaces it. On OK the controls are validated and
 * copied into a model and into CurMdcInVouchersView, and whether the ID already exists decides
 * between update and insert. The inserted-or-not state is kept only in the lblIsIN text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.BaseCommon;

namespace CalmeVik.GBMMS.Windows.EnterStorage
{
    public partial class InStorageOrder : Form
    {
        LoginFCD loginFCD = new LoginFCD();
        /// <summary>
        /// Every data access in the form goes through this one instance: loading, ID generation,
        /// duplicate-number checks and saving.
        /// </summary>
        InStorageFCD inStorageFCD = new InStorageFCD();

        /// <summary>
        /// Stays null until OK passes validation and a ToUI method runs; it then mirrors the saved
        /// model plus the type and supplier display names the model lacks, for the caller to read
        /// after DialogResult.OK.
        /// </summary>
        public MdcInVouchersView CurMdcInVouchersView;
        /// <summary>
        /// These two texts are the only record of the inserted state: ShowData writes one into
        /// lblIsIN, and the ToUI methods read it back, treating any text other than NOTIN as true.
        /// </summary>
        const string NOTIN = "未入库";
        const string IN = "已入库";

        /// <summary>
        /// Set by the constructor; it picks the table, the supplier MdcType, the ID prefix and
        /// which base-info list the buttons open.
        /// </summary>
        private bool IsMdc = true;

        public InStorageOrder(bool isMdc)
        {
            InitializeComponent();
            IsMdc = isMdc;
            Init();

            lblIsIN.Text = NOTIN;
            // With the DropDownList style, setting Text selects the matching item, here the first
            // of the four payment states.
            cboPayState.Text = "现款";
        }

        public InStorageOrder(bool isMdc, string id)
        {
            InitializeComponent();
            IsMdc = isMdc;
            // Init runs first so the combo boxes hold their items before ShowData sets their Text.
            // It also draws a new ID, which ShowData overwrites only when a row is found, so an
            // unknown id is saved as a new voucher under the fresh ID.
            Init();

            DataTable dt = new DataTable();
            if (IsMdc)
            {
                dt = inStorageFCD.GetMdcInVouchers(id);
            }
            else
            {
                dt = inStorageFCD.GetMdcChsInVouchers(id);
            }

            ShowData(dt);
        }

        /// <summary>
        /// Only the first row is read; an empty table leaves the fresh ID and the defaults from
        /// Init in place.
        /// </summary>
        private void ShowData(DataTable tbl)
        {
            if (tbl.Rows.Count > 0)
            {
                lblID.Text = tbl.Rows[0]["ID"].ToString();
                // The loaded number is also kept in the hidden lblOldVoucherNo, so
                // txtVoucherNo_Validating skips the duplicate check while the number is unchanged.
                lblOldVoucherNo.Text = txtVoucherNo.Text = tbl.Rows[0]["VoucherNo"].ToString();
                cboUser.Text = tbl.Rows[0]["InWorker"].ToString();
                txtMemo.Text = tbl.Rows[0]["Memo"].ToString();
                // A DataRow returns DBNull rather than null for a missing value, and DBNull
                // converts to an empty string, so the empty-text branches are the ones that handle
                // database nulls.
                if (tbl.Rows[0]["InStorageDate"] == null)
                {
                    dtpVoucherDate.Value = System.DateTime.Now.Date;
                }
                else
                {
                    if (tbl.Rows[0]["InStorageDate"].ToString() == "") { }
                    else
                    {
                        dtpVoucherDate.Value = System.DateTime.Parse(tbl.Rows[0]["InStorageDate"].ToString());
                    }
                }
                // This block sets the picker in every branch, so its final value is VoucherDate
                // or, when that is empty, today's date.
                if (tbl.Rows[0]["VoucherDate"] == null)
                {
                    dtpVoucherDate.Value = System.DateTime.Now.Date;
                }
                else
                {
                    if (tbl.Rows[0]["VoucherDate"].ToString() == "")
                    {
                        dtpVoucherDate.Value = System.DateTime.Now.Date;
                    }
                    else
                    {
                        dtpVoucherDate.Value = System.DateTime.Parse(tbl.Rows[0]["VoucherDate"].ToString());
                    }
                }
                cboInStorageType.Text = tbl.Rows[0]["InStorageType"].ToString();
                cboSupplyFactory.Text = tbl.Rows[0]["SupplyFactory"].ToString();
                // The supplier code goes in Tag, which btnOk_Click requires to be non-empty and
                // the ToUI methods save as SupplyFactoryCode.
                cboSupplyFactory.Tag = tbl.Rows[0]["SupplyFactoryCode"].ToString();
                cboPayState.Text = tbl.Rows[0]["PayState"].ToString();
                // bool.Parse accepts only True or False, ignoring case and surrounding spaces; any
                // other value, empty included, throws out of the constructor uncaught.
                if (bool.Parse(tbl.Rows[0]["IsIn"].ToString()))
                {
                    lblIsIN.Text = IN;
                }
                else
                {
                    lblIsIN.Text = NOTIN;
                }
            }
        }

        // 初始化
        private void Init()
        {
            cboInStorageType.BackColor = GBMMSColor.Info;
            cboSupplyFactory.BackColor = GBMMSColor.Info;
            cboSupplyFactory.Height = 20;

            dtpVoucherDate.Value = System.DateTime.Now.Date;
            if (IsMdc)
            {
                MdcSupplyFactory();
                // The prefix is "RX" plus the current date as six digits (two each for year, month
                // and day). The 'X' at index 1 is what txtVoucherNo_Validating tests to choose
                // which store to check.
                lblID.Text = inStorageFCD.GetNewMdcInVouchersID("RX" + System.DateTime.Now.ToString("yyMMdd"));
            }
            else
            {
                MdcChsSupplyFactory();
                lblID.Text = inStorageFCD.GetNewMdcChsInVouchersID("RZ" + System.DateTime.Now.ToString("yyMMdd"));
            }

            MdcInStorageType();

            cboUser.Items.Clear();
            cboUser.DisplayMember = "Name";
            cboUser.ValueMember = "ID";
            // The items are Bind objects; the ToUI methods save the selected one's Name as
            // InWorker.
            cboUser.Items.AddRange(loginFCD.GetUserInfo());     // 加载用户信息
        }

        private void MdcInStorageType()
        {

            // Clearing also drops the current selection, so after a reload the type must be picked
            // again before OK passes.
            this.cboInStorageType.Items.Clear();
            this.cboInStorageType.ValueMember = "Code";
            this.cboInStorageType.DisplayMember = "Name";
            this.cboInStorageType.Items.AddRange(CommonFCD.GetInStorageType());
        }

        private void MdcSupplyFactory()
        {
            cboSupplyFactory.MdcType = 'X';
        }

        private void MdcChsSupplyFactory()
        {
            cboSupplyFactory.MdcType = 'Z';
        }

        /// <summary>
        /// Builds the model and a fresh view together through chained assignments.
        /// ToUIMdcChsInVouchers repeats this line for line for the other model type, so a field
        /// added here must be added there too.
        /// </summary>
        private MdcInVouchers ToUIMdcInVouchers()
        {
            MdcInVouchers MdcInVouchers = new MdcInVouchers();
            this.CurMdcInVouchersView = new MdcInVouchersView();
            MdcInVouchers.ID = this.CurMdcInVouchersView.ID = lblID.Text;

            if (cboInStorageType.SelectedItem != null)
            {
                Bind bindType = this.cboInStorageType.SelectedItem as Bind;
                MdcInVouchers.InStorageTypeCode = this.CurMdcInVouchersView.InStorageTypeCode = bindType.Code;
                this.CurMdcInVouchersView.InStorageType = bindType.Name;
            }
            else
            {
                MdcInVouchers.InStorageTypeCode = this.CurMdcInVouchersView.InStorageTypeCode = "";
            }

            if (cboUser.SelectedItem != null)
            {
                Bind bindUser = this.cboUser.SelectedItem as Bind;
                MdcInVouchers.InWorker = this.CurMdcInVouchersView.InWorker = bindUser.Name;
            }
            else
            {
                // Without a selected inspector, the logged-in user's name is saved instead.
                MdcInVouchers.InWorker = this.CurMdcInVouchersView.InWorker = UserLogin.UserName;
            }

            if (lblIsIN.Text.Equals(NOTIN))
            {
                MdcInVouchers.IsIn = this.CurMdcInVouchersView.IsIn = false;
            }
            else
            {
                MdcInVouchers.IsIn = this.CurMdcInVouchersView.IsIn = true;
            }
            MdcInVouchers.Memo = this.CurMdcInVouchersView.Memo = txtMemo.Text.Trim();

            if (cboSupplyFactory.Tag != null)
            {
                // The as-cast yields null if Tag holds anything other than a string.
                MdcInVouchers.SupplyFactoryCode = this.CurMdcInVouchersView.SupplyFactoryCode = (cboSupplyFactory.Tag as string);
                this.CurMdcInVouchersView.SupplyFactory = cboSupplyFactory.Text;
            }
            else
            {
                MdcInVouchers.SupplyFactoryCode = this.CurMdcInVouchersView.SupplyFactoryCode = "";
            }

            MdcInVouchers.VoucherDate = this.CurMdcInVouchersView.VoucherDate = dtpVoucherDate.Value;
            MdcInVouchers.VoucherNo = this.CurMdcInVouchersView.VoucherNo = txtVoucherNo.Text.Trim();
            MdcInVouchers.PayState = this.CurMdcInVouchersView.PayState = cboPayState.Text;

            return MdcInVouchers;
        }

        private MdcChsInVouchers ToUIMdcChsInVouchers()
        {
            MdcChsInVouchers MdcInVouchers = new MdcChsInVouchers();
            this.CurMdcInVouchersView = new MdcInVouchersView();
            MdcInVouchers.ID = this.CurMdcInVouchersView.ID = lblID.Text;

            if (cboInStorageType.SelectedItem != null)
            {
                Bind bindType = this.cboInStorageType.SelectedItem as Bind;
                MdcInVouchers.InStorageTypeCode = this.CurMdcInVouchersView.InStorageTypeCode = bindType.Code;
                this.CurMdcInVouchersView.InStorageType = bindType.Name;
            }
            else
            {
                MdcInVouchers.InStorageTypeCode = this.CurMdcInVouchersView.InStorageTypeCode = "";
            }

            if (cboUser.SelectedItem != null)
            {
                Bind bindUser = this.cboUser.SelectedItem as Bind;
                MdcInVouchers.InWorker = this.CurMdcInVouchersView.InWorker = bindUser.Name;
            }
            else
            {
                MdcInVouchers.InWorker = this.CurMdcInVouchersView.InWorker = UserLogin.UserName;
            }

            if (lblIsIN.Text.Equals(NOTIN))
            {
                MdcInVouchers.IsIn = this.CurMdcInVouchersView.IsIn = false;
            }
            else
            {
                MdcInVouchers.IsIn = this.CurMdcInVouchersView.IsIn = true;
            }
            MdcInVouchers.Memo = this.CurMdcInVouchersView.Memo = txtMemo.Text.Trim();

            if (cboSupplyFactory.Tag != null)
            {
                MdcInVouchers.SupplyFactoryCode = this.CurMdcInVouchersView.SupplyFactoryCode = (cboSupplyFactory.Tag as string);
                this.CurMdcInVouchersView.SupplyFactory = cboSupplyFactory.Text;
            }
            else
            {
                MdcInVouchers.SupplyFactoryCode = this.CurMdcInVouchersView.SupplyFactoryCode = "";
            }

            MdcInVouchers.VoucherDate = this.CurMdcInVouchersView.VoucherDate = dtpVoucherDate.Value;
            MdcInVouchers.VoucherNo = this.CurMdcInVouchersView.VoucherNo = txtVoucherNo.Text.Trim();
            MdcInVouchers.PayState = this.CurMdcInVouchersView.PayState = cboPayState.Text;

            return MdcInVouchers;
        }

        // 确定
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing first removes marks left by an earlier click or by
                // txtVoucherNo_Validating.
                error.Clear();
                if (cboInStorageType.SelectedItem == null)
                {
                    error.SetError(cboInStorageType, "未选择入库类型！");
                    return;
                }
                // This test returns on a null Tag, which lets the next test call Tag.ToString()
                // without a null check.
                if ((cboSupplyFactory.Tag == null) | (cboSupplyFactory.Text == ""))
                {
                    error.SetError(cboSupplyFactory, "未选择供应厂商！");
                    return;
                }

                if (cboSupplyFactory.Tag.ToString() == "" | cboSupplyFactory.Text == "")
                {
                    error.SetError(cboSupplyFactory, "未选择供应厂商！");
                    return;
                }

                if (IsMdc)
                {
                    // 进口
                    MdcInVouchers MdcInVouchers = ToUIMdcInVouchers();

                    // Whether the ID already exists, not which constructor opened the form,
                    // decides between update and insert.
                    if (inStorageFCD.IsExistMdcInVouchers(MdcInVouchers.ID))
                    {
                        // DialogResult is set only when at least one row is affected, and setting
                        // it closes the modal form; a zero count leaves the form open with no
                        // message.
                        if (inStorageFCD.UpdateMdcInVouchers(MdcInVouchers) > 0)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        if (inStorageFCD.InsertMdcInVouchers(MdcInVouchers) > 0)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                }
                else
                {
                    // 国产
                    MdcChsInVouchers mdcChsInVouchers = ToUIMdcChsInVouchers();

                    if (inStorageFCD.IsExistMdcChsInVouchers(mdcChsInVouchers.ID))
                    {
                        if (inStorageFCD.UpdateMdcChsInVouchers(mdcChsInVouchers) > 0)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        if (inStorageFCD.InsertMdcChsInVouchers(mdcChsInVouchers) > 0)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in either validation or saving is shown here, and the form stays open.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // 取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way returns a Cancel result, so the caller sees no OK.
            this.Close();
        }

        private void InStorageOrder_Paint(object sender, PaintEventArgs e)
        {
            // Draws two lines at the same height, 10 pixels above the OK button: a 2-pixel white
            // one, then a 1-pixel shadow line ending 2 pixels sooner on top of it, forming an
            // etched separator.
            using (Pen penWhite = new Pen(Color.White, 2))
            using (Pen penShadow = new Pen(SystemColors.ButtonShadow))
            {
                e.Graphics.DrawLine(penWhite, new Point(5, btnOk.Top - 10), new Point(this.Width - 15, btnOk.Top - 10));
                e.Graphics.DrawLine(penShadow, new Point(5, btnOk.Top - 10), new Point(this.Width - 17, btnOk.Top - 10));
            }
        }

        private void btnSupplyFactory_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm frm;
                if (IsMdc)
                {
                    frm = new BaseInfoFrm(true, "供应厂商");
                    frm.ShowDialog();
                    frm.Dispose();
                    MdcSupplyFactory();
                }
                else
                {
                    frm = new BaseInfoFrm(false, "供应厂商");
                    frm.ShowDialog();
                    frm.Dispose();
                    MdcChsSupplyFactory();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnInStorageType_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm frm;
                if (IsMdc)
                {
                    frm = new BaseInfoFrm(true, "入库类型");
                    frm.ShowDialog();
                }
                else
                {
                    frm = new BaseInfoFrm(false, "入库类型");
                    frm.ShowDialog();
                }
                frm.Dispose();
                // Runs after either dialog, so any type picked before is cleared.
                MdcInStorageType();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtVoucherNo_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // This clears every mark on the form, including those set by btnOk_Click.
                error.Clear();
                // An unchanged number skips the check. For a new voucher lblOldVoucherNo is empty;
                // for a loaded one it holds the stored number.
                if (!lblOldVoucherNo.Text.Equals(txtVoucherNo.Text))
                {
                    if (txtVoucherNo.Text.Length > 0)
                    {
                        // The single & calls both lookups whenever the number is non-empty, and
                        // the ID test then decides which result counts. IndexOf returns 1 for the
                        // 'X' in an "RX" ID and -1 for an "RZ" ID, so only the store for this
                        // form's mode can raise the error.
                        if (inStorageFCD.IsExistMdcInVouchersNo(txtVoucherNo.Text) & lblID.Text.IndexOf('X') > 0)
                        {
                            error.SetError(txtVoucherNo, "已存在该发票单号！");
                            // Cancel keeps focus in the box until the number is changed or again
                            // matches the stored one.
                            e.Cancel = true;
                        }
                        if (inStorageFCD.IsExistMdcChsInVouchersByNo(txtVoucherNo.Text) & lblID.Text.IndexOf('Z') > 0)
                        {
                            error.SetError(txtVoucherNo, "已存在该发票单号！");
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failed lookup also blocks leaving the box.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 供应厂商ComboxChsCode未调用SelectTagCode方法，导致修改Tag值却未触发响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.SelectTagCode();
        }
    }
}

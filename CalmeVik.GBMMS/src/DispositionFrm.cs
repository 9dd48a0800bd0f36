/*
 * Shows and edits the system parameters kept in static members of SysDispositionFCD, spread over
 * four tabs. The constructor builds the controls, refreshes the static values with SetDisposition,
 * then copies them into the controls through ShowData. OK checks the backup path, writes every
 * control back into the static members and calls Save; Cancel only closes. Because the values are
 * static, they change in memory as soon as OK assigns them, before Save runs. NewPage and AddRow
 * build the layout in code and share the rowTop cursor, so each page's rows must be added before
 * the next page is started.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS
{
    /// <summary>
    /// 系统参数设置:显示并保存SysDispositionFCD读写的参数(SetDisposition / Save)
    /// </summary>
    public class DispositionFrm : Form
    {
        private TabControl tbcDisposition;
        private TabPage tbpCommon;
        private TabPage tbpSell;
        private TabPage tbpPrint;
        private TabPage tbpBackUp;
        private Button btnOK;
        private Button btnCancel;
        private FolderBrowserDialog fbdBackUp;

        private CheckBox ckbMedicine;
        private CheckBox ckbMedicineChinese;
        private NumericUpDown nudEffectiveDay;
        private NumericUpDown nudUnSelledDay;
        private NumericUpDown nudMdcInCome;
        private NumericUpDown nudMdcChsInCome;
        private NumericUpDown nudMdcChsDoctor;
        private CheckBox ckbOutStorageSellReport;
        private CheckBox ckbInCountTogether;

        private CheckBox ckbIsFillCash;
        private CheckBox ckbIsPayDiscount;
        private NumericUpDown nudMinDiscount;
        private CheckBox ckbIsSellerTogether;
        private CheckBox ckbIsSellMessageBox;
        private TextBox txtSellMessageBox;
        private CheckBox ckbEnableMemberDay;
        private NumericUpDown nudReturnBase;
        private CheckBox ckbReturnOption;
        private TextBox txtAutoReturnDate;

        private ComboBox cboReportPrinter;
        private ComboBox cboBillReportPrinter;
        private ComboBox cboTicketPrinter;

        private CheckBox ckbBackUpPathIs;
        private TextBox txtBackUpPath;
        private Button btnBackUpPath;
        private CheckBox ckbBackUpTimeIs;
        private NumericUpDown nudBackUpPerDay;
        private DateTimePicker dtpBackUpTime;
        private NumericUpDown nudBackUpFileMax;

        /// <summary>
        /// InitializeComponent must come first, since ShowData writes into controls that are null
        /// until then. The refresh must come before ShowData so the controls show the new values.
        /// </summary>
        public DispositionFrm()
        {
            InitializeComponent();
            //从数据库重新读取参数
            new SysDispositionFCD().SetDisposition();
            ShowData();
        }

        /// <summary>
        /// 显示参数
        /// </summary>
        private void ShowData()
        {
            // Each stored number must lie within the range its NumericUpDown got in
            // InitializeComponent, e.g. EffectiveDay within 0 to 3650. The Value setter throws
            // otherwise, and with no catch here the form's constructor fails.
            ckbMedicine.Checked = SysDispositionFCD.Medicine;
            ckbMedicineChinese.Checked = SysDispositionFCD.MedicineChinese;
            nudEffectiveDay.Value = SysDispositionFCD.EffectiveDay;
            nudUnSelledDay.Value = SysDispositionFCD.UnSelledDay;
            // The float parameters are cast to decimal for the controls and cast back to float in
            // btnOK_Click.
            nudMdcInCome.Value = (decimal)SysDispositionFCD.MdcInCome;
            nudMdcChsInCome.Value = (decimal)SysDispositionFCD.MdcChsInCome;
            nudMdcChsDoctor.Value = (decimal)SysDispositionFCD.MdcChsDoctor;
            ckbOutStorageSellReport.Checked = SysDispositionFCD.OutStorageSellReport;
            ckbInCountTogether.Checked = SysDispositionFCD.InCountTogether;

            ckbIsFillCash.Checked = SysDispositionFCD.IsFillCash;
            ckbIsPayDiscount.Checked = SysDispositionFCD.IsPayDiscount;
            nudMinDiscount.Value = SysDispositionFCD.MinDiscount;
            ckbIsSellerTogether.Checked = SysDispositionFCD.IsSellerTogether;
            ckbIsSellMessageBox.Checked = SysDispositionFCD.IsSellMessageBox;
            txtSellMessageBox.Text = SysDispositionFCD.SellMessageBox;
            ckbEnableMemberDay.Checked = SysDispositionFCD.EnableMemberDay;
            nudReturnBase.Value = SysDispositionFCD.ReturnBase;
            ckbReturnOption.Checked = SysDispositionFCD.ReturnOption;
            txtAutoReturnDate.Text = SysDispositionFCD.AutoReturnDate;

            ShowPrinter(cboReportPrinter, SysDispositionFCD.ReportPrinter);
            ShowPrinter(cboBillReportPrinter, SysDispositionFCD.BillReportPrinter);
            ShowPrinter(cboTicketPrinter, SysDispositionFCD.TicketPrinter);

            ckbBackUpPathIs.Checked = SysDispositionFCD.BackUpPathIs;
            txtBackUpPath.Text = SysDispositionFCD.BackUpPath;
            ckbBackUpTimeIs.Checked = SysDispositionFCD.BackUpTimeIs;
            nudBackUpPerDay.Value = SysDispositionFCD.BackUpPerDay;
            // Only hours and minutes are shown, because the picker's format is HH:mm.
            dtpBackUpTime.Value = SysDispositionFCD.BackUpTime;
            nudBackUpFileMax.Value = SysDispositionFCD.BackUpFileMax;
            // Called directly because setting Checked raises CheckedChanged only when the value
            // changes. If the stored value equals the control's starting false, the enabled states
            // would otherwise never be applied.
            ckbBackUpPathIs_CheckedChanged(null, null);
        }

        /// <summary>
        /// 打印机列表:默认打印机及已安装的打印机
        /// </summary>
        private void ShowPrinter(ComboBox cbo, string printer)
        {
            // The list is rebuilt on each call, with the PRINTER entry first and then the
            // installed printers. The saved name is added when absent, because these boxes are
            // DropDownList and can select only listed items. A printer removed from the system
            // therefore stays selected under its name.
            cbo.Items.Clear();
            cbo.Items.Add(SysDispositionFCD.PRINTER);
            try
            {
                foreach (string name in PrinterSettings.InstalledPrinters)
                    cbo.Items.Add(name);
            }
            catch
            {
                //没有打印服务时只有默认打印机
            }
            if (!cbo.Items.Contains(printer))
                cbo.Items.Add(printer);
            cbo.SelectedItem = printer;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A fixed-path backup needs a path. The check trims spaces, so blanks alone count
                // as empty, and the backup tab is brought forward to show the field.
                if (ckbBackUpPathIs.Checked && txtBackUpPath.Text.Trim() == "")
                {
                    MessageBox.Show("请选择数据备份路径！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbcDisposition.SelectedTab = tbpBackUp;
                    return;
                }
                SysDispositionFCD.Medicine = ckbMedicine.Checked;
                SysDispositionFCD.MedicineChinese = ckbMedicineChinese.Checked;
                SysDispositionFCD.EffectiveDay = (int)nudEffectiveDay.Value;
                SysDispositionFCD.UnSelledDay = (int)nudUnSelledDay.Value;
                SysDispositionFCD.MdcInCome = (float)nudMdcInCome.Value;
                SysDispositionFCD.MdcChsInCome = (float)nudMdcChsInCome.Value;
                SysDispositionFCD.MdcChsDoctor = (float)nudMdcChsDoctor.Value;
                SysDispositionFCD.OutStorageSellReport = ckbOutStorageSellReport.Checked;
                SysDispositionFCD.InCountTogether = ckbInCountTogether.Checked;

                SysDispositionFCD.IsFillCash = ckbIsFillCash.Checked;
                SysDispositionFCD.IsPayDiscount = ckbIsPayDiscount.Checked;
                SysDispositionFCD.MinDiscount = (int)nudMinDiscount.Value;
                SysDispositionFCD.IsSellerTogether = ckbIsSellerTogether.Checked;
                SysDispositionFCD.IsSellMessageBox = ckbIsSellMessageBox.Checked;
                SysDispositionFCD.SellMessageBox = txtSellMessageBox.Text;
                SysDispositionFCD.EnableMemberDay = ckbEnableMemberDay.Checked;
                SysDispositionFCD.ReturnBase = (int)nudReturnBase.Value;
                SysDispositionFCD.ReturnOption = ckbReturnOption.Checked;
                SysDispositionFCD.AutoReturnDate = txtAutoReturnDate.Text;

                SysDispositionFCD.ReportPrinter = cboReportPrinter.Text;
                SysDispositionFCD.BillReportPrinter = cboBillReportPrinter.Text;
                SysDispositionFCD.TicketPrinter = cboTicketPrinter.Text;

                SysDispositionFCD.BackUpPathIs = ckbBackUpPathIs.Checked;
                SysDispositionFCD.BackUpPath = txtBackUpPath.Text.Trim();
                SysDispositionFCD.BackUpTimeIs = ckbBackUpTimeIs.Checked;
                SysDispositionFCD.BackUpPerDay = (int)nudBackUpPerDay.Value;
                // Only the time of day is kept, on a fixed date: a picker showing 14:30 stores
                // 2000-01-01 14:30.
                SysDispositionFCD.BackUpTime = DateTime.Parse("2000-1-1 " + dtpBackUpTime.Value.ToString("HH:mm"));
                SysDispositionFCD.BackUpFileMax = (int)nudBackUpFileMax.Value;

                // The success message and DialogResult OK come only after Save returns. On an
                // exception the error is shown and the dialog stays open, with the static values
                // already changed.
                SysDispositionFCD.Save();
                MessageBox.Show("参数保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnBackUpPath_Click(object sender, EventArgs e)
        {
            // The browser opens at the current path, and the text changes only when the user
            // confirms a folder.
            fbdBackUp.SelectedPath = txtBackUpPath.Text;
            if (fbdBackUp.ShowDialog() == DialogResult.OK)
                txtBackUpPath.Text = fbdBackUp.SelectedPath;
        }

        /// <summary>
        /// 定时备份需要固定的备份路径
        /// </summary>
        private void ckbBackUpPathIs_CheckedChanged(object sender, EventArgs e)
        {
            // The path box, the browse button and all the timed-backup controls are usable only
            // with a fixed backup path. The time controls do not depend on the timed-backup box
            // itself.
            txtBackUpPath.Enabled = btnBackUpPath.Enabled = ckbBackUpPathIs.Checked;
            ckbBackUpTimeIs.Enabled = ckbBackUpPathIs.Checked;
            nudBackUpPerDay.Enabled = dtpBackUpTime.Enabled = nudBackUpFileMax.Enabled = ckbBackUpPathIs.Checked;
        }

        #region 界面
        /// <summary>
        /// Y position of the next row on the page being built. NewPage resets it to 15 and AddRow
        /// adds 28.
        /// </summary>
        private int rowTop;

        private TabPage NewPage(string text)
        {
            TabPage page = new TabPage(text);
            page.UseVisualStyleBackColor = true;
            tbcDisposition.TabPages.Add(page);
            rowTop = 15;
            return page;
        }

        /// <summary>
        /// Returns the control it was given, so a field can be created, placed and assigned in one
        /// expression. With a label, the label goes at x 20 and the control at x 160; without one,
        /// the control takes x 20. The 9 rows of 常规 end with the last at 15 + 8 × 28 = 239.
        /// </summary>
        private T AddRow<T>(TabPage page, string label, T ctrl, int width) where T : Control
        {
            if (label != null)
            {
                Label lbl = new Label();
                lbl.AutoSize = true;
                lbl.Text = label;
                lbl.Location = new Point(20, rowTop + 4);
                page.Controls.Add(lbl);
                ctrl.Location = new Point(160, rowTop);
            }
            else
            {
                ctrl.Location = new Point(20, rowTop);
            }
            ctrl.Width = width;
            page.Controls.Add(ctrl);
            rowTop += 28;
            return ctrl;
        }

        private CheckBox NewCheck(string text)
        {
            CheckBox ckb = new CheckBox();
            ckb.Text = text;
            return ckb;
        }

        private NumericUpDown NewNum(decimal min, decimal max, int decimals)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.Minimum = min;
            nud.Maximum = max;
            nud.DecimalPlaces = decimals;
            // Any control with decimal places steps by 0.01, whatever their count; whole-number
            // controls step by 1.
            nud.Increment = decimals > 0 ? 0.01M : 1M;
            return nud;
        }

        private ComboBox NewPrinter()
        {
            ComboBox cbo = new ComboBox();
            // Entries cannot be typed, so Text in btnOK_Click returns the selected listed name
            // rather than typed text.
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            return cbo;
        }

        /// <summary>
        /// Builds the four pages in order, each reset by NewPage. The browse button is placed by
        /// hand at x 355, just right of the 190-wide path box that ends at x 350, and one pixel
        /// above it. The time picker gets its HH:mm format before AddRow places it. CheckedChanged
        /// is wired last, after every control the handler touches exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbcDisposition = new TabControl();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.fbdBackUp = new FolderBrowserDialog();
            this.SuspendLayout();
            this.tbcDisposition.Location = new Point(12, 12);
            this.tbcDisposition.Size = new Size(420, 330);
            this.tbcDisposition.Name = "tbcDisposition";

            this.tbpCommon = NewPage("常规");
            this.ckbMedicine = AddRow(tbpCommon, null, NewCheck("使用西药"), 200);
            this.ckbMedicineChinese = AddRow(tbpCommon, null, NewCheck("使用中药"), 200);
            this.nudEffectiveDay = AddRow(tbpCommon, "近效期提示天数", NewNum(0, 3650, 0), 80);
            this.nudUnSelledDay = AddRow(tbpCommon, "入库商品未售期限(天)", NewNum(0, 3650, 0), 80);
            this.nudMdcInCome = AddRow(tbpCommon, "成本价上浮", NewNum(0, 100, 2), 80);
            this.nudMdcChsInCome = AddRow(tbpCommon, "中药成本价上浮", NewNum(0, 100, 2), 80);
            this.nudMdcChsDoctor = AddRow(tbpCommon, "中药医生", NewNum(0, 100, 2), 80);
            this.ckbOutStorageSellReport = AddRow(tbpCommon, null, NewCheck("报表中出库商品未售合并"), 300);
            this.ckbInCountTogether = AddRow(tbpCommon, null, NewCheck("报表中入库商品滞销合并"), 300);

            this.tbpSell = NewPage("销售");
            this.ckbIsFillCash = AddRow(tbpSell, null, NewCheck("收银时录入现金"), 300);
            this.ckbIsPayDiscount = AddRow(tbpSell, null, NewCheck("允许下浮"), 300);
            this.nudMinDiscount = AddRow(tbpSell, "最低折扣(%)", NewNum(0, 100, 0), 80);
            this.ckbIsSellerTogether = AddRow(tbpSell, null, NewCheck("营业员同时显示编码和名称"), 300);
            this.ckbIsSellMessageBox = AddRow(tbpSell, null, NewCheck("销售单显示标语"), 300);
            this.txtSellMessageBox = AddRow(tbpSell, "销售单标语", new TextBox(), 230);
            this.ckbEnableMemberDay = AddRow(tbpSell, null, NewCheck("启用会员日"), 300);
            this.nudReturnBase = AddRow(tbpSell, "退货基数", NewNum(0, 100000, 0), 80);
            this.ckbReturnOption = AddRow(tbpSell, null, NewCheck("自动退货到财务室"), 300);
            this.txtAutoReturnDate = AddRow(tbpSell, "自动退货日期", new TextBox(), 120);

            this.tbpPrint = NewPage("打印");
            this.cboReportPrinter = AddRow(tbpPrint, "报表打印机", NewPrinter(), 230);
            this.cboBillReportPrinter = AddRow(tbpPrint, "票据打印机", NewPrinter(), 230);
            this.cboTicketPrinter = AddRow(tbpPrint, "小票打印机", NewPrinter(), 230);

            this.tbpBackUp = NewPage("数据备份");
            this.ckbBackUpPathIs = AddRow(tbpBackUp, null, NewCheck("备份到固定路径"), 300);
            this.txtBackUpPath = AddRow(tbpBackUp, "数据备份路径", new TextBox(), 190);
            this.btnBackUpPath = new Button();
            this.btnBackUpPath.Text = "...";
            this.btnBackUpPath.Location = new Point(355, this.txtBackUpPath.Top - 1);
            this.btnBackUpPath.Size = new Size(35, 23);
            this.btnBackUpPath.Click += new EventHandler(this.btnBackUpPath_Click);
            this.tbpBackUp.Controls.Add(this.btnBackUpPath);
            this.ckbBackUpTimeIs = AddRow(tbpBackUp, null, NewCheck("定时备份"), 300);
            this.nudBackUpPerDay = AddRow(tbpBackUp, "备份间隔(天)", NewNum(0, 365, 0), 80);
            this.dtpBackUpTime = new DateTimePicker();
            this.dtpBackUpTime.Format = DateTimePickerFormat.Custom;
            this.dtpBackUpTime.CustomFormat = "HH:mm";
            this.dtpBackUpTime.ShowUpDown = true;
            this.dtpBackUpTime = AddRow(tbpBackUp, "定时备份时间", this.dtpBackUpTime, 80);
            this.nudBackUpFileMax = AddRow(tbpBackUp, "保留备份文件个数", NewNum(1, 999, 0), 80);
            this.ckbBackUpPathIs.CheckedChanged += new EventHandler(this.ckbBackUpPathIs_CheckedChanged);

            this.btnOK.Location = new Point(276, 352);
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(357, 352);
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.fbdBackUp.Description = "选择数据备份路径";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(444, 389);
            this.Controls.Add(this.tbcDisposition);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DispositionFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "系统参数设置";
            this.ResumeLayout(false);
        }
        #endregion
    }
}

/*
 * The wholesale front desk's settings dialog (参数设置), which the first commit lacks; written
 * from its callers: SaleMedicine and SplashFrm open it with the selected tab's name, and after it
 * closes they read the bill, seller, cash-box, sound and report settings it keeps in
 * Properties.Settings.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using CalmeVik.GBMMS.Common;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.WholeSale.Properties;

namespace CalmeVik.GBMMS.Windows.WholeSale
{
    /// <summary>
    /// Each setting is one row stacked down the form. Load fills the rows from Settings.Default,
    /// and OK copies them back and saves. Closing with Cancel leaves the stored settings as they
    /// were, because only btnOK_Click assigns to them.
    /// </summary>
    public class SaleDisposition : Form
    {
        /// <summary>
        /// The controls are built with the form's fields, so the constructor can place them with
        /// AddRow before Load puts any values into them.
        /// </summary>
        private TextBox txtBillTitle = new TextBox();
        private TextBox txtBillHead = new TextBox();
        private TextBox txtBillFoot = new TextBox();
        private TextBox txtBillEnd = new TextBox();
        private ComboBox cboBillPaperSize = new ComboBox();
        private CheckBox chkIsUserReport = new CheckBox();
        private ComboBox cboMdcUserReport = new ComboBox();
        private ComboBox cboMdcChsUserReport = new ComboBox();
        private ComboBox cboMaker = new ComboBox();
        private ComboBox cboChecker = new ComboBox();
        private CheckBox chkFaxdChecker = new CheckBox();
        private ComboBox cboSender = new ComboBox();
        private CheckBox chkFaxdSender = new CheckBox();
        private ComboBox cboWorker = new ComboBox();
        private CheckBox chkFaxdWorker = new CheckBox();
        private NumericUpDown nudPosPrinter = new NumericUpDown();
        private CheckBox chkCashBoxEnable = new CheckBox();
        private NumericUpDown nudCashBoxType = new NumericUpDown();
        private TextBox txtCashBoxPort = new TextBox();
        private CheckBox chkPaySound = new CheckBox();
        private CheckBox chkPayedPrint = new CheckBox();
        private ComboBox cboPayWayShortCut = new ComboBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();
        /// <summary>
        /// Layout cursor holding the y position of the next row. AddRow adds 27 for each row, so
        /// after the 22 rows it is 10 + 22 × 27 = 604. The buttons then sit at 612, just inside the
        /// 640-pixel client height.
        /// </summary>
        private int top = 10;

        /// <summary>
        /// The argument is used only in the focus choice below; any other value, null included,
        /// leaves focus on the western-medicine template box.
        /// </summary>
        public SaleDisposition(string tabName)
        {
            this.Text = "参数设置";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(430, 640);
            AddRow("票据标题", txtBillTitle, null);
            AddRow("票头", txtBillHead, null);
            AddRow("票尾", txtBillFoot, null);
            AddRow("结束语", txtBillEnd, null);
            AddRow("纸张大小", cboBillPaperSize, null);
            // An empty title leaves the label blank, and the third argument becomes the check
            // box's own caption.
            AddRow("", chkIsUserReport, "使用自定义票据模版");
            AddRow("西药模版", cboMdcUserReport, null);
            AddRow("中药模版", cboMdcChsUserReport, null);
            AddRow("制单人", cboMaker, null);
            AddRow("审核人", cboChecker, null);
            AddRow("", chkFaxdChecker, "固定审核人");
            AddRow("售货员", cboSender, null);
            AddRow("", chkFaxdSender, "固定售货员");
            AddRow("收银员", cboWorker, null);
            AddRow("", chkFaxdWorker, "固定收银员");
            AddRow("票据打印机", nudPosPrinter, null);
            AddRow("", chkCashBoxEnable, "禁用钱箱");
            AddRow("钱箱类型", nudCashBoxType, null);
            AddRow("钱箱端口", txtCashBoxPort, null);
            AddRow("", chkPaySound, "收银语音");
            AddRow("", chkPayedPrint, "结帐后打印票据");
            AddRow("快捷付款", cboPayWayShortCut, null);
            btnOK.Text = "确定";
            // The buttons go below the last row, so they must be placed after every AddRow call
            // has advanced top.
            btnOK.Location = new Point(230, top + 8);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(320, top + 8);
            // Cancel closes the modal dialog through its DialogResult alone. OK has no
            // DialogResult of its own and closes only when btnOK_Click sets one after a successful
            // save.
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Load += new EventHandler(SaleDisposition_Load);
            // The template of the selected tab's medicine kind is the one offered first.
            this.ActiveControl = tabName == "tabMdcChsPage" ? cboMdcChsUserReport : cboMdcUserReport;
        }

        /// <summary>
        /// Puts the label in a right-aligned 90-pixel column at x 10 and the control at x 105, 300
        /// wide. The label sits 3 pixels lower so its text lines up with the control. A non-null
        /// text is written to the control's Text, which is how the check boxes get their captions.
        /// </summary>
        private void AddRow(string title, Control ctrl, string text)
        {
            Label label = new Label();
            label.Text = title;
            label.Location = new Point(10, top + 3);
            label.Size = new Size(90, 20);
            label.TextAlign = ContentAlignment.MiddleRight;
            this.Controls.Add(label);
            if (text != null) ctrl.Text = text;
            ctrl.Location = new Point(105, top);
            ctrl.Size = new Size(300, 21);
            this.Controls.Add(ctrl);
            top += 27;
        }

        /// <summary>
        /// Fills each control from Settings.Default. An exception stops at the failing line and
        /// shows a message, so the controls after it keep their empty defaults while the form still
        /// opens.
        /// </summary>
        private void SaleDisposition_Load(object sender, EventArgs e)
        {
            try
            {
                Settings set = Settings.Default;
                txtBillTitle.Text = set.BillTitle;
                txtBillHead.Text = set.BillHead;
                txtBillFoot.Text = set.BillFoot;
                txtBillEnd.Text = set.BillEnd;
                try
                {
                    // A new PrinterSettings starts on the default printer and is switched to the
                    // bill printer when one is set. Its own catch lets loading go on when the
                    // printer cannot be queried.
                    PrinterSettings printer = new PrinterSettings();
                    if (!string.IsNullOrEmpty(SysDispositionFCD.BillReportPrinter))
                        printer.PrinterName = SysDispositionFCD.BillReportPrinter;
                    foreach (PaperSize size in printer.PaperSizes)
                        cboBillPaperSize.Items.Add(size.PaperName);
                }
                catch (Exception)
                {
                    // No printer: the paper size is typed in.
                }
                // Set after the list is filled. The combo stays editable, so a saved name missing
                // from this printer's list is still shown as text.
                cboBillPaperSize.Text = set.BillPaperSize;
                chkIsUserReport.Checked = set.IsUserReport;
                AddReportFiles(cboMdcUserReport, "TemplateReport");
                AddReportFiles(cboMdcChsUserReport, "TemplateReport_China");
                cboMdcUserReport.Text = set.MdcUserReport;
                cboMdcChsUserReport.Text = set.MdcChsUserReport;
                // Each of the four people boxes gets a "无" entry first, matching the default of
                // Checker and Sender, then every user name. GetUserInfo is called once per box.
                foreach (ComboBox cbo in new ComboBox[] { cboMaker, cboChecker, cboSender, cboWorker })
                {
                    cbo.Items.Add("无");
                    foreach (Bind user in new LoginFCD().GetUserInfo())
                        cbo.Items.Add(user.Name);
                }
                cboMaker.Text = set.Maker;
                cboChecker.Text = set.Checker;
                chkFaxdChecker.Checked = set.FaxdChecker;
                cboSender.Text = set.Sender;
                chkFaxdSender.Checked = set.FaxdSender;
                cboWorker.Text = set.Worker;
                chkFaxdWorker.Checked = set.FaxdWorker;
                // NumericUpDown keeps its default range of 0 to 100 here. A stored number outside
                // it throws, and the outer catch then skips every field after this one.
                nudPosPrinter.Value = set.PosPrinter;
                chkCashBoxEnable.Checked = set.CashBoxEnable;
                nudCashBoxType.Value = set.CashBoxType;
                txtCashBoxPort.Text = set.CashBoxPort;
                chkPaySound.Checked = set.PaySound;
                chkPayedPrint.Checked = set.PayedPrint;
                foreach (Bind payWay in new SaleMedicineFCD().GetMdsJS())
                    cboPayWayShortCut.Items.Add(payWay.Name);
                cboPayWayShortCut.Text = set.PayWayShortCut;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists the .frx file names, without their path, found in a folder beside the executable.
        /// A missing folder leaves the box empty, and the saved name is still shown as typed text.
        /// </summary>
        private static void AddReportFiles(ComboBox cbo, string folder)
        {
            string dir = Path.Combine(Application.StartupPath, folder);
            if (Directory.Exists(dir))
                foreach (string file in Directory.GetFiles(dir, "*.frx"))
                    cbo.Items.Add(Path.GetFileName(file));
        }

        /// <summary>
        /// Copies every control into Settings.Default, then saves. If a step throws, the message
        /// appears and the dialog stays open. The values assigned before that step stay changed in
        /// memory without being saved.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Settings set = Settings.Default;
                set.BillTitle = txtBillTitle.Text;
                set.BillHead = txtBillHead.Text;
                set.BillFoot = txtBillFoot.Text;
                set.BillEnd = txtBillEnd.Text;
                set.BillPaperSize = cboBillPaperSize.Text;
                // Recomputed on every save from the bill printer and the chosen paper name, so it
                // follows the name even when the name was typed rather than picked.
                set.PaperSizeRawKind = CustomPrintPaperSize.GetPaperSizeRawKind(SysDispositionFCD.BillReportPrinter, set.BillPaperSize);
                set.IsUserReport = chkIsUserReport.Checked;
                set.MdcUserReport = cboMdcUserReport.Text;
                set.MdcChsUserReport = cboMdcChsUserReport.Text;
                set.Maker = cboMaker.Text;
                set.Checker = cboChecker.Text;
                set.FaxdChecker = chkFaxdChecker.Checked;
                set.Sender = cboSender.Text;
                set.FaxdSender = chkFaxdSender.Checked;
                set.Worker = cboWorker.Text;
                set.FaxdWorker = chkFaxdWorker.Checked;
                // The control shows no decimals, so the cast keeps the whole number it displays.
                set.PosPrinter = (int)nudPosPrinter.Value;
                set.CashBoxEnable = chkCashBoxEnable.Checked;
                set.CashBoxType = (int)nudCashBoxType.Value;
                set.CashBoxPort = txtCashBoxPort.Text;
                set.PaySound = chkPaySound.Checked;
                set.PayedPrint = chkPayedPrint.Checked;
                set.PayWayShortCut = cboPayWayShortCut.Text;
                set.Save();
                // Set only after Save returns, which is what closes the dialog with OK.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

// Missing from the first commit: the front-desk settings that SellMedicine's 参数设置 menu (and the
// tray menu) opens. It lists the POSConfig settings, one a row, and saves them to POSConfig's file.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Windows.POS
{
    /// <summary>
    /// Lists each POSConfig field named in CAPTIONS as one grid row, then writes the edited text
    /// back into those fields by reflection and saves them to POSConfig's file.
    /// </summary>
    public class PosDisposition : Form
    {
        /// <summary>
        /// Pairs of POSConfig field name and caption. Row order in the grid follows this table.
        /// Each name must match a public static field of POSConfig exactly, because the constructor
        /// and SaveConfig find the field with GetField by that name.
        /// </summary>
        private static readonly string[,] CAPTIONS = {
            { "PosPrinter", "打印机类型(0 文件 1 打印机 2 串口 3 USB)" }, { "IsNetPrint", "网络打印" },
            { "PaperWidth", "纸宽(mm)" }, { "PrintFont", "打印字体" }, { "LineMidHeight", "行距" },
            { "PaperSize", "纸张" }, { "TicketStyle", "小票样式" }, { "PayedPrint", "结帐后打印小票" },
            { "ChsDetail", "打印中药明细" }, { "PosEndBlank", "小票结尾空行数" }, { "User_PosHead", "小票抬头" },
            { "User_Address", "地址" }, { "User_Telephone", "电话" }, { "User_PosRoot1", "结束语1" },
            { "User_PosRoot2", "结束语2" }, { "User_PosRoot3", "结束语3" }, { "CashBoxEnable", "禁用钱箱" },
            { "CashBoxType", "钱箱类型" }, { "CashBoxPort", "钱箱端口" }, { "PoleDisplayer", "禁用客显" },
            { "PoleDisplayerPort", "客显端口" }, { "PaySound", "语音报价" }, { "InputLanguage", "输入法" },
            { "PayWayShortCut", "快捷结帐付款方式" } };

        private DataGridView dgvConfig;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// tabName 为打开时销售页(tabMdcPage/tabMdcChsPage)
        /// </summary>
        public PosDisposition(string tabName)
        {
            InitializeComponent();
            // Refreshes the fields from POSConfig.xml before they are listed. If there is no file,
            // Load returns at once and the values already in memory are shown.
            POSConfig.Load();
            for (int i = 0; i < CAPTIONS.GetLength(0); i++)
            {
                FieldInfo field = typeof(POSConfig).GetField(CAPTIONS[i, 0]);
                // The hidden Key column holds the field name that SaveConfig uses to find the
                // field again. Every value is shown as plain text, e.g. a bool shows as "True".
                dgvConfig.Rows.Add(field.Name, CAPTIONS[i, 1], Convert.ToString(field.GetValue(null)));
            }
        }

        /// <summary>
        /// 保存参数
        /// </summary>
        public void SaveConfig()
        {
            foreach (DataGridViewRow row in dgvConfig.Rows)
            {
                FieldInfo field = typeof(POSConfig).GetField(row.Cells["Key"].Value.ToString());
                // Each text is converted to the field's own type (int, bool or string). Text that
                // does not convert, such as "abc" for PaperWidth, throws before POSConfig.Save
                // runs. Rows before it are already assigned in memory, but the file is not
                // written.
                field.SetValue(null, Convert.ChangeType(Convert.ToString(row.Cells["Value"].Value), field.FieldType));
            }
            POSConfig.Save();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                SaveConfig();
                // The dialog closes with OK only after a successful save. On an error, btnOk_Click
                // shows the message and the dialog stays open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.dgvConfig = new DataGridView();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfig)).BeginInit();
            this.SuspendLayout();
            this.dgvConfig.AllowUserToAddRows = false;
            this.dgvConfig.AllowUserToDeleteRows = false;
            this.dgvConfig.RowHeadersVisible = false;
            this.dgvConfig.Columns.Add("Key", "Key");
            this.dgvConfig.Columns.Add("Caption", "参数");
            this.dgvConfig.Columns.Add("Value", "值");
            this.dgvConfig.Columns["Key"].Visible = false;
            this.dgvConfig.Columns["Caption"].ReadOnly = true;
            this.dgvConfig.Columns["Caption"].Width = 260;
            this.dgvConfig.Columns["Value"].Width = 200;
            this.dgvConfig.Location = new Point(12, 12);
            this.dgvConfig.Name = "dgvConfig";
            this.dgvConfig.Size = new Size(480, 400);
            this.btnOk.Location = new Point(316, 420);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(85, 25);
            this.btnOk.Text = "保存(&S)";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(407, 420);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 25);
            this.btnCancel.Text = "取消(&C)";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(504, 457);
            this.Controls.Add(this.dgvConfig);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PosDisposition";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "前台参数设置";
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfig)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

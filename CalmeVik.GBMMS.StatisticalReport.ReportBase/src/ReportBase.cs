// Written from its callers: the base of the 48 statistical reports of 023, which 005's
// StatisticalReportFrm loads from bin/ReportStatis. It holds the report's document and viewer, and
// builds the parameter group boxes whose controls the reports read by name (dtpStart, dtpEnd,
// cboType, numDay). Finding, connecting and showing a report go through 022's ReportTemplate.
using System;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Windows.Report;

namespace CalmeVik.GBMMS.StatisticalReport.Common
{
    /// <summary>
    /// 统计报表基类
    /// </summary>
    public abstract class ReportBase : IReport
    {
        /// <summary>
        /// 报表生成进度. Each report overrides it with its own event and listens here (base.Completed)
        /// for the steps that ShowReport raises.
        /// </summary>
        public virtual event CompleteHandler Completed;

        public abstract string Title { get; }

        public abstract ReportType Type { get; }

        public abstract GroupBox ParametControl { get; set; }

        public abstract void Show();

        public string Server { get; set; }
        public string Password { get; set; }
        public string Database { get; set; }
        public string User { get; set; }
        public string CompanyName { get; set; }

        /// <summary>当前报表文档</summary>
        public ReportDocument CurReportDocument { get; set; }

        /// <summary>当前报表窗体</summary>
        public CrystalReportViewer CurReportViewer { get; set; }

        /// <summary>是否显示分组树</summary>
        public bool IsGroupTree { get; set; }

        /// <summary>
        /// 报表文件路径: ReportTemplate's folder for the paper size.
        /// </summary>
        protected string GetReportPath(Report_PaperSize paperSize)
        {
            return ReportTemplate.GetReportPath(paperSize == Report_PaperSize.A4 ? GBMMS_PaperSize.A4 : GBMMS_PaperSize.A5XZ);
        }

        /// <summary>
        /// 连接数据库
        /// </summary>
        protected void ConnectReports(ReportDocument reportDocument)
        {
            ReportTemplate.ConnectReports(reportDocument);
        }

        /// <summary>
        /// 显示报表: shows CurReportViewer in ReportTemplate's report window under the report's
        /// title, passing on the window's progress through Completed.
        /// </summary>
        protected void ShowReport()
        {
            ReportTemplate.CompleteHandler relay = OnCompleted;
            ReportTemplate.Completed += relay;
            try
            {
                ReportTemplate.CurReportViewer = CurReportViewer;
                ReportTemplate.Show(Title, IsGroupTree);
            }
            finally
            {
                ReportTemplate.Completed -= relay;
            }
        }

        private void OnCompleted(int present)
        {
            CompleteHandler handler = Completed;
            if (handler != null)
            {
                handler(present);
            }
        }

        /// <summary>
        /// 释放报表文档
        /// </summary>
        public void Dispose()
        {
            if (CurReportDocument != null)
            {
                CurReportDocument.Close();
            }
            CurReportDocument = null;
        }

        #region 参数控件

        /// <summary>
        /// 日期参数: dtpStart and dtpEnd.
        /// </summary>
        protected GroupBox GetParametDate(DateTime start, DateTime end)
        {
            GroupBox box = new GroupBox();
            box.Text = "报表参数";
            box.Location = new Point(12, 12);
            box.Size = new Size(320, 150);
            AddParamet(box, "开始日期：", NewDatePicker("dtpStart", start));
            AddParamet(box, "结束日期：", NewDatePicker("dtpEnd", end));
            return box;
        }

        /// <summary>
        /// 日期和药品分类参数: cboType lists 全部 (code *) and the western (isMedicine) or Chinese
        /// medicine categories.
        /// </summary>
        protected GroupBox GetParametTypeDate(DateTime start, DateTime end, bool isMedicine)
        {
            GroupBox box = GetParametDate(start, end);
            Bind[] types = isMedicine ? CommonFCD.GetMdsType() : CommonFCD.GetMdsChsType();
            AddParamet(box, "药品分类：", NewComboBox(new Bind("全部", "*"), types));
            return box;
        }

        /// <summary>
        /// 日期和价格类型参数: cboType lists the price types.
        /// </summary>
        protected GroupBox GetParametPriceTypeDate(DateTime start, DateTime end)
        {
            GroupBox box = GetParametDate(start, end);
            AddParamet(box, "价格类型：", NewComboBox(null, new StorageManageFCD().GetPriceType()));
            return box;
        }

        /// <summary>
        /// 日期和出库类型参数: cboType lists the stock-out types.
        /// </summary>
        protected GroupBox GetParametOutTypeDate(DateTime start, DateTime end)
        {
            GroupBox box = GetParametDate(start, end);
            AddParamet(box, "出库类型：", NewComboBox(null, new OutStorageFCD().GetOutStorage()));
            return box;
        }

        /// <summary>
        /// 日期和药品供应商参数: cboType lists 全部 (empty code) and the western-medicine suppliers.
        /// </summary>
        protected GroupBox GetParametMdsSupplyFactoryDate(DateTime start, DateTime end)
        {
            GroupBox box = GetParametDate(start, end);
            AddParamet(box, "供应商：", NewComboBox(new Bind("全部", ""), CommonFCD.GetMdsSupplyFactory()));
            return box;
        }

        /// <summary>
        /// 日期和中药供应商参数: cboType lists 全部 (empty code) and the Chinese-medicine suppliers.
        /// </summary>
        protected GroupBox GetParametMdsChsSupplyFactoryDate(DateTime start, DateTime end)
        {
            GroupBox box = GetParametDate(start, end);
            AddParamet(box, "供应商：", NewComboBox(new Bind("全部", ""), CommonFCD.GetMdsChsSupplyFactory()));
            return box;
        }

        /// <summary>
        /// 近效期天数参数: numDay.
        /// </summary>
        protected GroupBox GetParametDay(int day)
        {
            return GetParametDays("近效期天数：", day);
        }

        /// <summary>
        /// 滞销天数参数: numDay.
        /// </summary>
        protected GroupBox GetParametUnSellDay(int day)
        {
            return GetParametDays("滞销天数：", day);
        }

        private static GroupBox GetParametDays(string label, int day)
        {
            GroupBox box = new GroupBox();
            box.Text = "报表参数";
            box.Location = new Point(12, 12);
            box.Size = new Size(320, 150);
            NumericUpDown numDay = new NumericUpDown();
            numDay.Name = "numDay";
            numDay.Maximum = int.MaxValue;
            numDay.Value = day;
            AddParamet(box, label, numDay);
            return box;
        }

        /// <summary>
        /// Puts a label and its control on the next row of the group box.
        /// </summary>
        private static void AddParamet(GroupBox box, string label, Control control)
        {
            int top = 28 + box.Controls.Count / 2 * 34;
            Label caption = new Label();
            caption.Text = label;
            caption.AutoSize = true;
            caption.Location = new Point(16, top + 4);
            control.Location = new Point(110, top);
            control.Width = 180;
            box.Controls.Add(caption);
            box.Controls.Add(control);
        }

        private static DateTimePicker NewDatePicker(string name, DateTime value)
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Name = name;
            picker.Format = DateTimePickerFormat.Short;
            picker.Value = value;
            return picker;
        }

        /// <summary>
        /// cboType: the Bind items, after the optional 全部 item, with the first one selected.
        /// </summary>
        private static ComboBox NewComboBox(Bind all, Bind[] items)
        {
            ComboBox combo = new ComboBox();
            combo.Name = "cboType";
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.DisplayMember = "Name";
            if (all != null)
            {
                combo.Items.Add(all);
            }
            combo.Items.AddRange(items);
            if (combo.Items.Count > 0)
            {
                combo.SelectedIndex = 0;
            }
            return combo;
        }

        #endregion
    }
}

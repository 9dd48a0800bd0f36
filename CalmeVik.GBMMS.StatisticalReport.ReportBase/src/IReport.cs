// Written from its callers: what 005's StatisticalReportFrm asks of each report it loads.
using System.Windows.Forms;

namespace CalmeVik.GBMMS.StatisticalReport.Common
{
    /// <summary>
    /// 统计报表
    /// </summary>
    public interface IReport
    {
        /// <summary>报表生成进度</summary>
        event CompleteHandler Completed;

        /// <summary>报表名称</summary>
        string Title { get; }

        /// <summary>报表分类: the node of the report tree it goes under</summary>
        ReportType Type { get; }

        /// <summary>报表参数操作控件</summary>
        GroupBox ParametControl { get; }

        string Server { get; set; }
        string Password { get; set; }
        string Database { get; set; }
        string User { get; set; }
        /// <summary>药店名称, shown on the reports</summary>
        string CompanyName { get; set; }

        /// <summary>显示报表</summary>
        void Show();

        /// <summary>释放报表</summary>
        void Dispose();
    }
}

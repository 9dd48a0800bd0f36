// Stand-in for Crystal Reports' viewer, CrystalDecisions.Windows.Forms (README, stubs/CrystalDecisions).
// It does not render a layout: it shows the report's name, its parameters and the rows of its data
// source in a grid, with a print button that writes them to the print folder (ReportDocument).
// Double-clicking a row drills down: DrillDownSubreport is raised, then the first subreport's rows
// are shown below.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    public delegate void DrillSubreportEventHandler(object source, DrillSubreportEventArgs e);

    public class DrillSubreportEventArgs : EventArgs
    {
    }

    /// <summary>The page a viewer shows; the source of its drill-down events.</summary>
    public class PageView : Panel
    {
        private readonly CrystalReportViewer viewer;

        internal PageView(CrystalReportViewer viewer)
        {
            this.viewer = viewer;
        }

        public ParameterFields ParameterFieldInfo
        {
            get { return viewer.ParameterFieldInfo; }
        }
    }

    public class CrystalReportViewer : UserControl
    {
        private readonly ParameterFields ownParameterFields = new ParameterFields();
        private readonly PageView pageView;

        public CrystalReportViewer()
        {
            pageView = new PageView(this);
            pageView.Dock = DockStyle.Fill;
            Controls.Add(pageView);
        }

        public event DrillSubreportEventHandler DrillDownSubreport;

        public object ReportSource { get; set; }

        /// <summary>The parameters of the report shown (those of ReportSource).</summary>
        public ParameterFields ParameterFieldInfo
        {
            get
            {
                ReportDocument document = ReportSource as ReportDocument;
                return document != null ? document.ParameterFields : ownParameterFields;
            }
        }

        /// <summary>No group tree is drawn; the flags are kept.</summary>
        public bool ShowGroupTreeButton { get; set; }
        public bool DisplayGroupTree { get; set; }
        public bool ShowRefreshButton { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BuildPage();
        }

        /// <summary>Lays out the page from the report as it stands when the viewer is shown.</summary>
        private void BuildPage()
        {
            pageView.Controls.Clear();
            ReportDocument document = ReportSource as ReportDocument;

            StringBuilder heading = new StringBuilder();
            foreach (ParameterField field in ParameterFieldInfo)
            {
                heading.AppendLine(field.Name + ": " + field.ValueText);
            }
            TextBox parameters = new TextBox();
            parameters.Multiline = true;
            parameters.ReadOnly = true;
            parameters.ScrollBars = ScrollBars.Vertical;
            parameters.Dock = DockStyle.Top;
            parameters.Height = 90;
            parameters.Text = heading.ToString();

            Label title = new Label();
            title.Dock = DockStyle.Top;
            title.Height = 28;
            title.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
            title.Text = document != null ? document.Title : "";

            Label status = new Label();
            status.Dock = DockStyle.Bottom;
            status.Height = 20;

            ToolStrip toolStrip = new ToolStrip();
            ToolStripButton print = new ToolStripButton("打印");
            print.Click += delegate
            {
                if (document != null)
                {
                    status.Text = document.WritePrintFile(1);
                }
            };
            toolStrip.Items.Add(print);

            DataGridView rows = NewGrid();
            rows.Dock = DockStyle.Fill;
            rows.DataSource = document != null ? document.Data : null;

            DataGridView subRows = NewGrid();
            subRows.Dock = DockStyle.Bottom;
            subRows.Height = 200;
            subRows.Visible = false;
            rows.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs args)
            {
                if (args.RowIndex < 0 || DrillDownSubreport == null)
                {
                    return;
                }
                DrillDownSubreport(pageView, new DrillSubreportEventArgs());
                ReportDocument shown = ReportSource as ReportDocument;
                if (shown != null)
                {
                    subRows.DataSource = shown.Subreports[0].Data;
                    subRows.Visible = true;
                }
            };

            // Docked controls are laid out from the last added to the first.
            pageView.Controls.Add(rows);
            pageView.Controls.Add(subRows);
            pageView.Controls.Add(status);
            pageView.Controls.Add(parameters);
            pageView.Controls.Add(title);
            pageView.Controls.Add(toolStrip);
        }

        private static DataGridView NewGrid()
        {
            DataGridView grid = new DataGridView();
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            return grid;
        }
    }
}

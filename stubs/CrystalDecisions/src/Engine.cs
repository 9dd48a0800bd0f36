// Stand-in for Crystal Reports' CrystalDecisions.CrystalReports.Engine (README, stubs/CrystalDecisions).
// The .rpt layouts are not read: a ReportDocument keeps the layout's path, the data, subreports,
// parameters and print options it is given, and printing writes them as text to a file in the
// folder named by the environment variable GBMMS_REPORT_PRINT_DIR (default: ReportPrint under the
// program's folder).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        private readonly ParameterFields parameterFields = new ParameterFields();
        private readonly PrintOptions printOptions = new PrintOptions();
        private readonly Database database = new Database();
        private readonly Subreports subreports = new Subreports();

        /// <summary>The layout file named by Load; it is not read.</summary>
        internal string FileName { get; private set; }

        /// <summary>The rows the report shows.</summary>
        internal DataTable Data { get; private set; }

        /// <summary>The layout's name: its file name without folder and extension.</summary>
        internal string Title
        {
            get
            {
                string name = FileName ?? "";
                name = name.Substring(name.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                return name.EndsWith(".rpt", StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - 4) : name;
            }
        }

        public ParameterFields ParameterFields
        {
            get { return parameterFields; }
        }

        public PrintOptions PrintOptions
        {
            get { return printOptions; }
        }

        public Database Database
        {
            get { return database; }
        }

        public Subreports Subreports
        {
            get { return subreports; }
        }

        public void Load(string filename)
        {
            FileName = filename;
        }

        public void SetDataSource(DataTable dataTable)
        {
            Data = dataTable;
        }

        /// <summary>
        /// Writes the report as text (title, print options, parameters, rows, then each subreport's
        /// rows) to a new file in the print folder. The page range is not used: every row is written.
        /// </summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            WritePrintFile(nCopies);
        }

        internal string WritePrintFile(int nCopies)
        {
            string folder = Environment.GetEnvironmentVariable("GBMMS_REPORT_PRINT_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportPrint");
            }
            Directory.CreateDirectory(folder);

            StringBuilder text = new StringBuilder();
            text.AppendLine(Title);
            text.AppendLine("Printer: " + printOptions.PrinterName + "\tPaperSize: " + (int)printOptions.PaperSize + "\tCopies: " + nCopies);
            foreach (ParameterField field in parameterFields)
            {
                text.AppendLine(field.Name + ": " + field.ValueText);
            }
            AppendRows(text, Data);
            for (int i = 0; i < subreports.Count; i++)
            {
                text.AppendLine();
                text.AppendLine("Subreport " + i);
                AppendRows(text, subreports[i].Data);
            }

            string path = Path.Combine(folder, Title + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt");
            File.WriteAllText(path, text.ToString(), Encoding.UTF8);
            return path;
        }

        private static void AppendRows(StringBuilder text, DataTable table)
        {
            if (table == null)
            {
                return;
            }
            List<string> cells = new List<string>();
            foreach (DataColumn column in table.Columns)
            {
                cells.Add(column.ColumnName);
            }
            text.AppendLine(string.Join("\t", cells.ToArray()));
            foreach (DataRow row in table.Rows)
            {
                cells.Clear();
                foreach (object item in row.ItemArray)
                {
                    cells.Add(Convert.ToString(item));
                }
                text.AppendLine(string.Join("\t", cells.ToArray()));
            }
        }

        /// <summary>Drops the layout, the data and the subreports' data.</summary>
        public void Close()
        {
            FileName = null;
            Data = null;
            subreports.Clear();
        }
    }

    /// <summary>A report's subreports, by position. The layout that would list them is not read,
    /// so a subreport comes into being the first time its position is named.</summary>
    public class Subreports
    {
        private readonly List<ReportDocument> items = new List<ReportDocument>();

        public ReportDocument this[int index]
        {
            get
            {
                while (items.Count <= index)
                {
                    items.Add(new ReportDocument());
                }
                return items[index];
            }
        }

        internal int Count
        {
            get { return items.Count; }
        }

        internal void Clear()
        {
            items.Clear();
        }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
        public PaperSize PaperSize { get; set; }
    }

    public class Database
    {
        private readonly Tables tables = new Tables();

        internal Database()
        {
        }

        public Tables Tables
        {
            get { return tables; }
        }
    }

    /// <summary>The tables a layout reads from the database. The layouts are not read, so there are
    /// none: the reports get their rows through SetDataSource.</summary>
    public class Tables : List<Table>
    {
    }

    public class Table
    {
        private TableLogOnInfo logOnInfo = new TableLogOnInfo();

        public TableLogOnInfo LogOnInfo
        {
            get { return logOnInfo; }
        }

        public void ApplyLogOnInfo(TableLogOnInfo logonInfo)
        {
            logOnInfo = logonInfo;
        }
    }
}

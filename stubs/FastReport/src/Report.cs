// Stand-in for FastReport's Report (README, stubs/FastReport). The .frx template named by Load is
// not read: the report is the registered data written out as text, each object's properties as
// "Name: value" lines and each list property as tab-separated rows. Show previews that text in a
// modal window; Print writes it to a file in the folder named by the environment variable
// GBMMS_REPORT_PRINT_DIR (default: ReportPrint under the program's folder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace FastReport
{
    public class Report : IDisposable
    {
        private readonly List<KeyValuePair<string, IEnumerable>> dataSources = new List<KeyValuePair<string, IEnumerable>>();
        private readonly PrintSettings printSettings = new PrintSettings();
        private string fileName = "";

        public PrintSettings PrintSettings
        {
            get { return printSettings; }
        }

        /// <summary>Kept; the text needs no second pass.</summary>
        public bool DoublePass { get; set; }

        public void RegisterData(IEnumerable data, string name)
        {
            dataSources.Add(new KeyValuePair<string, IEnumerable>(name, data));
        }

        /// <summary>
        /// Only the name is stored, for the title and the print file name; the file is not opened
        /// or checked, whereas FastReport's Load reads the template at once and fails on a missing
        /// file.
        /// </summary>
        public void Load(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>Shows the report's text in a modal preview window.</summary>
        public void Show()
        {
            using (Form preview = new Form())
            {
                TextBox text = new TextBox();
                text.Multiline = true;
                text.ReadOnly = true;
                text.ScrollBars = ScrollBars.Both;
                text.WordWrap = false;
                text.Font = new Font(FontFamily.GenericMonospace, 10f);
                text.Dock = DockStyle.Fill;
                text.Text = GetText();
                preview.Text = Title;
                preview.Size = new Size(800, 600);
                preview.StartPosition = FormStartPosition.CenterScreen;
                preview.Controls.Add(text);
                preview.ShowDialog();
            }
        }

        /// <summary>Writes the report's text to a new file in the print folder.</summary>
        public void Print()
        {
            string folder = Environment.GetEnvironmentVariable("GBMMS_REPORT_PRINT_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportPrint");
            }
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, Title + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt"), GetText(), Encoding.UTF8);
        }

        public void Dispose()
        {
            dataSources.Clear();
        }

        /// <summary>The template's name: its file name without folder and extension.</summary>
        private string Title
        {
            get
            {
                string name = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                int dot = name.LastIndexOf('.');
                return dot > 0 ? name.Substring(0, dot) : name;
            }
        }

        private string GetText()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(Title);
            // The printer name only appears as a line of text and nothing is sent to it, whereas
            // FastReport's Print prints on that printer.
            text.AppendLine("Printer: " + printSettings.Printer);
            foreach (KeyValuePair<string, IEnumerable> source in dataSources)
            {
                text.AppendLine();
                text.AppendLine("[" + source.Key + "]");
                foreach (object item in source.Value)
                {
                    List<KeyValuePair<string, IEnumerable>> lists = new List<KeyValuePair<string, IEnumerable>>();
                    foreach (PropertyInfo property in GetProperties(item))
                    {
                        object value = property.GetValue(item, null);
                        if (value is IEnumerable && !(value is string))
                        {
                            lists.Add(new KeyValuePair<string, IEnumerable>(property.Name, (IEnumerable)value));
                        }
                        else
                        {
                            text.AppendLine(property.Name + ": " + Convert.ToString(value));
                        }
                    }
                    foreach (KeyValuePair<string, IEnumerable> list in lists)
                    {
                        text.AppendLine(list.Key + ":");
                        AppendRows(text, list.Value);
                    }
                }
            }
            return text.ToString();
        }

        private static void AppendRows(StringBuilder text, IEnumerable rows)
        {
            bool first = true;
            foreach (object row in rows)
            {
                List<string> names = new List<string>();
                List<string> cells = new List<string>();
                foreach (PropertyInfo property in GetProperties(row))
                {
                    names.Add(property.Name);
                    cells.Add(Convert.ToString(property.GetValue(row, null)));
                }
                if (first)
                {
                    text.AppendLine(string.Join("\t", names.ToArray()));
                    first = false;
                }
                text.AppendLine(string.Join("\t", cells.ToArray()));
            }
        }

        private static IEnumerable<PropertyInfo> GetProperties(object item)
        {
            foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    yield return property;
                }
            }
        }
    }

    public class PrintSettings
    {
        /// <summary>Kept; printing never asks.</summary>
        public bool ShowDialog { get; set; }
        public string Printer { get; set; }
    }
}

// Stand-in for Crystal Reports' CrystalDecisions.Shared: the parameter, connection and paper types
// that GBMMS's reports use (README, stubs/CrystalDecisions).
using System;
using System.Collections;
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    /// <summary>One value of a report parameter.</summary>
    public class ParameterDiscreteValue
    {
        public object Value { get; set; }
    }

    /// <summary>The values a parameter holds.</summary>
    public class ParameterValues : List<ParameterDiscreteValue>
    {
    }

    /// <summary>A named report parameter and its current values.</summary>
    public class ParameterField
    {
        private ParameterValues currentValues = new ParameterValues();

        internal ParameterField(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public ParameterValues CurrentValues
        {
            get { return currentValues; }
            set { currentValues = value ?? new ParameterValues(); }
        }

        /// <summary>The current values as one line of text.</summary>
        internal string ValueText
        {
            get
            {
                List<string> texts = new List<string>();
                foreach (ParameterDiscreteValue value in currentValues)
                {
                    texts.Add(value == null || value.Value == null ? "" : value.Value.ToString());
                }
                return string.Join(", ", texts.ToArray());
            }
        }
    }

    /// <summary>
    /// A report's parameters, in the order they were first named. The .rpt layouts that would
    /// declare them are not read, so a parameter comes into being the first time it is named.
    /// </summary>
    public class ParameterFields : IEnumerable<ParameterField>
    {
        private readonly List<ParameterField> fields = new List<ParameterField>();

        public ParameterField this[string name]
        {
            get
            {
                foreach (ParameterField field in fields)
                {
                    if (string.Equals(field.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return field;
                    }
                }
                ParameterField added = new ParameterField(name);
                fields.Add(added);
                return added;
            }
        }

        public IEnumerator<ParameterField> GetEnumerator()
        {
            return fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return fields.GetEnumerator();
        }
    }

    /// <summary>The database logon a report's tables use.</summary>
    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
    }

    /// <summary>The logon of one report table.</summary>
    public class TableLogOnInfo
    {
        private ConnectionInfo connectionInfo = new ConnectionInfo();

        public ConnectionInfo ConnectionInfo
        {
            get { return connectionInfo; }
            set { connectionInfo = value; }
        }
    }

    /// <summary>
    /// Paper size of a printout. GBMMS casts the printer's raw paper kind to it, so any number
    /// may stand here; 0 keeps the layout's own size.
    /// </summary>
    public enum PaperSize
    {
        DefaultPaperSize = 0
    }
}

// Stand-in for Microsoft.ReportViewer.WebForms (the real library can't be had here): shows the report's parameters and each data source as an HTML table; .rdlc layouts are not rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    public class ReportViewer : WebControl
    {
        public ReportViewer() : base(HtmlTextWriterTag.Div)
        {
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        public bool ShowFindControls { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(LocalReport.ToHtml());
        }
    }

    public class LocalReport
    {
        private readonly Dictionary<string, ReportParameter> parameters = new Dictionary<string, ReportParameter>();

        public string ReportPath { get; set; }

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        public bool EnableExternalImages { get; set; }

        public bool EnableHyperlinks { get; set; }

        public void SetParameters(ReportParameter parameter)
        {
            parameters[parameter.Name] = parameter;
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters)
            {
                SetParameters(parameter);
            }
        }

        public void ReleaseSandboxAppDomain()
        {
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            encoding = "utf-8";
            streams = new string[0];
            warnings = new Warning[0];
            if (string.Equals(format, "CSV", StringComparison.OrdinalIgnoreCase) || (format ?? "").StartsWith("Excel", StringComparison.OrdinalIgnoreCase))
            {
                mimeType = "text/csv";
                fileNameExtension = "csv";
                return Encoding.UTF8.GetBytes(ToCsv());
            }
            mimeType = "text/html";
            fileNameExtension = "html";
            return Encoding.UTF8.GetBytes(ToHtml());
        }

        internal string ToHtml()
        {
            StringBuilder html = new StringBuilder();
            html.Append("<h3>").Append(HttpUtility.HtmlEncode(System.IO.Path.GetFileNameWithoutExtension(ReportPath ?? ""))).Append("</h3>");
            foreach (ReportParameter parameter in parameters.Values)
            {
                html.Append("<div>").Append(HttpUtility.HtmlEncode(parameter.Name + ": " + string.Join(", ", parameter.Values.Cast<string>()))).Append("</div>");
            }
            foreach (ReportDataSource source in DataSources.Where(s => s != null))
            {
                html.Append("<table border=\"1\" data-source=\"").Append(HttpUtility.HtmlAttributeEncode(source.Name)).Append("\"><caption>").Append(HttpUtility.HtmlEncode(source.Name)).Append("</caption>");
                string cell = "th";
                foreach (string[] row in source.Rows())
                {
                    html.Append("<tr>");
                    foreach (string value in row)
                    {
                        html.Append('<').Append(cell).Append('>').Append(HttpUtility.HtmlEncode(value)).Append("</").Append(cell).Append('>');
                    }
                    html.Append("</tr>");
                    cell = "td";
                }
                html.Append("</table>");
            }
            return html.ToString();
        }

        private string ToCsv()
        {
            StringBuilder csv = new StringBuilder();
            foreach (ReportDataSource source in DataSources.Where(s => s != null))
            {
                foreach (string[] row in source.Rows())
                {
                    csv.AppendLine(string.Join(",", row.Select(v => "\"" + v.Replace("\"", "\"\"") + "\"")));
                }
            }
            return csv.ToString();
        }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; }

        public object Value { get; }

        internal IEnumerable<string[]> Rows()
        {
            object value = Value is DataView view ? view.ToTable() : Value;
            if (value is DataTable table)
            {
                yield return table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
                foreach (DataRow row in table.Select())
                {
                    yield return row.ItemArray.Select(Convert.ToString).ToArray();
                }
            }
            else if (value is IEnumerable items)
            {
                System.Reflection.PropertyInfo[] properties = null;
                foreach (object item in items)
                {
                    if (properties == null)
                    {
                        properties = item.GetType().GetProperties();
                        yield return properties.Select(p => p.Name).ToArray();
                    }
                    yield return properties.Select(p => Convert.ToString(p.GetValue(item))).ToArray();
                }
            }
        }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; }

        public StringCollection Values { get; } = new StringCollection();
    }

    public class Warning
    {
    }
}

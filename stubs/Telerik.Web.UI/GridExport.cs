// Stand-in for Telerik.Web.UI grid export (the real library can't be had here): writes the grid's rows to the response as Excel/Word HTML, CSV or a plain PDF.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    internal static class GridExporter
    {
        public static void Export(RadGrid grid, string format)
        {
            var settings = grid.ExportSettings;
            var view = grid.MasterTableView;
            if (settings.IgnorePaging && view.AllowPaging)
            {
                view.AllowPaging = false;
                grid.Rebind();
            }
            bool hide = settings.ExportOnlyData || settings.HideStructureColumns;
            var columns = view.RenderColumns.Where(c => c.Visible && c.Display && !(hide && c.IsStructure)).ToList();
            var rows = new List<string[]> { columns.Select(c => c.HeaderText).ToArray() };
            var cells = new List<TableCell[]>();
            foreach (var item in view.Items.Where(i => i.Visible))
            {
                var values = columns.Select(c => Text(item.Cells[c.Index])).ToArray();
                rows.Add(values);
                cells.Add(values.Select(v => new TableCell { Text = HttpUtility.HtmlEncode(v) }).ToArray());
            }
            byte[] body;
            string type;
            if (format == "csv")
            {
                type = "text/csv";
                body = Encoding.UTF8.GetBytes(string.Join("\r\n", rows.Select(r => string.Join(",", r.Select(v => "\"" + v.Replace("\"", "\"\"") + "\"")))) + "\r\n");
            }
            else if (format == "pdf")
            {
                type = "application/pdf";
                body = Pdf(rows.Select(r => string.Join(" | ", r)).ToList());
            }
            else
            {
                type = format == "xls" ? "application/vnd.ms-excel" : "application/msword";
                var html = new StringWriter();
                var writer = new HtmlTextWriter(html);
                html.Write("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /></head><body><table border=\"1\"><tr>");
                foreach (string header in rows[0])
                {
                    html.Write("<th>" + HttpUtility.HtmlEncode(header) + "</th>");
                }
                html.Write("</tr>");
                foreach (var row in cells)
                {
                    html.Write("<tr>");
                    for (int i = 0; i < row.Length; i++)
                    {
                        if (format == "xls")
                        {
                            grid.OnCellFormatting(new ExcelExportCellFormattingEventArgs(columns[i], row[i]));
                        }
                        row[i].RenderControl(writer);
                    }
                    html.Write("</tr>");
                }
                html.Write("</table></body></html>");
                body = Encoding.UTF8.GetBytes(html.ToString());
            }
            var response = grid.Page.Response;
            response.Clear();
            response.ContentType = type;
            response.AddHeader("Content-Disposition", (settings.OpenInNewWindow ? "attachment" : "inline") + "; filename=" + (settings.FileName ?? grid.ID ?? "RadGridExport") + "." + format);
            response.BinaryWrite(body);
            response.End();
        }

        static string Text(TableCell cell)
        {
            string text;
            if (cell.HasControls())
            {
                var html = new StringWriter();
                cell.RenderControl(new HtmlTextWriter(html));
                text = Regex.Replace(html.ToString(), "<[^>]*>", "");
            }
            else
            {
                text = cell.Text;
            }
            return HttpUtility.HtmlDecode(text).Replace('\u00a0', ' ').Trim();
        }

        // One-font text PDF, landscape A4, 45 lines a page.
        static byte[] Pdf(List<string> lines)
        {
            var pages = new List<List<string>>();
            for (int i = 0; i < Math.Max(1, lines.Count); i += 45)
            {
                pages.Add(lines.Skip(i).Take(45).ToList());
            }
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>" };
            var kids = new List<string>();
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 7 Tf 9 TL 30 565 Td\n");
                foreach (string line in page)
                {
                    content.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
                }
                content.Append("ET");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 842 595] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                kids.Add(objects.Count + " 0 R");
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF");
            return Encoding.GetEncoding(28591).GetBytes(pdf.ToString());
        }
    }
}

namespace Telerik.Web.UI.GridExcelBuilder
{
    public delegate void GridExcelMLExportRowCreatedEventHandler(object sender, GridExportExcelMLRowCreatedArgs e);
    public delegate void GridExcelMLExportStylesCreatedEventHandler(object sender, GridExportExcelMLStyleCreatedArgs e);

    public enum GridExportExcelMLRowType { HeaderRow, DataRow, FooterRow }
    public enum InteriorPatternType { None, Solid }

    public class CellElement
    {
        public string StyleValue { get; set; }
    }

    public class CellElementCollection : List<CellElement> { }

    public class RowElement
    {
        public CellElementCollection Cells { get; } = new CellElementCollection();
    }

    public class FontStyle
    {
        public Color Color { get; set; }
        public bool Bold { get; set; }
        public string FontName { get; set; }
        public int Size { get; set; }
    }

    public class InteriorStyle
    {
        public InteriorPatternType Pattern { get; set; }
        public Color Color { get; set; }
    }

    public class StyleElement
    {
        public StyleElement(string id)
        {
            Id = id;
        }
        public string Id { get; }
        public FontStyle FontStyle { get; } = new FontStyle();
        public InteriorStyle InteriorStyle { get; } = new InteriorStyle();
    }

    public class StylesCollection : List<StyleElement> { }

    public class GridExportExcelMLRowCreatedArgs : EventArgs
    {
        public GridExportExcelMLRowType RowType { get; set; }
        public RowElement Row { get; } = new RowElement();
    }

    public class GridExportExcelMLStyleCreatedArgs : EventArgs
    {
        public StylesCollection Styles { get; } = new StylesCollection();
    }
}

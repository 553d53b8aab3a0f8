// Stand-in for the project's lost Reports/ExcelExportReport.aspx page: sends the file a report page wrote (GlobalReportViewerClass.ExcelFilePath) as a download named ExcelFileName.
using System;
using System.IO;

public class Reports_ExcelExportReport : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string filePath = Server.MapPath(GlobalReportViewerClass.ExcelFilePath);
        Response.Clear();
        Response.ContentType = Path.GetExtension(filePath).ToLower() == ".xls" ? "application/vnd.ms-excel" : "text/csv";
        Response.AddHeader("content-disposition", "attachment; filename=" + GlobalReportViewerClass.ExcelFileName);
        Response.WriteFile(filePath);
        Response.End();
    }
}

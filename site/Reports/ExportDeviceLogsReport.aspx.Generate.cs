// The Generate handler the first commit lacks: the device logs of the filtered employees (loaded as Reports/DeviceLogsReport loads them), the fields ticked in dg_SelectedFields in the grid's order (a date field in its Format, after its Prefix Text), written to a CSV and opened through ExcelExportReport.aspx.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ralroNor;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;

public partial class Reports_ExportDeviceLogsReport
{
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        lbl_Message.Text = "";
        string strDateMessage = ExportReport.DateRangeMessage(dtp_FromDate.SelectedDate, dtp_ToDate.SelectedDate);
        if (strDateMessage != "")
        {
            MessageBox(strDateMessage);
            return;
        }
        string strEmployeeIds = GetEmployeesIdsDepartmentIds()[0];
        if (strEmployeeIds == "")
        {
            MessageBox("No Employee exists.");
            return;
        }
        // The range runs from 00:00 on the first day to 23:59 on the last, so logs on the end date
        // are included.
        string filterExpression = "Employees.EmployeeId in(" + strEmployeeIds + ") and LogDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #"
            + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# order by StringCode,NumericCode,LogDate";
        DataTable dtDeviceLogs = new DataGridManagement().getDataGridRecords("DeviceLog", filterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        if (dtDeviceLogs.Rows.Count == 0)
        {
            MessageBox("No Device Logs exists.");
            return;
        }
        List<GridDataItem> selectedFields = dg_SelectedFields.SelectedItems.Cast<GridDataItem>().ToList();
        List<string> rows = new List<string>();
        rows.Add(string.Join(",", selectedFields.Select(field => ExportReport.CsvText(CellText(field, "ReportHeader")))));
        int serialNumber = 0;
        foreach (DataRow dr in dtDeviceLogs.Rows)
        {
            // The count rises before use, so the first data row is 1 and numbering follows the
            // StringCode, NumericCode, LogDate order.
            serialNumber++;
            // The prefix is joined to the value before CsvText quotes the whole cell, e.g. prefix
            // "E" and value 42 give one cell "E42". string.Join runs the Select at once, so each
            // row sees its own serialNumber.
            rows.Add(string.Join(",", selectedFields.Select(field => ExportReport.CsvText(CellText(field, "PrefixText") + FieldText(dr, CellText(field, "ReportValue"), CellText(field, "Format"), serialNumber)))));
        }
        File.WriteAllLines(Server.MapPath("~/FileUpload_PostedFile/ExportDeviceLogsReport.csv"), rows);
        GlobalReportViewerClass.ExcelFilePath = "~/FileUpload_PostedFile/ExportDeviceLogsReport.csv";
        GlobalReportViewerClass.ExcelFileName = "ExportDeviceLogsReport.csv";
        OpenNewWindow();
    }

    /// <summary>
    /// "SerialNumber" is not a table column but the running row count. A DateTime is formatted only
    /// when Format is non-empty; any other value uses ToString, which gives "" for DBNull.
    /// </summary>
    private static string FieldText(DataRow dr, string field, string format, int serialNumber)
    {
        if (field == "SerialNumber")
        {
            return serialNumber.ToString();
        }
        return dr[field] is DateTime && format != "" ? ((DateTime)dr[field]).ToString(format) : dr[field].ToString();
    }

    /// <summary>
    /// An empty grid cell reads back as "&amp;nbsp;". It is mapped to "" so an empty Prefix Text or
    /// Format adds nothing.
    /// </summary>
    private static string CellText(GridDataItem item, string column)
    {
        return item[column].Text == "&nbsp;" ? "" : item[column].Text;
    }

    /// <summary>
    /// Every export opens in the same named window, popup_window, so a later export replaces the
    /// earlier one in it.
    /// </summary>
    private void OpenNewWindow()
    {
        string url = "ExcelExportReport.aspx";
        string script = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }
}

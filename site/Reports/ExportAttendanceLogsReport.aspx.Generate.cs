// The Generate handler the first commit lacks: each day's attendance of the filtered employees, the fields ticked in dg_SelectedFields in the grid's order, written to a CSV and opened through ExcelExportReport.aspx.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ralroNor;
using Telerik.Web.UI;

public partial class Reports_ExportAttendanceLogsReport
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
        string[] array_EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        // Element 0 is the comma-separated id list spliced into in(...) below; when it is empty
        // the export stops with a message and never queries.
        if (array_EmployeesIdsDepartmentIds[0] == "")
        {
            MessageBox("No Employee exists.");
            return;
        }
        // Recalculation runs before the load below, so the export reads the refreshed daily rows.
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateAttendance(array_EmployeesIdsDepartmentIds);
        }
        // Both dates go in as yyyy-MM-dd between # marks, and between keeps both ends, so the last
        // selected day is included.
        string Attendancelogs_filterExpression = "Employees.EmployeeId in(" + array_EmployeesIdsDepartmentIds[0] + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd")
            + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# order by AttendanceLogs.EmployeeId,AttendanceDate";
        // Employees are grouped together with their days in date order because of the order by
        // clause above, and the CSV rows keep that order.
        Attendance.DailyAttendanceDataTable dtDailyAttendance = LoadDailyAttendanceDatatable(Attendancelogs_filterExpression);
        if (dtDailyAttendance.Rows.Count == 0)
        {
            MessageBox("No Attendance Logs exists.");
            return;
        }
        List<GridDataItem> selectedFields = dg_SelectedFields.SelectedItems.Cast<GridDataItem>().ToList();
        List<string> rows = new List<string>();
        // The header row and every data row walk selectedFields in the same order, so each value
        // lands under its own header.
        rows.Add(string.Join(",", selectedFields.Select(field => ExportReport.CsvText(field["ReportHeader"].Text))));
        foreach (DataRow dr in dtDailyAttendance.Rows)
        {
            // ReportValue must name a column of the daily table, or the row lookup throws; a
            // DBNull cell becomes an empty field.
            rows.Add(string.Join(",", selectedFields.Select(field => ExportReport.CsvText(dr[field["ReportValue"].Text].ToString()))));
        }
        // The file name is fixed, so each Generate overwrites the previous export.
        File.WriteAllLines(Server.MapPath("~/FileUpload_PostedFile/ExportAttendanceLogsReport.csv"), rows);
        GlobalReportViewerClass.ExcelFilePath = "~/FileUpload_PostedFile/ExportAttendanceLogsReport.csv";
        GlobalReportViewerClass.ExcelFileName = "ExportAttendanceLogsReport.csv";
        OpenNewWindow();
    }
}

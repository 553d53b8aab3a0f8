// The Generate handler the first commit lacks: each day's attendance of the filtered employees, the fields ticked in dg_SelectedFields in the grid's order (headed by their names), shown as "Employee Customize Report" (DailyAttendance_CustomizeReport.rdlc) in ReportViewer.aspx with the chosen groups.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Reporting.WebForms;
using ralroNor;
using Telerik.Web.UI;

public partial class Reports_CustomizeReport
{
    /// <summary>
    /// Builds the customized daily report from the fields selected in dg_SelectedFields. It keeps
    /// the grid's order and renames each column to its header.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        lbl_Message.Text = "";
        string strDateMessage = ExportReport.DateRangeMessage(dtp_FromDate.SelectedDate, dtp_ToDate.SelectedDate);
        // Later lines read SelectedDate.Value, which throws when a picker is empty, so any
        // non-empty message has to stop the run here.
        if (strDateMessage != "")
        {
            MessageBox(strDateMessage);
            return;
        }
        string[] array_EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        if (array_EmployeesIdsDepartmentIds[0] == "")
        {
            MessageBox("No Employee exists.");
            return;
        }
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateAttendance(array_EmployeesIdsDepartmentIds);
        }
        // Empty id lists were rejected above, so the in() list always holds at least one id. Dates
        // use the #yyyy-MM-dd# literal form.
        string Attendancelogs_filterExpression = "Employees.EmployeeId in(" + array_EmployeesIdsDepartmentIds[0] + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd")
            + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# order by AttendanceLogs.EmployeeId,AttendanceDate";
        Attendance.DailyAttendanceDataTable dtDailyAttendance = LoadDailyAttendanceDatatable(Attendancelogs_filterExpression);
        if (dtDailyAttendance.Rows.Count == 0)
        {
            MessageBox("No Attendance Logs exists.");
            return;
        }
        List<GridDataItem> selectedFields = dg_SelectedFields.SelectedItems.Cast<GridDataItem>().ToList();
        // Column order follows the selected items. Each ReportValue has to name a DailyAttendance
        // column, or ToTable throws.
        DataTable dtReport = new DataView(dtDailyAttendance).ToTable(false, selectedFields.Select(field => field["ReportValue"].Text).ToArray());
        foreach (GridDataItem field in selectedFields)
        {
            // Setting ColumnName throws DuplicateNameException when a header equals another
            // column's current name, so the headers must stay distinct.
            dtReport.Columns[field["ReportValue"].Text].ColumnName = field["ReportHeader"].Text;
        }
        // Must run before the assignments below, because it also nulls ReportDataSource1 and
        // objReportParameterList.
        NullifiedGlobalReportParameters();
        GlobalReportViewerClass.ReportName = "Employee Customize Report";
        GlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("DailyAttendance", dtReport);
        GlobalReportViewerClass.objReportParameterList = new List<ReportParameter> { new ReportParameter("Group1", drp_Group1.SelectedValue), new ReportParameter("Group2", drp_Group2.SelectedValue) };
        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        OpenWindow();
    }
}

/*
 * Dashboard page with three views. A company dropdown drives a pie chart of today's present and
 * absent employees, and two grids list devices by how recently they last pinged. The dropdown is
 * filled on the first request only. Changing it rebuilds the chart through initChart, which takes
 * a one-row summary from LoadDataTable and a total employee count from CompanyManagement. Each
 * grid fills itself through its NeedDataSource handler, which runs a LastPing filter based on a
 * five-minute cutoff.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;
using System.Drawing;
using System.Globalization;
using Telerik.Charting;
using Telerik.Web.UI.HtmlChart;
using Telerik.Web.UI.HtmlChart.PlotArea;

public class DashBoardWithDeviceStatus : Page
{
    protected HtmlHead Head1;
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadFormDecorator FormDecorator1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadGrid Grid_Device;
    protected RadGrid dg_DeviceDisconnected;
    protected DropDownList drp_Company;
    protected RadHtmlChart PieChart4;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The company list is bound only on the first request, so a postback from changing the
        // selection does not rebuild the items.
        if (!IsPostBack)
        {
            LoadCompany();
        }
    }

    /// <summary>
    /// Replaces the first series' slices with Present (green) and Absent (red) from the summary
    /// row. The label format puts each slice's value next to the company total. For example, 12
    /// present, 3 absent and a total of 15 give the labels "Total 12 Employees Out Of 15" and
    /// "Total 3 Employees Out Of 15".
    /// </summary>
    void initChart()
    {
        Attendance.EmployeeGraphicalReportDataTable table = LoadDataTable();
        // Row 0 is always present, because LoadDataTable adds exactly one row before returning.
        Attendance.EmployeeGraphicalReportRow row = (Attendance.EmployeeGraphicalReportRow)table.Rows[0];
        int ttlEmp = getEmployeeCountCompanyWise(drp_Company.SelectedValue);
        ((AxisLabelsAppearance)(PieChart4.PlotArea.Series[0] as PieSeries).LabelsAppearance).DataFormatString = "Total {0} Employees Out Of " + ttlEmp;

        // Clearing first means a repeated selection change replaces the two slices instead of
        // adding more.
        PieChart4.PlotArea.Series[0].Items.Clear();
        SeriesItem item = new SeriesItem();
        item.YValue = Convert.ToDecimal(row.PresentCount);
        item.Name = "Present";
        item.BackgroundColor = Color.Green;
        PieChart4.PlotArea.Series[0].Items.Add(item);

        item = new SeriesItem();
        item.YValue = Convert.ToDecimal(row.AbsentCount);
        item.Name = "Absent";
        item.BackgroundColor = Color.Red;
        PieChart4.PlotArea.Series[0].Items.Add(item);
        PieChart4.Dispose();
    }

    protected void RadChart1_ItemDataBound(object sender, ChartItemDataBoundEventArgs e)
    {

    }

    /// <summary>
    /// Builds a single summary row for today. Each employee of the selected company, or of every
    /// company when the value is "0", counts as present if DeviceLog has at least one entry for
    /// them between 00:00:00 and 23:59:59. Otherwise the employee counts as absent. The name and
    /// code fields are left blank, and the counts are stored as strings.
    /// </summary>
    Attendance.EmployeeGraphicalReportDataTable LoadDataTable()
    {
        DataGridManagement DG = new DataGridManagement();

        Attendance.EmployeeGraphicalReportDataTable table = new Attendance.EmployeeGraphicalReportDataTable();

        object objSystemUser = Session["objSystemUser"];

        DepartmentManagement objDepartment = new DepartmentManagement();

        DataTable DT;
        string DSelClause = "", Selclause = "";
        if (drp_Company.SelectedValue != "0")
        {
            // The value is parsed and re-formatted as an invariant integer, so only digits reach
            // the filter text. A non-numeric value throws FormatException at this point.
            string companyId = int.Parse(drp_Company.SelectedValue, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            Selclause = "CompanyId=" + companyId;
            DSelClause = "Companies.CompanyId=" + companyId + " and LogDate between #" + System.DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00# and #" + System.DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59# order by LogDate";
        }
        else
            DSelClause = "LogDate between #" + System.DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00# and #" + System.DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59# order by LogDate";

        DT = DG.getDataGridRecords("DeviceLog", DSelClause, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.ToString("yyyy-MM-dd"));

        EmployeeManagement objEmp = new EmployeeManagement();

        // Selclause is still empty when "0" is selected, so the employee list is not narrowed by
        // company.
        List<string> li = objEmp.GetDistinctEmployeewithFilterIds(Selclause);

        int PresentCount = 0;
        int AbsentCount = 0;

        Attendance.EmployeeGraphicalReportRow row = table.NewEmployeeGraphicalReportRow();
        row.EmployeeCode = "";
        row.EmployeeName = "";
        row.CompanyFName = "";
        row.CompanySName = "";

        // Each id is counted once, whatever its number of log entries. With three employees and
        // logs for two of them, the result is Present 2 and Absent 1. An empty list gives 0 and 0.
        foreach (string item in li)
        {
            System.Data.DataRow[] tbPresent = DT.Select("EmployeeId=" + item);

            DataRow row1 = tbPresent.FirstOrDefault();

            if (row1 != null)
            {
                ++PresentCount;
            }
            else
            {
                ++AbsentCount;
            }
        }

        row.PresentCount = PresentCount.ToString();
        row.AbsentCount = AbsentCount.ToString();

        table.AddEmployeeGraphicalReportRow(row);

        return table;
    }


    void LoadCompany()
    {
        ListManagement List = new ListManagement();
        List.GetItems_ComboBox("Company", drp_Company, "", true, "", false, false);

    }

    int getEmployeeCountCompanyWise(string CompanyId)
    {
        CompanyManagement Mgr = new CompanyManagement();
        int i = Mgr.getEmployeeCountCompanyWise(CompanyId);
        return i;
    }




    protected void drp_Company_SelectedIndexChanged(object sender, EventArgs e)
    {
        initChart();
    }
    /// <summary>
    /// The handler only assigns DataSource. The grid itself does the binding whenever it asks for
    /// data.
    /// </summary>
    protected void Grid_Device_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid_Connected();
    }

    protected void dg_DeviceDisconnected_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid_DisConnected();
    }

    /// <summary>
    /// A device counts as connected when LastPing is within the last five minutes. At 10:00:00 the
    /// filter becomes LastPing&gt;='… 09:55:00'.
    /// </summary>
    public void PopulateDataGrid_Connected()
    {
        DataGridManagement DG = new DataGridManagement();
        string Maxrecords = "0";

        string Selclause = "LastPing>='" + System.DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss")+"'";
        DataTable DT = DG.getDataGridRecordsWithMaxRecords("Device", Selclause, Convert.ToInt16(Maxrecords), "", "");

        Grid_Device.DataSource = DT;
    }

    public void PopulateDataGrid_DisConnected()
    {
        DataGridManagement DG = new DataGridManagement();
        string Maxrecords = "0";

        // Devices that have never pinged have a null LastPing, so they appear here through the "is
        // null" branch along with stale devices.
        string Selclause = "(LastPing<='" + System.DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss") + "'  or LastPing is null)";
        DataTable DT = DG.getDataGridRecordsWithMaxRecords("Device", Selclause, Convert.ToInt16(Maxrecords), "", "");
        dg_DeviceDisconnected.DataSource = DT;
    }

}

/*
 * Recomputes attendance for the employees in the selected companies and departments over a chosen
 * date range. On first load it fills both list boxes with every item selected and sets both dates
 * to today. The calculate button checks the dates, then CalculateAttendance turns the hidden-field
 * ids into a filter with ToIdList, asks EmployeeManagement for the matching employee and
 * department ids, and recalculates one employee at a time while reporting progress through
 * RadProgressContext. Outcomes and validation errors are shown in a label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Telerik.Web.UI;
using Telerik.Web.UI.HtmlChart;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using log4net;
using System.Reflection;

public partial class Reports_RecalculateAttendance : System.Web.UI.Page
{
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();

            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;

            // A disabled button no longer posts back by itself, so the postback call is added
            // after disabling it; this blocks repeat clicks while the long recalculation runs.
            btn_Calculate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Calculate, null) + ";");
        }
    }

    protected void btn_Calculate_OnClick(object sender, EventArgs e)
    {
        object objSystemUser = Session["objSystemUser"];

        if (!dtp_FromDate.SelectedDate.HasValue)
        {
            MessageBox("Please Select FromDate.");
            return;
        }

        if (!dtp_ToDate.SelectedDate.HasValue)
        {
            MessageBox("Please select ToDate.");
            return;
        }

        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }

        // Comparisons use .Date, so only the calendar day matters and any time of day is ignored.
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }

        CalculateAttendance();
    }

    public void CalculateAttendance()
    {
        string[] result = GetEmployeesIdsDepartmentIds();
        string strEmployeesIds = result[0];
        string strDepartmentIds = result[1];

        string strReportFromDate, strReportToDate;
        // The range covers whole days, running from 00:00 on the first day to 23:59 on the last.
        strReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        strReportToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";

        CalculateAttendance objCalculation = new CalculateAttendance(strReportFromDate, strReportToDate, strDepartmentIds, strEmployeesIds, "");

        // Primary progress is fixed at one finished step; per-employee progress goes into the
        // secondary values.
        var context = RadProgressContext.Current;
        //total operation is 1
        context.PrimaryTotal = 1;
        //current operation is 1 (Started)
        context.PrimaryValue = 1;
        context.PrimaryPercent = 100;
        double dblCa = 0;
        foreach (string sEmployeeId in strEmployeesIds.Split(','))
        {
            if (sEmployeeId != "")
            {
                // If the browser has gone away, the loop stops without showing the success
                // message.
                if (!Response.IsClientConnected)
                {
                    return;
                }
                objCalculation.CalculateEmployeeAttendance(strReportFromDate, strReportToDate, sEmployeeId, false);
            }
            dblCa++;
            // Every split entry counts, empty ones included, so a trailing comma still reaches
            // 100: for "5,9," the three entries give 33, 66 and 100.
            int percentComplete = (int)((dblCa / strEmployeesIds.Split(',').Length) * 100);
            context.SecondaryValue = percentComplete;
            context.SecondaryPercent = percentComplete;
            context.CurrentOperationText = percentComplete.ToString() + " %";
            // The estimate allows 100 units for each remaining percent.
            context.TimeEstimated = (100 - percentComplete) * 100;
        }
        MessageBox("Attendance Recalculated Successfully.");
    }

    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] Result = new string[3];
        string sWhereCondition = "";
        string sEmployeeIds = "";
        string sDepartmentIds = "";
        string sCompanyIds = "";

        // Each list is closed with "0" so the IN clause stays valid when ToIdList returns nothing;
        // for example "3,7," becomes "DepartmentId in (3,7,0)".
        sWhereCondition += "DepartmentId in (";
        sWhereCondition += ToIdList(hdn_Departments.Value);
        sWhereCondition += "0) and ";


        sWhereCondition += "CompanyId in (";
        sWhereCondition += ToIdList(hdn_Companies.Value);
        sWhereCondition += "0) and";

        if (sWhereCondition != "")
        {
            if (sWhereCondition.LastIndexOf("and") > 0)
            {
                // Cuts the trailing "and", so the condition ends after the company list.
                sWhereCondition = sWhereCondition.Remove(sWhereCondition.LastIndexOf("and"));
            }
        }

        EmployeeManagement objEmployee = new EmployeeManagement();
        objEmployee.GetEmployeeIdsDepartmentIds(sWhereCondition, ref sEmployeeIds, ref sDepartmentIds, ref sCompanyIds);


        Result[0] = sEmployeeIds;
        Result[1] = sDepartmentIds;
        Result[2] = sCompanyIds;

        return Result;
    }

    private static string ToIdList(string strIds)
    {
        string strResult = "";
        if (string.IsNullOrEmpty(strIds))
        {
            return strResult;
        }

        foreach (string sId in strIds.Split(','))
        {
            long lId;
            // Only entries that parse as a long are kept, each followed by a comma; " 4, x,12"
            // yields "4,12,". Non-numeric text is dropped rather than copied into the condition.
            if (long.TryParse(sId.Trim(), out lId))
            {
                strResult += lId.ToString() + ",";
            }
        }
        return strResult;
    }

    private void LoadCompany()
    {
        ListManagement objListManagement = new ListManagement();
        // The company list is limited to the session user's strCompanyIds, so a SystemUser must be
        // in session when the page first loads.
        objListManagement.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);

        foreach (ListItem li in lst_company.Items)
        {
            li.Selected = true;
        }
    }

    private void LoadDepartment()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ListBox("Department", lst_Department, false, "");

        foreach (ListItem li in lst_Department.Items)
        {
            li.Selected = true;
        }
    }

    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script runs once on the next client load and then removes itself, closing the
        // RadWindow that hosts this page.
        string script = "function f(){$find(\"" + ReCalculateAttendanceDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" +
                "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", script, true);
    }
}

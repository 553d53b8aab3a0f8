using System;
using System.Collections.Generic;
using System.IO;
using ralroNor.Data_Access_Layler;
public partial class ExportEmployeeLeaveBalance : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
       
      ExportEmployeesLeaveBalance();
        }
   public void ExportEmployeesLeaveBalance()
    {
        EmployeeManagement emp = new EmployeeManagement();
        LeaveTypeManagement leavetype = new LeaveTypeManagement();
        EmployeeLeaveEntryManagement emleave = new EmployeeLeaveEntryManagement();

        string list = "";
        string DATA = "";
        list = list + "EmployeeCode,";

        List<string> employeecodes = emp.GetDistinctEmployeeCodes();
        List<string> LeaveTypecodes = leavetype.GetLeaveTypeswithLeaveTypecodes();

        foreach (string s in LeaveTypecodes)
        {
            string leaverTypecode = s.Split('$')[1];
            list = list + leaverTypecode + ",";
        }
        list=  list.Remove(list.LastIndexOf(','));
        list += Environment.NewLine;
        
        for (int i = 0; i < employeecodes.Count; i++)
        {
            emleave = new EmployeeLeaveEntryManagement();
            DATA = DATA + employeecodes[i] + ",";
            foreach (String s in LeaveTypecodes)
            {
                string leavetypeid = s.Split('$')[0];
                string leavebalance = "";

                leavebalance = emleave.getemployeeLeaveBalanceByLeaveTypeId(employeecodes[i],leavetypeid, DateTime.Now.Year.ToString());
                DATA = DATA + leavebalance + ",";
                           }
            DATA = DATA.Remove(DATA.LastIndexOf(','));
            DATA += "\n";
        }
        DATA = list + DATA;
        string a = Server.MapPath("FileUpload_PostedFile//") + "EmployeeLeaveBalance_" + Guid.NewGuid().ToString("N") + ".csv";
        string b = DATA;
        File.WriteAllLines(a, b.Split('\n'));
       
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeLeaveBalance.csv\"");
        Response.WriteFile(a, true);
        File.Delete(a);
        Response.End();
    }
}

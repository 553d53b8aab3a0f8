using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ExportEmployeeDetails : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["ActionName"].Equals("ExportEmployeeDetails"))
        {
            ExportEmployeesDetails();
        }
        else
        {
            ExportEmployeeOtherDetails();
        }
    }
    public void ExportEmployeesDetails()
    {
        ralroNor.Data_Access_Layler.EmployeeManagement objEmpManagement = new ralroNor.Data_Access_Layler.EmployeeManagement();
        string strresult = objEmpManagement.ExportEmployeeDetails();

        if (strresult.EndsWith("\n"))
        {
            strresult = strresult.Remove(strresult.LastIndexOf("\n"));
        }
        string csvFilePath = Server.MapPath("FileUpload_PostedFile//") + "EmployeeDetails_" + Guid.NewGuid().ToString("N") + ".csv";
        System.IO.File.WriteAllText(csvFilePath, strresult);

        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", @"attachment; filename=""EmployeeDetails.csv""");
        Response.WriteFile(csvFilePath, true);
        System.IO.File.Delete(csvFilePath);
        Response.End();
    }

    public void ExportEmployeeOtherDetails()
    {
        ralroNor.Data_Access_Layler.EmployeeManagement objEmpManagement = new ralroNor.Data_Access_Layler.EmployeeManagement();
        string strresult = objEmpManagement.ExportEmployeeOtherDetails();

        if (strresult.EndsWith("\n"))
        {
            strresult = strresult.Remove(strresult.LastIndexOf("\n"));
        }

        string[] collection = strresult.Split('\n');

        string csvFilePath = Server.MapPath("FileUpload_PostedFile//") + "EmployeeOtherDetails_" + Guid.NewGuid().ToString("N") + ".csv";
        System.IO.File.WriteAllLines(csvFilePath, collection);

        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", @"attachment; filename=""EmployeeOtherDetails.csv""");
        Response.WriteFile(csvFilePath, true);
        System.IO.File.Delete(csvFilePath);
        Response.End();
    }
}

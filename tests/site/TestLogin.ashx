<%@ WebHandler Language="C#" Class="TestLogin" %>
// Test-only: copied into the test run's own copy of the site, never shipped in site/.
using System.Web;
using System.Web.SessionState;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

public class TestLogin : IHttpHandler, IRequiresSessionState
{
    public void ProcessRequest(HttpContext context)
    {
        SystemUser objSystemUser = new SystemUser();
        objSystemUser.LoginName = "admin";
        objSystemUser.LoginPassword = ralroNor.CommonFunction.Encrypt("admin");
        MasterDetail objMasterDetail = new MasterDetail();
        LoginManagement objLoginManagement = new LoginManagement();
        objLoginManagement.UserLogin(ref objSystemUser, ref objMasterDetail, true, false);
        objMasterDetail.OptionalHolidayType = objLoginManagement.GetOptionalHolidayType();
        context.Session["objSystemUser"] = objSystemUser;
        context.Session["objMasterDetail"] = objMasterDetail;
        context.Response.Redirect("~/Main.aspx");
    }

    public bool IsReusable { get { return false; } }
}

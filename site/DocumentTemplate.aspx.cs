/*
 * Code-behind for an ASP.NET Web Forms page with a document name box, a submit button and two
 * export buttons. Implementing IRequiresSessionState gives the page read-write session access. The
 * submit and DOCX handlers read the rich editor's HTML as a string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class DocumentTemplate : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.TextBox txt_DocumentName;
    protected System.Web.UI.WebControls.Button btn_Submit;
    protected System.Web.UI.WebControls.Button ExportRTF;
    protected System.Web.UI.WebControls.Button ExportDOCX;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Casts the request's profile to the default profile type, so the cast throws if profiles use
    /// another type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// Hides the base property with the site's Global.asax type, so its members need no cast.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void btn_Submit_OnClick(object sender, EventArgs e)
    {
        string htmlContent = RadEditor1.Content;
    }

    protected void ExportRtf_Click(object sender, EventArgs e)
    {
    }

    protected void ExportDocx_Click(object sender, EventArgs e)
    {
        string htmlContent = RadEditor1.Content;
    }
}

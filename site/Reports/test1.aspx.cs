/*
 * Handles a report-generation page: the generate button can first run an attendance recalculation
 * that reports progress through Telerik's RadProgressContext, then clears the report name and
 * transfers to test2.aspx. The recalculation loop does 20 one-second steps and updates the shared
 * progress fields after each. The close button registers a startup script that closes the
 * DailyDialog window on the client.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;




public partial class Reports_test1 : System.Web.UI.Page
{
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        if (chk_IsRecalculateAttendance.Checked == true)
        {
            CalculateAttendance();
        }        
        // Cleared before the server-side transfer, which continues within the same request.
        GlobalReportViewerClass.ReportName = "";
        // Marked complete whether or not the recalculation ran.
        RadProgressContext.Current.OperationComplete = true;
        Server.Transfer("test2.aspx");
    
    }

   /// <summary>
   /// Read when the page object is created, so it holds the progress context of that request.
   /// </summary>
   private Telerik.Web.UI.RadProgressContext progress = Telerik.Web.UI.RadProgressContext.Current;
    public void CalculateAttendance()
    {

        // Set primary progress indicator value properties
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        // Start a new long-running process
        
            // Update progress indicator fields
            double primaryVal = 0;
            for (int i = 1; i <= 20; i++)
            {
                if (this.Response.IsClientConnected == false)
                {
                    // Response.End aborts the request, so the caller's transfer is not reached.
                    Response.End();//Here the execution of the page is aborted
                    return;
                }
                // Simulate work...
                System.Threading.Thread.Sleep(1000);
                // Update secondary indicator values
                primaryVal++;
                // primaryVal is a double, so the division keeps fractions: after step 5 it gives
                // 5/20*100 = 25.
                int percent = (int)((primaryVal / 20) * 100);
                progress.SecondaryPercent = percent;
                progress.CurrentOperationText = "Calculating Attendance.." + percent.ToString() + " %";
                // At 25 percent this sets 75*100 = 7500.
                progress.TimeEstimated = (100 - (percent)) * 100;
            }
       
    }

    private void MessageBox(String str)
    {
        lbl_Message.Text = str;
    }
    
    /// <summary>
    /// Typed accessor that casts the context's profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The handler removes itself after its first run, so later loads do not close the dialog
        // again.
        string script = "function f(){$find(\"" + DailyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" +
                           "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "key", script, true);
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}

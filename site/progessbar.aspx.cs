/*
 * Runs two simulated 100-step jobs when the button is clicked and reports each step through one
 * shared Telerik progress context. The click handler runs the attendance loop first, then the
 * report loop, and then marks the operation complete. Each loop stops early if the client
 * disconnects.
 */
using System;
using System.Threading;
using Telerik.Web.UI;

public partial class progessbar : System.Web.UI.Page
{
    /// <summary>
    /// This is read when the page instance is created, so both loops write to the same request's
    /// progress context.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btn_Process_OnClick(object sender, EventArgs e)
    {
        CalculatingAttendance();
        Thread.Sleep(5000);
        CollectReportData();
        // This is still reached when either loop returned early.
        progress.OperationComplete = true;
        Thread.Sleep(5000);
        lbl_Process.Text = "completed";
    }
    private void CalculatingAttendance()
    {

        // The primary bar stays fixed at one of one, so only the secondary percent moves.
        this.progress.PrimaryTotal = 1;
        this.progress.PrimaryValue = 1;
        this.progress.PrimaryPercent = 100;
        double totalAttnCount = 0.00;
        for (int i = 1; i <= 100; i++)
        {
            if (!Response.IsClientConnected)
            {
                //Cancel button was clicked or the browser was closed, so stop processing
                return;
            }
            totalAttnCount = totalAttnCount + 1;
            // This equals the step count; for example, step 37 gives 37.
            int percentage = (int)(((double)totalAttnCount / (double)100.00) * 100.00);
            this.progress.SecondaryPercent = percentage;
            this.progress.CurrentOperationText = "Migrating... EmployeeBio" + percentage.ToString() + " %";
            // For example, at 37 percent this gives 63 × 100 = 6300.
            this.progress.TimeEstimated = (100 - percentage) * 100;            
            Thread.Sleep(50);
        }

    }
    private void CollectReportData()
    {
        double totalCount = 0.00;

        for (int i = 1; i <= 100; i++)
        {
            if (!Response.IsClientConnected)
            {
                //Cancel button was clicked or the browser was closed, so stop processing
                return;
            }
            totalCount = totalCount + 1;
            int percentage = (int)(((double)totalCount / (double)100.00) * 100.00);
            this.progress.SecondaryPercent = percentage;
            this.progress.CurrentOperationText = "Collecting Report Data.." + percentage.ToString() + " %";
            this.progress.TimeEstimated = (100 - percentage) * 100;            
            
            // The pause is what makes each step visible to the client.
            Thread.Sleep(50);
        }

    }
}

using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class CustomizeStatusCodeSettings
{
    /// <summary>
    /// Saves each row's custom text under its main code and skips rows with an empty main code.
    /// Clearing the cached table in ViewState makes the next load read the new values.
    /// </summary>
    private void SaveCustomizeSettings()
    {
        ralroNor.Data_Access_Layler.CustomizeStatusCodeManagement objCustomizeStatusCodeManagement = new ralroNor.Data_Access_Layler.CustomizeStatusCodeManagement();
        foreach (GridDataItem item in dg_CustomizeStatusCode.MasterTableView.Items)
        {
            string MainStatusCode = ((TextBox)item.FindControl("txt_MainStatusCode")).Text.Trim();
            if (MainStatusCode != "")
                objCustomizeStatusCodeManagement.UpdateStatusCode(MainStatusCode, ((TextBox)item.FindControl("txt_CustomStatusCode")).Text.Trim());
        }
        ViewState["objCustomizeStatusCodeDataTable"] = null;
    }
}

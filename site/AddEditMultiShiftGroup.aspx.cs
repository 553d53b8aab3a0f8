/*
 * Adds or edits a multi-shift group: two text boxes hold its full name and code, and the selected
 * rows of a shift grid mark which shifts belong to it. On first load with a positive
 * MultiShiftGroupId in the query string, the grid is rebound and then the stored details fill the
 * boxes and preselect matching rows. Saving rereads the id from the query string and collects the
 * fields and selected shift ids into a hashtable. It passes that to the data layer with an id
 * criteria and shows the returned message in a RadAlert.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public class AddEditMultiShiftGroup : System.Web.UI.Page
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected TextBox txt_MultiShiftGroupFullName;
    protected TextBox txt_MultiShiftGroupCode;
    protected Telerik.Web.UI.RadGrid Grid_MultiShift;
    protected Button btn_Save;
    protected HtmlForm form1;

    /// <summary>
    /// Holds 0 for a new group; it is read from the query string both on first load and on save,
    /// since the value set during Page_Load is not kept across postbacks.
    /// </summary>
    public int MultiShiftGroupId;


    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            MultiShiftGroupId = Request.QueryString["MultiShiftGroupId"] == null ? 0 : Convert.ToInt32(Request.QueryString["MultiShiftGroupId"]);
            if (MultiShiftGroupId > 0)
            {
                // Rebinding first fills Grid_MultiShift.Items, which LoadDetails walks to select
                // rows; without it there would be no rows to match.
                Grid_MultiShift.Rebind();
                LoadDetails();
            }         
        }
    }

    private void LoadDetails()
    {
        ralroNor.Data_Access_Layler.MultiShiftGroupManagement _DAL = new ralroNor.Data_Access_Layler.MultiShiftGroupManagement();
        ralroNor.ClassObj.MultiShiftGroup _Class = _DAL.GetMultiShiftGroupDetails(MultiShiftGroupId);
        txt_MultiShiftGroupFullName.Text = _Class.MultiShiftGroupFName;
        txt_MultiShiftGroupCode.Text = _Class.MultiShiftGroupSName;

        string ShiftIds = _Class.ShiftIds;

        foreach (Telerik.Web.UI.GridDataItem item in Grid_MultiShift.Items)
        {
            // ShiftIds is stored wrapped in commas, so searching for ",3," matches id 3 in
            // ",3,13," but not the 3 inside 13.
            if (ShiftIds.Contains("," + ((Telerik.Web.UI.GridEditableItem)item)["MultiShiftId"].Text + ","))
            {
                item.Selected = true;
            }
        }
    }

    protected void Grid_MultiShift_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    private void PopulateDataGrid()
    {
        ralroNor.Data_Access_Layler.DataGridManagement _DataGridDAL = new ralroNor.Data_Access_Layler.DataGridManagement();
        DataTable dt = _DataGridDAL.getDataGridRecordsWithMaxRecords("MultiShift", "", 0, "", "");

        Grid_MultiShift.DataSource = dt; 
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        string criteria = string.Empty;
        Hashtable _HT = new Hashtable();
        MultiShiftGroupId = Request.QueryString["MultiShiftGroupId"] == null ? 0 : Convert.ToInt32(Request.QueryString["MultiShiftGroupId"]);

        _HT.Add("MultiShiftGroupId", MultiShiftGroupId);

        if (MultiShiftGroupId != 0)
        {
            // Stays empty when the id is 0; otherwise it is a condition on the id, passed to
            // AddorEditMultiShiftGroup with the fields.
            criteria = " MultiShiftGroupId=" + MultiShiftGroupId.ToString();
        }

        _HT.Add("MultiShiftGroupFName", txt_MultiShiftGroupFullName.Text.Trim());
        _HT.Add("MultiShiftGroupSName", txt_MultiShiftGroupCode.Text.Trim());

        // Builds the same comma-wrapped format LoadDetails searches: selecting ids 3 and 7 gives
        // ",3,7,", and selecting none leaves ",".
        string selectedShifts = ",";

        foreach (Telerik.Web.UI.GridDataItem item in Grid_MultiShift.SelectedItems)
        {
            string MultiShiftId = ((Telerik.Web.UI.GridEditableItem)item)["MultiShiftId"].Text;
            selectedShifts = selectedShifts + MultiShiftId + ",";
        }

        _HT.Add("ShiftIds", selectedShifts);

        ralroNor.Data_Access_Layler.MultiShiftGroupManagement _DAL = new ralroNor.Data_Access_Layler.MultiShiftGroupManagement();
        string strResult = _DAL.AddorEditMultiShiftGroup(_HT, criteria);
        if(strResult== "MultiShiftGroup Saved Successfully.")
        {
            MessageBox(strResult);
        }
        else
        { MessageBox(strResult); }

       
    }

    /// <summary>
    /// Any message containing "Success" is shown with the success image; all other text gets a
    /// plain alert.
    /// </summary>
    private void MessageBox(string str , string InformationIcon ="Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon=="Failure")
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Add/Edit MultiShiftGroup", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Add/Edit MultiShiftGroup", "", "Images//success.png");
        }
    }
}

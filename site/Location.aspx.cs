/*
 * Backs a Telerik RadGrid page that lists locations and lets the user insert, edit and delete
 * them. The grid asks for rows through NeedDataSource, which loads them from a data-access helper.
 * When an edit form binds, its three approval-workflow drop-downs are filled; for an existing row,
 * its fields are then preset from the row's data keys, and its name is kept in ViewState. Update
 * saves through the employee helper, passing that old name, then closes the form and rebinds;
 * delete reads the name from the clicked row; both report through a RadAlert.
 */
#region "References"

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Collections;


#endregion

public partial class Location : System.Web.UI.Page 
{
       
    #region "Events..."

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    #endregion

   


    /// <summary>
    /// Telerik raises this whenever the grid needs rows, including after each Rebind, so assigning
    /// DataSource without calling DataBind is enough.
    /// </summary>
    protected void Grid_LocationsName_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }


    #region "Functions..."

    public void PopulateDataGrid()
    {
       

        ralroNor.Data_Access_Layler.DataGridManagement DataGrid = new ralroNor.Data_Access_Layler.DataGridManagement();
        // Asks for the "Location" records with an empty second argument; the returned table
        // becomes the grid's source as is.
        DataTable dt=DataGrid.getDataGridRecordsWithMaxRecords("Location", "");
        Grid_LocationsName.DataSource = dt;


    }

    #endregion






    protected void Grid_LocationsName_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        // Only the popup or form editor in edit mode is handled; ordinary data rows pass through
        // untouched.
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            GridEditableItem editableItem = e.Item as GridEditableItem;
            // The lists must hold their items before SelectedValue is set in the branch below.
            LoadRoleGroup(editform);

            // The insert form has a negative ItemIndex, so a new location starts blank and no old
            // name is stored.
            if (e.Item.ItemIndex >= 0)
            {
                TextBox txt_LocationName = (TextBox)editform.FindControl("txt_LocationName");
                TextBox txt_LocationCode = (TextBox)editform.FindControl("txt_LocationCode");
              
            

                DropDownList drp_LeaveApprovalWorkFlow = (DropDownList)editform.FindControl("drp_LeaveApprovalWorkFlow");
                DropDownList drp_OutDoorApprovalWorkFlow = (DropDownList)editform.FindControl("drp_OutDoorApprovalWorkFlow");
                DropDownList drp_AttApprovalWorkFlow = (DropDownList)editform.FindControl("drp_AttApprovalWorkFlow");



                // DataKeyValues holds one Hashtable per row, keyed by the grid's declared data key
                // names; ItemIndex picks the row being edited.
                txt_LocationName.Text = ((Hashtable)editableItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LocationName"].ToString();
                txt_LocationCode.Text = ((Hashtable)editableItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LocationCode"].ToString();
                drp_LeaveApprovalWorkFlow.SelectedValue = ((Hashtable)editableItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LeaveApprovalWorkFlowId"].ToString();
                drp_OutDoorApprovalWorkFlow.SelectedValue = ((Hashtable)editableItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["OdApprovalWorkFlowId"].ToString();
                drp_AttApprovalWorkFlow.SelectedValue = ((Hashtable)editableItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["AttRegularizeApprovalWorkFlowId"].ToString();


                //save old location name for the update
                this.ViewState["OldLocationsName"] = txt_LocationName.Text;
              
            
            }
        }
    }
    #region "Load data into dropdownList"

    /// <summary>
    /// All three lists get the same "ApprovalWorkFlow" items, so any workflow can be chosen for
    /// each approval type.
    /// </summary>
    private void LoadRoleGroup(GridEditFormItem editform)
    {
        DropDownList drp_LeaveApprovalWorkFlow = (DropDownList)editform.FindControl("drp_LeaveApprovalWorkFlow");
        DropDownList drp_OutDoorApprovalWorkFlow = (DropDownList)editform.FindControl("drp_OutDoorApprovalWorkFlow");
        DropDownList drp_AttApprovalWorkFlow = (DropDownList)editform.FindControl("drp_AttApprovalWorkFlow");


        ralroNor.Data_Access_Layler.ListManagement List = new ralroNor.Data_Access_Layler.ListManagement();
        List.GetItems_ComboBox("ApprovalWorkFlow", drp_LeaveApprovalWorkFlow);
        List.GetItems_ComboBox("ApprovalWorkFlow", drp_OutDoorApprovalWorkFlow);
        List.GetItems_ComboBox("ApprovalWorkFlow", drp_AttApprovalWorkFlow);

    }
    #endregion

    protected void Grid_LocationsName_UpdateCommand(object source, GridCommandEventArgs e)
    {
        // With the event cancelled at the next step, Telerik does no update of its own; the page
        // saves and closes the form itself.
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            //Insert
            e.Canceled = true;
            GridEditFormItem editform = (GridEditFormItem)e.Item;

            ralroNor.Data_Access_Layler.EmployeeManagement Employee = new ralroNor.Data_Access_Layler.EmployeeManagement();
            // Editing a row named "North" sends "North" as the old name even if the text box now
            // says "South"; an insert sends "".
            string OldLocationsName = e.Item.ItemIndex < 0 || this.ViewState["OldLocationsName"] == null ? "" : this.ViewState["OldLocationsName"].ToString();
         
            Employee.AddLocation(((TextBox)editform.FindControl("txt_LocationName")).Text
                                             , ((TextBox)editform.FindControl("txt_LocationCode")).Text
                                            
                                             , OldLocationsName
                                            , ((DropDownList)editform.FindControl("drp_LeaveApprovalWorkFlow")).SelectedValue
                                            , ((DropDownList)editform.FindControl("drp_OutDoorApprovalWorkFlow")).SelectedValue
                                            , ((DropDownList)editform.FindControl("drp_AttApprovalWorkFlow")).SelectedValue
                                    );

                // The text contains "Success", so MessageBox switches to the success icon despite
                // the "Failure" argument.
                MessageBox("Location Saved Successfully.", "Failure");

            // Clearing both edit and insert state before Rebind makes the grid redraw with no open
            // form and freshly loaded rows.
            e.Item.Edit = false;
            Grid_LocationsName.MasterTableView.IsItemInserted = false;
            Grid_LocationsName.Rebind();
         


        }
    }

    protected void Grid_LocationsName_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        // The delete control is an ImageButton whose NamingContainer is the grid row that was
        // clicked.
        GridDataItem dataItem = (GridDataItem)(e.CommandSource as ImageButton).NamingContainer;
       


        // The name is taken from the displayed text of the row's "LocationName" cell and is the
        // only key sent for deletion.
        string LocationName = ((GridEditableItem)dataItem)["LocationName"].Text;

        ralroNor.Data_Access_Layler.EmployeeManagement Employee = new ralroNor.Data_Access_Layler.EmployeeManagement();
       
            String result = Employee.DeleteLocation(LocationName);
            // The icon follows whatever text DeleteLocation returns: success only if it contains
            // "Success".
            MessageBox(result, "Failure");

       

        Grid_LocationsName.Rebind();

    }

    /// <summary>
    /// A case-sensitive "Success" anywhere in the message overrides the icon argument; the alert is
    /// 400 by 40 and titled "Location".
    /// </summary>
    private void MessageBox(string str,string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
            InformationIcon = "Success";

        if(InformationIcon=="Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Location", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Location", "", "Images//success.png");
        
    }
}

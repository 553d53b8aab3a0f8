/*
 * Code-behind for a Telerik RadGrid page that lists, edits, saves and deletes customer records.
 * Every page load sets the grid's add bar and edit and delete columns from the session user's
 * admin flag and permission ids. NeedDataSource fills the grid through the data-grid manager. When
 * an edit form binds, the row's CustomerId data key loads name and description into its text
 * boxes. Update and delete cancel the grid's own handling, call CustomerManagement, and show the
 * returned status in a RadAlert.
 */
#region

using System;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;
using System.Collections;

#endregion

using System.Web.UI.WebControls;

public partial class Customers : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so visibility is recomputed from the session
        // user each time.
        CheckLoginUserPermission();
    }

    #region Grid Events

    protected void Grid_Customer_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        
        DataGridManagement grd_Mgt = new DataGridManagement();
        // The organisation argument is fixed at zero, parsed from the string "0"; the other filter
        // arguments are empty.
        string OrgID = "0";
        System.Data.DataTable ds_list = grd_Mgt.getDataGridRecordsWithMaxRecords("Customer",""
            , Convert.ToInt32(OrgID), "", "");

        // Only the source is assigned; RadGrid binds it itself after NeedDataSource, so no
        // DataBind call is needed.
        Grid_Customer.DataSource = ds_list;
    }

    private void CheckLoginUserPermission()
    {
        // Requires objSystemUser in session; if it is absent the cast yields null and the next
        // line throws.
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        //check admin
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            // Non-admins start with all three commands hidden, and each matching permission id
            // below re-enables one. Admins skip this block and keep the markup defaults.
            Grid_Customer.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Customer.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Customer.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            foreach (Int16 permissionId in objSystemUser.PermissionIds)
            {
                // Ids are handled in list order, so Brands only overrides grants seen before it.
                // For example, [Brand_Edit, Brands] leaves Edit hidden, while [Brands, Brand_Edit]
                // shows it.
                if (permissionId == (int)Permissions.System.Brands)
                {
                    Grid_Customer.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Customer.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Customer.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (permissionId == (int)Permissions.System.Brand_AddorSave)
                {
                    //Add
                    Grid_Customer.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (permissionId == (int)Permissions.System.Brand_Edit)
                {
                    //Edit
                    Grid_Customer.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (permissionId == (int)Permissions.System.Brand_Delete)
                {
                    //Delete
                    Grid_Customer.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }

        }

    }

    protected void Grid_Customer_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // load customer details from database

            GridEditableItem gridItem = e.Item as GridEditableItem;

            string strCustomerID = "0";

            // An insert form has no data row, so its index is negative and the id stays "0". No
            // details are then loaded and the text boxes stay blank.
            if (e.Item.ItemIndex >= 0)
            {
                strCustomerID = gridItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CustomerId"].ToString();
            }

            GridEditFormItem item = e.Item as GridEditFormItem;

            if (strCustomerID != "0")
            {
                LoadCustomerDetails(item, strCustomerID);
            }
        }
    }

    protected void Grid_Customer_UpdateCommand(object source, GridCommandEventArgs e)
    {

        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // process all update request.
            e.Canceled = true;

            GridEditableItem gridItem = e.Item as GridEditableItem;

            // Stays "0" for a negative index, which SaveCustomerDetails then treats as a new
            // record.
            string strBrandID = "0";

            if (e.Item.ItemIndex >= 0)
            {
                strBrandID = gridItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CustomerId"].ToString();
            }

            GridEditFormItem item = e.Item as GridEditFormItem;

            //update customer.
            SaveCustomerDetails(item, Convert.ToInt32(strBrandID));
        }
    }


    private void SaveCustomerDetails(GridEditFormItem editform, int CustomerId)
    {

        TextBox txtCustomerName = editform.FindControl("txt_Name") as TextBox;
        TextBox txtDescription = editform.FindControl("txt_Description") as TextBox;
        string strWhereClause = string.Empty;

        Hashtable htbColumnData = new Hashtable();

        htbColumnData.Add("CustomerId", CustomerId);

        // A zero id leaves the where clause empty. Id 5 gives " CustomerId=5", which
        // AddorEditCustomer receives alongside the column table.
        if (CustomerId != 0)
        {
            strWhereClause = " CustomerId=" + CustomerId.ToString();
        }

        htbColumnData.Add("CustomerName", txtCustomerName.Text.Trim());
        htbColumnData.Add("Description", txtDescription.Text.Trim());

        CustomerManagement objCustomer = new CustomerManagement();

        string strStatus = objCustomer.AddorEditCustomer(htbColumnData, strWhereClause);

        MessageBox(strStatus);
    }

    protected void Grid_Customer_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;

        e.Item.Selected = true;

        // Assumes the delete command comes from an ImageButton inside a data row. The id is read
        // from that row's CustomerId cell text, not from the data keys.
        GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;

        // receive the customer id from grid.
        string strServiceID = dataItem["CustomerId"].Text;

        CustomerManagement objHub = new CustomerManagement();

        string strStatus = objHub.DeleteCustomer(Convert.ToInt32(strServiceID));

        MessageBox(strStatus);

        // Rebind raises NeedDataSource again, so the deleted row leaves the grid.
        Grid_Customer.Rebind();
    }

    private void LoadCustomerDetails(GridEditFormItem editform, string CustomerId)
    {
        TextBox txtCustomerName = editform.FindControl("txt_Name") as TextBox;
        TextBox txtDescription = editform.FindControl("txt_Description") as TextBox;

        CustomerManagement objCustomer = new CustomerManagement();

        // The returned Customer is dereferenced directly, so the id must exist.
        Customer objBscustomer = objCustomer.GetCustomerDetails(Convert.ToInt32(CustomerId));

        txtCustomerName.Text = objBscustomer.CustomerName;
        txtDescription.Text = objBscustomer.Description;

    }

    #endregion

    #region Search Events
    private void MessageBox(string str)
    {
        // Shows the status text in a 400 by 40 alert titled Customer.
        RadWindowManager1.RadAlert(str, 400, 40, "Customer", "");
    }


    #endregion
}

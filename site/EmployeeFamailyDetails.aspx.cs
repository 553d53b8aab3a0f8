/*
 * Code-behind for a page that lists, edits and deletes the family members of one employee, whose
 * id comes from the EmployeeId query string, in a Telerik RadGrid. The grid asks for rows through
 * NeedDataSource, which calls PopulateDataGrid. When a row opens its edit form, ItemDataBound
 * fills the form from the stored record. The update command reads the form back into a Hashtable
 * and saves it. The delete command removes the record and rebinds the grid. Every outcome is
 * reported through a RadWindowManager alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Data;
using Telerik.Web.UI;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

public class EmployeeFamailyDetails : System.Web.UI.Page
{
    protected RadScriptManager RadScriptManager1;
    protected RadFormDecorator FormDecorator1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    /// <summary>
    /// Gets its rows only through PopulateDataGrid. Row keys come from its DataKeyValues, which the
    /// edit and update handlers read by item index.
    /// </summary>
    protected RadGrid Grid_EmployeeFamilyDetails;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    /// <summary>
    /// RadGrid raises this whenever it needs rows, including after the Rebind in the delete
    /// handler, so the query runs again each time.
    /// </summary>
    protected void Grid_EmployeeFamily_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    /// <summary>
    /// Only assigns DataSource and does not call DataBind, because the grid binds by itself after
    /// NeedDataSource. A missing EmployeeId query value throws on ToString, and a non-numeric one
    /// throws FormatException in Convert.ToInt32.
    /// </summary>
    public void PopulateDataGrid()
    {

        DataGridManagement QueryObj = new DataGridManagement();
        string maxrecords = "0";
        string whereclause = "";

        whereclause = "EmployeeId=" + Convert.ToInt32(Request.QueryString["EmployeeId"].ToString());


        // Passes 0 as the record cap and empty strings for the last two arguments.
        DataTable dstable = QueryObj.getDataGridRecordsWithMaxRecords("EmployeeFamilyMember", whereclause, Convert.ToInt32(maxrecords), "", "");

        Grid_EmployeeFamilyDetails.DataSource = dstable;
    }

    /// <summary>
    /// Fills the edit form only for an existing row. The id is read from the grid's data keys at
    /// the item's index, so a negative index leaves it at "0", nothing is loaded, and the form
    /// keeps its blank controls.
    /// </summary>
    protected void Grid_EmployeeFamily_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem)
        {
            if (e.Item.IsInEditMode)
            {
                GridEditableItem editedItem = e.Item as GridEditableItem;
                string EmployeeFamilyMemberId = "0";
                if (e.Item.ItemIndex >= 0)
                {
                    Hashtable table = (Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex];
                    EmployeeFamilyMemberId = table["EmployeeFamilyMemberId"].ToString();
                }

                GridEditFormItem editForm = (GridEditFormItem)e.Item;


                if (EmployeeFamilyMemberId != "0")
                {
                    LoadEmployeeFamilyMemberDetails(editForm, EmployeeFamilyMemberId);

                }
            }
        }
    }
        

    protected void Grid_EmployeeFamily_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem)
        {
            if (e.Item.IsInEditMode)
            {
                // Cancels the grid's default handling of the command, so the save below is the
                // only action taken.
                e.Canceled = true;
                GridEditableItem editedItem = e.Item as GridEditableItem;
                string EmployeeFamilyMemberId = "0";
                if (e.Item.ItemIndex >= 0)
                {
                    Hashtable table = (Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex];
                    EmployeeFamilyMemberId = table["EmployeeFamilyMemberId"].ToString();
                }

                GridEditFormItem editForm = (GridEditFormItem)e.Item;
                
                SaveEmployeeFamilyMemberDetails(editForm, EmployeeFamilyMemberId);

                
            }
        }
    }

    /// <summary>
    /// The Hashtable keys must match what AddorEditEmployeeFamilyMember expects. The id goes both
    /// into the fields and into the where clause; "0" becomes "EmployeeFamilyMemberId=0".
    /// </summary>
    private void SaveEmployeeFamilyMemberDetails(GridEditFormItem editform, string EmployeeFamilyMemberId)
    {


        TextBox txt_FamilyName = editform.FindControl("txt_FamilyName") as TextBox;
        RadDatePicker DTP_FamilyMemberDOB = editform.FindControl("DTP_FamilyMemberDOB") as RadDatePicker;
        CheckBox chk_IsNominated = editform.FindControl("chk_IsNominated") as CheckBox;
        editform.FindControl("mtxt_Age");
        DropDownList drp_Nationality = editform.FindControl("drp_Nationality") as DropDownList;
        DropDownList drp_Gender = editform.FindControl("drp_Gender") as DropDownList;
        DropDownList drp_BloadGroup = editform.FindControl("drp_BloadGroup") as DropDownList;
        TextBox txt_Profession = editform.FindControl("txt_Profession") as TextBox;
        CheckBox chk_IsCoveredUnderMediclaim = editform.FindControl("chk_IsCoveredUnderMediclaim") as CheckBox;
        CheckBox chk_IsDependent = editform.FindControl("chk_IsDependent") as CheckBox;
        DropDownList drp_Relationship = editform.FindControl("drp_Relationship") as DropDownList;



        // Stops before any data is written when the picker has no date, so a record is never saved
        // without a date of birth.
        if (!DTP_FamilyMemberDOB.SelectedDate.HasValue)
        {
            MessageBox("Please enter valid Date of Birth.");
            return;
        }
        Hashtable Field = new Hashtable();
        Field.Add("EmployeeFamilyMemberId", EmployeeFamilyMemberId);
        Field.Add("EmployeeId", Request.QueryString["EmployeeId"].ToString());
        Field.Add("Name", txt_FamilyName.Text);
        // Convert.ToInt32 on a bool gives 1 for checked and 0 for unchecked.
        Field.Add("IsNominated", Convert.ToInt32(chk_IsNominated.Checked));
        // Stored as text in year-month-day form; for example, 5 March 1990 becomes "1990-03-05".
        Field.Add("DateOfBirth", DTP_FamilyMemberDOB.SelectedDate.Value.ToString("yyyy-MM-dd"));
        Field.Add("Nationality", drp_Nationality.SelectedValue);
        // DropDownList.Text returns the selected value, the same as SelectedValue used for
        // Nationality.
        Field.Add("Gender", drp_Gender.Text);
        Field.Add("BloodGroup", drp_BloadGroup.Text);
        Field.Add("Profession", txt_Profession.Text);
        Field.Add("Relationship", drp_Relationship.Text);
        Field.Add("IsDependent", Convert.ToInt32(chk_IsDependent.Checked));
        Field.Add("IsCoveredUnderMediclaim", Convert.ToInt32(chk_IsCoveredUnderMediclaim.Checked));


        EmployeeFamilyMemberManagement EmployeeFamilyMemberObj = new EmployeeFamilyMemberManagement();
        string result=EmployeeFamilyMemberObj.AddorEditEmployeeFamilyMember(Field, "EmployeeFamilyMemberId=" + Convert.ToInt32(EmployeeFamilyMemberId));
        // Whatever string the save returns is shown to the user as-is.
        MessageBox(result);


    }

    /// <summary>
    /// Cancels the default delete and finds the row through the clicked ImageButton's naming
    /// container, so the command must come from an ImageButton inside a data row.
    /// </summary>
    protected void Grid_EmployeeFamily_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;

        ImageButton imgdelete = (ImageButton)e.CommandSource;
        GridDataItem datarow = (GridDataItem)imgdelete.NamingContainer;

        // Reads the id from the cell text of the EmployeeFamilyMemberId column, not from the data
        // keys. The text must parse as an integer at the next call.
        string EmployeeFamilyMemberId = datarow["EmployeeFamilyMemberId"].Text;

          

        EmployeeFamilyMemberManagement EmployeeFamilyMemberObj = new EmployeeFamilyMemberManagement();


        string result=EmployeeFamilyMemberObj.DeleteEmployeeFamilyMember(Convert.ToInt32(EmployeeFamilyMemberId));
        // Rebind raises NeedDataSource again, so the deleted row disappears before the alert is
        // shown.
        Grid_EmployeeFamilyDetails.Rebind();
        MessageBox(result);


    }

    /// <summary>
    /// Each FindControl ID must match a control in the edit form template. A missing control makes
    /// the "as" cast yield null and the assignment below throw.
    /// </summary>
    private void LoadEmployeeFamilyMemberDetails(GridEditFormItem editform, string EmployeeFamilyMemberId)
    {

           TextBox txt_FamilyName = editform.FindControl("txt_FamilyName") as TextBox;
            RadDatePicker DTP_FamilyMemberDOB = editform.FindControl("DTP_FamilyMemberDOB") as RadDatePicker;
            CheckBox chk_IsNominated = editform.FindControl("chk_IsNominated") as CheckBox;
            editform.FindControl("mtxt_Age");
            DropDownList drp_Nationality = editform.FindControl("drp_Nationality") as DropDownList;
            DropDownList drp_Gender = editform.FindControl("drp_Gender") as DropDownList;
            DropDownList drp_BloadGroup = editform.FindControl("drp_BloadGroup") as DropDownList;
            TextBox txt_Profession = editform.FindControl("txt_Profession") as TextBox;
            CheckBox chk_IsCoveredUnderMediclaim = editform.FindControl("chk_IsCoveredUnderMediclaim") as CheckBox;
            CheckBox chk_IsDependent = editform.FindControl("chk_IsDependent") as CheckBox;
            DropDownList drp_Relationship = editform.FindControl("drp_Relationship") as DropDownList;

            EmployeeFamilyMemberManagement EmployeeFamilyMemberObj = new EmployeeFamilyMemberManagement();
            EmployeeFamilyMember EmployeeFamilyMemberDetails = EmployeeFamilyMemberObj.GetEmployeeFamilyMemberDetails(Convert.ToInt32(EmployeeFamilyMemberId));

            txt_FamilyName.Text = EmployeeFamilyMemberDetails.Name;
            chk_IsNominated.Checked = Convert.ToBoolean(EmployeeFamilyMemberDetails.IsNominated);
            DTP_FamilyMemberDOB.SelectedDate = Convert.ToDateTime(EmployeeFamilyMemberDetails.DateOfBirth);
            // Setting Text on a DropDownList selects the item with that value. A value that is not
            // in a populated list throws ArgumentOutOfRangeException.
            drp_Nationality.Text = EmployeeFamilyMemberDetails.Nationality;
            drp_Gender.Text = EmployeeFamilyMemberDetails.Gender;
            drp_BloadGroup.Text = EmployeeFamilyMemberDetails.BloodGroup;
            txt_Profession.Text = EmployeeFamilyMemberDetails.Profession;
            drp_Relationship.Text = EmployeeFamilyMemberDetails.Relationship;
            chk_IsDependent.Checked =Convert.ToBoolean(EmployeeFamilyMemberDetails.IsDependent);
            chk_IsCoveredUnderMediclaim.Checked = Convert.ToBoolean(EmployeeFamilyMemberDetails.IsCoveredUnderMediclaim);


    }

    private void MessageBox(string str)
    {
        // Shows a 400 by 40 alert titled "Employee Family Details", with an empty callback
        // argument.
        RadWindowManager1.RadAlert(str, 400, 40, "Employee Family Details", "");
    }
}

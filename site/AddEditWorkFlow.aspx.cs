/*
 * Adds or edits an approval workflow record through a form page. On first load it fills the three
 * role-group combos, and when the ApprovalWorkFlowId query value is not "0" it copies the stored
 * workflow into the controls. Saving reads the same id back from the query string, builds an
 * ApprovalWorkFlow from the controls and hands it to AddorEditWorkFlow. A failed result is shown
 * in an alert; a successful one closes the window through client script.
 */
using System;
using ralroNor.Data_Access_Layler;
using ralroNor;
using ralroNor.ClassObj;
using System.Linq;

public partial class AddEditApprovalWorkFlowDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The combos must be filled before loading details, because setting SelectedValue
            // needs the matching item to be present in the list.
            LoadApprovalhierarchy();
                
            if (!Request.QueryString["ApprovalWorkFlowId"].Equals("0"))
            {
                LoadApprovalWorkFlowDetails(Request.QueryString["ApprovalWorkFlowId"].ToString());
            }
        }
         
    }
   
    private void SaveApprovalWorkFlowDetails( int ApprovalWorkFlowId)
    {
        DefineWorkFlowManagement objDefineManagement = new DefineWorkFlowManagement();
        ApprovalWorkFlow objApprovalWorkFlow = new ApprovalWorkFlow();
        objApprovalWorkFlow.ApprovalWorkFlowId = ApprovalWorkFlowId;
        objApprovalWorkFlow.EntityType = drp_EntityType.SelectedItem.Text;
        // Each combo's selected value is parsed as a 16-bit integer.
        objApprovalWorkFlow.RoleGroup1Id = Convert.ToInt16(drp_RoleGroup1Id.SelectedValue);
        objApprovalWorkFlow.RoleGroup2Id = Convert.ToInt16(drp_RoleGroup2Id.SelectedValue);
        objApprovalWorkFlow.RoleGroup3Id = Convert.ToInt16(drp_RoleGroup3Id.SelectedValue);
        objApprovalWorkFlow.WorkFlowName = txt_WorkFlowName.Text;
        objApprovalWorkFlow.WorkFlowDescription = txt_WorkFlowDescription.Text;


        string strresult = objDefineManagement.AddorEditWorkFlow(objApprovalWorkFlow);
                
            // The check ignores case, so "Saved successfully" passes, while any text without
            // "success" is treated as failure.
            if (!strresult.ToLower().Contains("success"))
            {
                MessageBox(strresult, "Failure");
                return;
            }
        
        // Runs only on success and calls the page's CloseAndRebind client function once the page
        // loads.
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);           
       
  
    }
    

    private void LoadApprovalhierarchy()
    {
        ListManagement objList = new ListManagement();
        objList.GetItems_ComboBox("RoleGroup", drp_RoleGroup1Id, "", false, "", true, false);
        objList.GetItems_ComboBox("RoleGroup", drp_RoleGroup2Id, "", false, "", true, false);
        objList.GetItems_ComboBox("RoleGroup", drp_RoleGroup3Id, "", false, "", true, false);
        
        }

    private void LoadApprovalWorkFlowDetails(string ApprovalWorkFlowId)
    {

        DefineWorkFlowManagement objWorkFlow = new DefineWorkFlowManagement();
        ApprovalWorkFlow WorkFlow = objWorkFlow.GetApprovalWorkFlowDetails(Convert.ToInt32(ApprovalWorkFlowId));
        drp_EntityType.SelectedValue = WorkFlow.EntityType;
        drp_RoleGroup1Id.SelectedValue = WorkFlow.RoleGroup1Id.ToString();
        drp_RoleGroup2Id.SelectedValue = WorkFlow.RoleGroup2Id.ToString();
        drp_RoleGroup3Id.SelectedValue = WorkFlow.RoleGroup3Id.ToString();
        txt_WorkFlowName.Text = WorkFlow.WorkFlowName;
        txt_WorkFlowDescription.Text = WorkFlow.WorkFlowDescription;
    }

        

    private void MessageBox(string str ,string InformationIcon = "Failure")
    {
        // Unlike the save check, this match is case-sensitive, and a message containing "Success"
        // overrides the passed icon to show the success image.
        if (str.Contains("Success"))
            InformationIcon = "Success";
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "ApprovalWorkFlow Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "ApprovalWorkFlow Details", "", "Images//success.png");
        }
    }
    
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // An id of "0" saves with id 0, and the form stays unfilled on load.
        SaveApprovalWorkFlowDetails(Convert.ToInt32(Request.QueryString["ApprovalWorkFlowId"]));
    }



} 

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeFamailyDetails" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Employee Family Details</title></head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadFormDecorator ID="FormDecorator1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadGrid ID="Grid_EmployeeFamilyDetails" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_EmployeeFamily_NeedDataSource"
            OnItemDataBound="Grid_EmployeeFamily_ItemDataBound" OnUpdateCommand="Grid_EmployeeFamily_UpdateCommand" OnDeleteCommand="Grid_EmployeeFamily_OnDeleteCommand">
            <MasterTableView DataKeyNames="EmployeeFamilyMemberId" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No family members.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" CommandName="InitInsert" Text="Add Family Member" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridBoundColumn UniqueName="EmployeeFamilyMemberId" DataField="EmployeeFamilyMemberId" HeaderText="Id" Display="false" />
                    <telerik:GridBoundColumn UniqueName="Name" DataField="Name" HeaderText="Name" />
                    <telerik:GridBoundColumn UniqueName="Relationship" DataField="Relationship" HeaderText="Relationship" />
                    <telerik:GridBoundColumn UniqueName="DateOfBirth" DataField="DateOfBirth" HeaderText="Date of Birth" />
                    <telerik:GridBoundColumn UniqueName="Gender" DataField="Gender" HeaderText="Gender" />
                    <telerik:GridBoundColumn UniqueName="Profession" DataField="Profession" HeaderText="Profession" />
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridTemplateColumn UniqueName="DeleteColumn">
                        <ItemTemplate><asp:ImageButton ID="btn_Delete" runat="server" CommandName="Delete" AlternateText="Delete" ImageUrl="~/Images/delete.png" OnClientClick="return confirm('Delete this family member?');" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Name</td><td><asp:TextBox ID="txt_FamilyName" runat="server" /></td></tr>
                            <tr><td>Relationship</td><td><asp:DropDownList ID="drp_Relationship" runat="server"><asp:ListItem Text="Father" /><asp:ListItem Text="Mother" /><asp:ListItem Text="Spouse" /><asp:ListItem Text="Son" /><asp:ListItem Text="Daughter" /><asp:ListItem Text="Brother" /><asp:ListItem Text="Sister" /><asp:ListItem Text="Other" /></asp:DropDownList></td></tr>
                            <tr><td>Date of Birth</td><td><telerik:RadDatePicker ID="DTP_FamilyMemberDOB" runat="server" /> Age <telerik:RadNumericTextBox ID="mtxt_Age" runat="server" /></td></tr>
                            <tr><td>Gender</td><td><asp:DropDownList ID="drp_Gender" runat="server"><asp:ListItem Text="Male" /><asp:ListItem Text="Female" /></asp:DropDownList></td></tr>
                            <tr><td>Nationality</td><td><asp:DropDownList ID="drp_Nationality" runat="server"><asp:ListItem Text="Indian" /><asp:ListItem Text="Other" /></asp:DropDownList></td></tr>
                            <tr><td>Blood Group</td><td><asp:DropDownList ID="drp_BloadGroup" runat="server"><asp:ListItem Text="" /><asp:ListItem Text="A+" /><asp:ListItem Text="A-" /><asp:ListItem Text="B+" /><asp:ListItem Text="B-" /><asp:ListItem Text="AB+" /><asp:ListItem Text="AB-" /><asp:ListItem Text="O+" /><asp:ListItem Text="O-" /></asp:DropDownList></td></tr>
                            <tr><td>Profession</td><td><asp:TextBox ID="txt_Profession" runat="server" /></td></tr>
                            <tr><td></td><td><asp:CheckBox ID="chk_IsNominated" runat="server" Text="Nominated" /> <asp:CheckBox ID="chk_IsDependent" runat="server" Text="Dependent" /> <asp:CheckBox ID="chk_IsCoveredUnderMediclaim" runat="server" Text="Covered under Mediclaim" /></td></tr>
                        </table>
                        <asp:Button ID="btn_Save" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btn_Cancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

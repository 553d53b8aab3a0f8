<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeesCompOffEntry" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employees CompOff Entries</title>
    <script type="text/javascript">
        function ShowAssignForm() { window.radopen("AssignEmployeeCompOffEntry.aspx", "AssignEmployeeCompOffEntry"); return false; }
        function refreshGrid(arg) { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows><telerik:RadWindow ID="AssignEmployeeCompOffEntry" runat="server" Title="Assign Employee CompOff Entry" NavigateUrl="AssignEmployeeCompOffEntry.aspx" /></Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_EmployeeLeaveEntry" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_EmployeeLeaveEntry_NeedDataSource" OnItemDataBound="Grid_EmployeeLeaveEntry_ItemDataBound" OnItemCreated="RadGrid_ItemCreated"
            OnUpdateCommand="Grid_EmployeeLeaveEntry_UpdateCommand" OnDeleteCommand="Grid_EmployeeLeaveEntry_OnDeleteCommand">
            <MasterTableView DataKeyNames="EmployeeLeaveEntryId" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No entries.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Assign Employee CompOff Entry" OnClientClick="return ShowAssignForm();" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn UniqueName="EmployeeLeaveEntryId" DataField="EmployeeLeaveEntryId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCodeInDevice" DataField="EmployeeCodeInDevice" Display="false" />
                    <telerik:GridDateTimeColumn UniqueName="LeaveDate" DataField="LeaveDate" HeaderText="From" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridDateTimeColumn UniqueName="ToDate" DataField="ToDate" HeaderText="To" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn UniqueName="LeaveStatus" DataField="LeaveStatus" HeaderText="Day" />
                    <telerik:GridBoundColumn UniqueName="LeaveApplicationStatus" DataField="LeaveApplicationStatus" HeaderText="Status" />
                    <telerik:GridBoundColumn UniqueName="ApprovedBy" DataField="ApprovedBy" HeaderText="Approved By" />
                    <telerik:GridBoundColumn UniqueName="Remarks" DataField="Remarks" HeaderText="Remarks" />
                    <telerik:GridTemplateColumn UniqueName="DeleteColumn">
                        <ItemTemplate><asp:ImageButton ID="btn_Delete" runat="server" CommandName="Delete" AlternateText="Delete" ImageUrl="~/Images/delete.png" OnClientClick="return confirm('Delete this entry?');" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <fieldset><legend id="legend_title" runat="server">Employee Entry</legend>
                        <asp:Label ID="lbl_EmployeeId" runat="server" Visible="false" />
                        <p>Employee <asp:TextBox ID="txt_EmployeeName" runat="server" ReadOnly="true" /></p>
                        <p>From <telerik:RadDatePicker ID="DTP_FromDate" runat="server" /> To <telerik:RadDatePicker ID="DTP_ToDate" runat="server" />
                           <asp:RadioButtonList ID="rbtnlist_DayType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1.00" Selected="True">Full Day</asp:ListItem><asp:ListItem Value="0.50">Half Day</asp:ListItem></asp:RadioButtonList></p>
                        <p><asp:CheckBox ID="chk_IsApproved" runat="server" Text="Approved" /> by <asp:TextBox ID="txt_ApprovedBy" runat="server" />
                           Remarks <asp:TextBox ID="txt_Remarks" runat="server" /></p>
                        <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Save" />
                        <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                        </fieldset>
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

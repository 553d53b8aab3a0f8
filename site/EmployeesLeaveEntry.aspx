<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeesLeaveEntry" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employees Leave Entries</title>
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { window.radopen("EditEmployeeLeaveEntry.aspx?EmployeeLeaveEntryId=" + id, "EditLeaveEntryDetailDialog"); return false; }
        function ShowAssignForm() { window.radopen("AssignEmployeeLeaveEntry.aspx", "AssignEmployeeLeaveEntry"); return false; }
        function refreshGrid(arg) { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="AssignEmployeeLeaveEntry" runat="server" Title="Assign Employee Leave Entry" NavigateUrl="AssignEmployeeLeaveEntry.aspx" />
                <telerik:RadWindow ID="EditLeaveEntryDetailDialog" runat="server" Title="Edit Employee Leave Entry" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_EmployeeLeaveEntry" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowFilteringByColumn="true" PageSize="50" AllowSorting="true"
            OnNeedDataSource="Grid_EmployeeLeaveEntry_NeedDataSource" OnItemCreated="RadGrid_ItemCreated" OnItemCommand="Grid_EmployeeLeaveEntry_OnItemCommand"
            OnDeleteCommand="Grid_EmployeeLeaveEntry_OnDeleteCommand" OnPreRender="RadGrid_PreRender">
            <MasterTableView DataKeyNames="EmployeeLeaveEntryId" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No leave entries.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Assign Employee Leave Entry" OnClientClick="return ShowAssignForm();" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="EmployeeLeaveEntryId" DataField="EmployeeLeaveEntryId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" SortExpression="EmployeeCode" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" SortExpression="EmployeeName" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCodeInDevice" DataField="EmployeeCodeInDevice" Display="false" />
                    <telerik:GridBoundColumn UniqueName="LeaveTypeName" DataField="LeaveTypeName" HeaderText="Leave Type" SortExpression="LeaveTypeName" />
                    <telerik:GridDateTimeColumn UniqueName="LeaveDate" DataField="LeaveDate" HeaderText="From" DataFormatString="{0:yyyy-MM-dd}" SortExpression="LeaveDate" />
                    <telerik:GridDateTimeColumn UniqueName="ToDate" DataField="ToDate" HeaderText="To" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn UniqueName="LeaveStatus" DataField="LeaveStatus" HeaderText="Day" />
                    <telerik:GridBoundColumn UniqueName="ApplicableSession" DataField="ApplicableSession" HeaderText="Session" />
                    <telerik:GridBoundColumn UniqueName="LeaveApplicationStatus" DataField="LeaveApplicationStatus" HeaderText="Status" />
                    <telerik:GridBoundColumn UniqueName="ApprovedBy" DataField="ApprovedBy" HeaderText="Approved By" />
                    <telerik:GridBoundColumn UniqueName="Remarks" DataField="Remarks" AllowFiltering="false" HeaderText="Remarks" />
                    <telerik:GridBoundColumn UniqueName="IsAutoDeduct" DataField="IsAutoDeduct" Display="false" />
                    <telerik:GridTemplateColumn UniqueName="DeleteColumn">
                        <ItemTemplate><asp:ImageButton ID="btn_Delete" runat="server" CommandName="Delete" AlternateText="Delete" ImageUrl="~/Images/delete.png" OnClientClick="return confirm('Delete this leave entry?');" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

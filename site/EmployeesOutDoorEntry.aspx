<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeesOutDoorEntry" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employees OutDoor Entries</title>
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { window.radopen("EditEmployeeODEntry.aspx?EmployeeSpecialEntryId=" + id, "EditODEntryDetailDialog"); return false; }
        function ShowAssignForm() { window.radopen("AssignEmployeeOutDoorEntry.aspx", "AssignEmployeeOutDoorEntry"); return false; }
        function refreshGrid(arg) { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="AssignEmployeeOutDoorEntry" runat="server" Title="Assign Employee OutDoor Entry" NavigateUrl="AssignEmployeeOutDoorEntry.aspx" />
                <telerik:RadWindow ID="EditODEntryDetailDialog" runat="server" Title="Edit Employee OutDoor Entry" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_EmployeeODEntry" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowFilteringByColumn="true" PageSize="50" AllowSorting="true"
            OnNeedDataSource="Grid_EmployeeODEntry_NeedDataSource" OnItemCreated="RadGrid_ItemCreated" OnDeleteCommand="Grid_EmployeeODEntry_OnDeleteCommand" OnPreRender="RadGrid_PreRender">
            <MasterTableView DataKeyNames="EmployeeSpecialEntryId" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No outdoor entries.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Assign Employee OutDoor Entry" OnClientClick="return ShowAssignForm();" />
                    <asp:LinkButton ID="btnRefresh" runat="server" CommandName="RebindGrid" Text="Refresh" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="EmployeeSpecialEntryId" DataField="EmployeeSpecialEntryId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" SortExpression="EmployeeCode" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" SortExpression="EmployeeName" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCodeInDevice" DataField="EmployeeCodeInDevice" Display="false" />
                    <telerik:GridBoundColumn UniqueName="OutDoorType" DataField="OutDoorType" HeaderText="Type" />
                    <telerik:GridDateTimeColumn UniqueName="SpecialEntryDate" DataField="SpecialEntryDate" HeaderText="From" DataFormatString="{0:yyyy-MM-dd}" SortExpression="SpecialEntryDate" />
                    <telerik:GridDateTimeColumn UniqueName="ToDate" DataField="ToDate" HeaderText="To" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn UniqueName="BeginTime" DataField="BeginTime" HeaderText="Begin" />
                    <telerik:GridBoundColumn UniqueName="EndTime" DataField="EndTime" HeaderText="End" />
                    <telerik:GridBoundColumn UniqueName="Duration" DataField="Duration" HeaderText="Minutes" />
                    <telerik:GridBoundColumn UniqueName="ApplicableSession" DataField="ApplicableSession" HeaderText="Session" />
                    <telerik:GridBoundColumn UniqueName="ApprovedBy" DataField="ApprovedBy" HeaderText="Approved By" />
                    <telerik:GridBoundColumn UniqueName="Remarks" DataField="Remarks" AllowFiltering="false" HeaderText="Remarks" />
                    <telerik:GridTemplateColumn UniqueName="DeleteColumn">
                        <ItemTemplate><asp:ImageButton ID="btn_Delete" runat="server" CommandName="Delete" AlternateText="Delete" ImageUrl="~/Images/delete.png" OnClientClick="return confirm('Delete this outdoor entry?');" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeDetails" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Details</title>
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { window.radopen("EditEmployeeDetails.aspx?EmployeeId=" + id, "UserListDialog"); return false; }
        function ShowInsertForm() { window.radopen("EditEmployeeDetails.aspx?EmployeeId=0", "UserListDialog"); return false; }
        function refreshGrid(arg) { $find("RadAjaxManager1").ajaxRequest(arg ? "RebindAndNavigate" : "Rebind"); }
        function OpenImport(action) { window.radopen("ImportEmployeeDetails.aspx?ActionName=" + action, "UserListDialog"); return false; }
        function OpenExport(action) { window.location.href = "ExportEmployeeDetails.aspx?ActionName=" + action; return false; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" Title="Employee Details" />
            </Windows>
        </telerik:RadWindowManager>
        <asp:HiddenField ID="hdn_ActionName" runat="server" />
        <telerik:RadMenu ID="RadMenu1" runat="server" OnItemClick="RadMenu1_ItemClick">
            <Items>
                <telerik:RadMenuItem Text="Update Selected">
                    <Items>
                        <telerik:RadMenuItem Text="Update Company" />
                        <telerik:RadMenuItem Text="Update Department" />
                        <telerik:RadMenuItem Text="Update Category" />
                        <telerik:RadMenuItem Text="Update Designation" />
                        <telerik:RadMenuItem Text="Update Employment Type" />
                        <telerik:RadMenuItem Text="Update Grade" />
                        <telerik:RadMenuItem Text="Update Team" />
                        <telerik:RadMenuItem Text="Update Status" />
                        <telerik:RadMenuItem Text="Update ShiftRoster" />
                        <telerik:RadMenuItem Text="Update Shift Group" />
                        <telerik:RadMenuItem Text="Update Multi Shift Group" />
                        <telerik:RadMenuItem Text="Update Holiday Group" />
                        <telerik:RadMenuItem Text="Update Shift Type" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Text="View Employee History" />
            </Items>
        </telerik:RadMenu>
        <telerik:RadGrid ID="Grid_Employee" runat="server" AllowPaging="true" AllowFilteringByColumn="true" AllowSorting="true" PageSize="50" AllowMultiRowSelection="true" AutoGenerateColumns="false"
            OnNeedDataSource="Grid_Employee_NeedDataSource" OnSortCommand="Grid_Employee_SortCommand" OnDeleteCommand="Grid_Employee_OnDeleteCommand" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeId,EmployeeCode" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No employees.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add New Employee" OnClientClick="return ShowInsertForm();" />
                    <asp:LinkButton ID="lnk_ImportEmployee" runat="server" Text="Import Employee" OnClientClick="return OpenImport('ImportEmployeeDetails');" />
                    <asp:LinkButton ID="lnk_ImportEmployeeOther" runat="server" Text="Import Employee Other Details" OnClientClick="return OpenImport('ImportEmployeeOtherDetails');" />
                    <asp:LinkButton ID="lnk_ExportEmployee" runat="server" Text="Export Employee" OnClientClick="return OpenExport('ExportEmployeeDetails');" />
                    <asp:LinkButton ID="lnk_ExportEmployeeOther" runat="server" Text="Export Employee Other Details" OnClientClick="return OpenExport('ExportEmployeeOtherDetails');" />
                    <asp:LinkButton ID="lnk_DeleteSelected" runat="server" Text="Delete Selected" OnClick="DeleteSelectedemployees_click" OnClientClick="return confirm('Delete the selected employees?');" />
                    <asp:LinkButton ID="btn_AssignReportingManager" runat="server" Text="Assign Reporting Manager" OnClick="btn_AssignReportingManager_OnClick" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridBoundColumn UniqueName="EmployeeId" DataField="EmployeeId" HeaderText="Id" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" SortExpression="EmployeeCode" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" SortExpression="EmployeeName" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCodeInDevice" DataField="EmployeeCodeInDevice" HeaderText="Device Code" />
                    <telerik:GridBoundColumn UniqueName="CompanySName" DataField="CompanySName" HeaderText="Company" SortExpression="CompanySName" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department" SortExpression="DepartmentSName" />
                    <telerik:GridBoundColumn UniqueName="CategorySName" DataField="CategorySName" HeaderText="Category" SortExpression="CategorySName" />
                    <telerik:GridBoundColumn UniqueName="Designation" DataField="Designation" HeaderText="Designation" SortExpression="Designation" />
                    <telerik:GridBoundColumn UniqueName="Status" DataField="Status" HeaderText="Status" SortExpression="Status" />
                    <telerik:GridDateTimeColumn UniqueName="DOJ" DataField="DOJ" HeaderText="Date of Joining" DataFormatString="{0:dd-MMM-yyyy}" SortExpression="DOJ" />
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridTemplateColumn UniqueName="DeleteColumn">
                        <ItemTemplate><asp:ImageButton ID="btn_Delete" runat="server" CommandName="Delete" AlternateText="Delete" ImageUrl="~/Images/delete.png" OnClientClick="return confirm('Delete this employee?');" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadWindow ID="Wnd_EmployeeSetOption" runat="server" Title="Update">
            <ContentTemplate>
                <asp:Label ID="lbl_Options1" runat="server" /> <asp:DropDownList ID="drp_SetOptions" runat="server" />
                <asp:Button ID="btn_ChangeValue" runat="server" Text="Update" OnClick="btn_ChangeValue_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
        <telerik:RadWindow ID="Wnd_EmployeeSetOption2" runat="server" Title="Update">
            <ContentTemplate>
                <asp:Label ID="lbl_Options2" runat="server" /> <asp:DropDownList ID="drp_SetOptions2" runat="server" />
                <asp:Button ID="btn_ChangeValue2" runat="server" Text="Update" OnClick="btn_ChangeValue2_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

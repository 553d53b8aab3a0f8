<%@ Page Language="C#" AutoEventWireup="true" Inherits="RoleGroups" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Role Groups</title>
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { window.radopen("AddEditRoleGroup.aspx?RoleGroupId=" + id, "EmployeeRoleGroups"); return false; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_EmployeeRoleGroups" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_EmployeeRoleGroups_NeedDataSource" OnItemCreated="Grid_EmployeeRoleGroups_ItemCreated" OnDeleteCommand="Grid_EmployeeRoleGroups_OnDeleteCommand">
            <MasterTableView DataKeyNames="RoleGroupId" AutoGenerateColumns="false" NoMasterRecordsText="No role groups.">
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="RoleGroupName" DataField="RoleGroupName" HeaderText="Role Group" />
                    <telerik:GridBoundColumn UniqueName="Description" DataField="Description" HeaderText="Description" />
                    <telerik:GridBoundColumn UniqueName="RoleGroupId" DataField="RoleGroupId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this role group?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

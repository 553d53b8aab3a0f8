<%@ Page Language="C#" AutoEventWireup="true" Inherits="Departments" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Departments</title>
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { window.radopen("AddEditDepartmentDetails.aspx?DepartmentId=" + id, "UserListDialog"); return false; }
        function refreshGrid(arg) { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_Department" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_Department_NeedDataSource" OnItemCreated="Grid_Department_ItemCreated" OnDeleteCommand="Grid_Department_OnDeleteCommand">
            <MasterTableView DataKeyNames="DepartmentId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add Department" OnClientClick="return ShowEditForm('0','-1');" />
                    <asp:LinkButton ID="btnRefresh" runat="server" Text="Refresh" CommandName="RebindGrid" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="DepartmentFName" DataField="DepartmentFName" HeaderText="Department Name" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department Short Name" />
                    <telerik:GridBoundColumn UniqueName="Description" DataField="Description" HeaderText="Description" />
                    <telerik:GridBoundColumn UniqueName="DepartmentId" DataField="DepartmentId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this department?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="MultiShiftShiftGroup" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Multi Shift Groups</title>
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { window.radopen("AddEditMultiShiftGroup.aspx?MultiShiftGroupId=" + id, "AddEditShiftGroup"); return false; }
        function refreshGrid(arg) { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadFormDecorator ID="FormDecorator1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="AddEditShiftGroup" runat="server" Title="Multi Shift Group" NavigateUrl="AddEditMultiShiftGroup.aspx" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_EmployeeShiftGroup" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_EmployeeShiftGroup_NeedDataSource" OnItemCreated="Grid_EmployeeShiftGroup_ItemCreated" OnDeleteCommand="Grid_EmployeeShiftGroup_OnDeleteCommand">
            <MasterTableView DataKeyNames="MultiShiftGroupId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add Multi Shift Group" OnClientClick="return ShowEditForm('0','-1');" />
                    <asp:LinkButton ID="btnRefresh" runat="server" Text="Refresh" CommandName="RebindGrid" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="MultiShiftGroupFName" DataField="MultiShiftGroupFName" HeaderText="Multi Shift Group" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftGroupSName" DataField="MultiShiftGroupSName" HeaderText="Code" />
                    <telerik:GridBoundColumn UniqueName="MultiShiftGroupId" DataField="MultiShiftGroupId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this multi shift group?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Categories" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Categories</title>
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { window.radopen("AddEditCategoryDetails.aspx?CategoryId=" + id, "UserListDialog"); return false; }
        function refreshGrid(arg) { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_Category" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_Category_NeedDataSource" OnItemCreated="Grid_Category_ItemCreated" OnDeleteCommand="Grid_Category_OnDeleteCommand">
            <MasterTableView DataKeyNames="CategoryId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add Category" OnClientClick="return ShowEditForm('0','-1');" />
                    <asp:LinkButton ID="btnRefresh" runat="server" Text="Refresh" CommandName="RebindGrid" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="CategoryName" DataField="CategoryName" HeaderText="Category Name" />
                    <telerik:GridBoundColumn UniqueName="CategorySName" DataField="CategorySName" HeaderText="Short Name" />
                    <telerik:GridBoundColumn UniqueName="CategoryId" DataField="CategoryId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this category?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

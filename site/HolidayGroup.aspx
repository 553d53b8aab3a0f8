<%@ Page Language="C#" AutoEventWireup="true" Inherits="HolidayGroup" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Holiday Group</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server">
            <script type="text/javascript">
                function ShowEditForm(id, rowIndex) { window.radopen("AddEditHolidayGroupDetails.aspx?HolidayGroupId=" + id, "UserListDialog"); return false; }
                function refreshGrid(arg) { window.location.href = window.location.href; }
            </script>
        </telerik:RadCodeBlock>
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" Title="Holiday Group Details" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_HolidayGroup" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_HolidayGroup_NeedDataSource" OnItemCreated="Grid_HolidayGroup_Created" OnDeleteCommand="Grid_HolidayGroup_OnDeleteCommand">
            <MasterTableView DataKeyNames="HolidayGroupId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add Holiday Group" OnClientClick="return ShowEditForm('0','-1');" />
                    <asp:LinkButton ID="btnRefresh" runat="server" Text="Refresh" CommandName="RebindGrid" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="HolidayGroupName" DataField="HolidayGroupName" HeaderText="Holiday Group Name" />
                    <telerik:GridBoundColumn UniqueName="HolidayGroupCode" DataField="HolidayGroupCode" HeaderText="Short Name" />
                    <telerik:GridBoundColumn UniqueName="Description" DataField="Description" HeaderText="Description" />
                    <telerik:GridBoundColumn UniqueName="HolidayGroupId" DataField="HolidayGroupId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this holiday group?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Shifts" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shifts</title>
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { window.radopen("AddEditshiftDetails.aspx?ShiftId=" + id, "UserListDialog"); return false; }
        function refreshGrid(arg) { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_Shift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_Shift_NeedDataSource" OnItemCreated="Grid_Shift_temCreated" OnDeleteCommand="Grid_Shift_OnDeleteCommand">
            <MasterTableView DataKeyNames="ShiftId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add Shift" OnClientClick="return ShowEditForm('0','-1');" />
                    <asp:LinkButton ID="btnRefresh" runat="server" Text="Refresh" CommandName="RebindGrid" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="ShiftName" DataField="ShiftName" HeaderText="Shift Name" />
                    <telerik:GridBoundColumn UniqueName="ShiftCode" DataField="ShiftCode" HeaderText="Shift Code" />
                    <telerik:GridBoundColumn UniqueName="BeginTime" DataField="BeginTime" HeaderText="Begin Time" />
                    <telerik:GridBoundColumn UniqueName="EndTime" DataField="EndTime" HeaderText="End Time" />
                    <telerik:GridBoundColumn UniqueName="ShiftDuration" DataField="ShiftDuration" HeaderText="Duration (min)" />
                    <telerik:GridBoundColumn UniqueName="ShiftId" DataField="ShiftId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this shift?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

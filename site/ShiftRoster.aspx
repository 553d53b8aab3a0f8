<%@ Page Language="C#" AutoEventWireup="true" Inherits="ShiftRoster" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shift Roster</title>
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { window.radopen("AddEditShiftRoster.aspx?ShiftRotationMasterId=" + id, "UserListDialog"); return false; }
        function refreshGrid(arg) { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_EmployeeShiftRoster" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_EmployeeShiftRoster_NeedDataSource" OnItemCreated="Grid_EmployeeShiftRoster_ItemCreated" OnDeleteCommand="Grid_EmployeeShiftRoster_OnDeleteCommand">
            <MasterTableView DataKeyNames="ShiftRotationMasterId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add Shift Roster" OnClientClick="return ShowEditForm('0','-1');" />
                    <asp:LinkButton ID="btnRefresh" runat="server" Text="Refresh" CommandName="RebindGrid" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="TemplateEditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="ShiftRotationMasterName" DataField="ShiftRotationMasterName" HeaderText="Roster Name" />
                    <telerik:GridBoundColumn UniqueName="SHIFTROTATIONTYPE" DataField="SHIFTROTATIONTYPE" HeaderText="Type" />
                    <telerik:GridBoundColumn UniqueName="BeginDay" DataField="BeginDay" HeaderText="Begin Day" DataFormatString="{0:dd-MMM-yyyy}" />
                    <telerik:GridBoundColumn UniqueName="EndDay" DataField="EndDay" HeaderText="End Day" DataFormatString="{0:dd-MMM-yyyy}" />
                    <telerik:GridBoundColumn UniqueName="ShiftRotationMasterId" DataField="ShiftRotationMasterId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this shift roster?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

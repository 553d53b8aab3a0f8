<%@ Page Language="C#" AutoEventWireup="true" Inherits="AttendanceMonth" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Attendance Month</title>
    <script type="text/javascript">
        function ShowEditForm(id, rowIndex) { window.radopen("AddEditAttMonthDetails.aspx?PayrollMonthId=" + id, "UserListDialog"); return false; }
        function refreshGrid(arg) { window.location.href = window.location.href; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="UserListDialog" runat="server" Title="Attendance Month Details" />
            </Windows>
        </telerik:RadWindowManager>
        <telerik:RadGrid ID="Grid_AttMonth" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnNeedDataSource="Grid_AttMonth_NeedDataSource" OnItemCreated="Grid_AttMonth_ItemCreated" OnDeleteCommand="Grid_AttMonth_OnDeleteCommand">
            <MasterTableView DataKeyNames="PayrollMonthId" CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add Month" OnClientClick="return ShowEditForm('0','-1');" />
                    <asp:LinkButton ID="btnRefresh" runat="server" Text="Refresh" CommandName="RebindGrid" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Edit" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="PayrollMonth" DataField="PayrollMonth" HeaderText="AttMonth" DataFormatString="{0:MMM-yyyy}" />
                    <telerik:GridBoundColumn UniqueName="PayrollBeginDate" DataField="PayrollBeginDate" HeaderText="AttMonth Begin Date" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn UniqueName="PayrollEndDate" DataField="PayrollEndDate" HeaderText="End Date" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridCheckBoxColumn UniqueName="IsAttendanceLocked" DataField="IsAttendanceLocked" HeaderText="Attendance Locked" />
                    <telerik:GridBoundColumn UniqueName="PayrollMonthId" DataField="PayrollMonthId" Display="false" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" Text="Delete" ConfirmText="Delete this month?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeesDeviceLogsWithAttPhoto" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employees Device Logs</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <script type="text/javascript">
            function ShowEditForm(userId, logDate, deviceId, rowIndex) { window.radopen("AssignEmployeesDeviceLogs.aspx?UserId=" + encodeURIComponent(userId) + "&LogDate=" + encodeURIComponent(logDate) + "&DeviceId=" + deviceId, "AssignEmployeesDeviceLogs"); return false; }
        </script>
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="AssignEmployeesDeviceLogs" runat="server" Title="Assign Employee Manual Entry" NavigateUrl="AssignEmployeesDeviceLogs.aspx" />
            </Windows>
        </telerik:RadWindowManager>
        Month <asp:DropDownList ID="drp_Month" runat="server" />
        Year <asp:DropDownList ID="drp_Year" runat="server" />
        <telerik:RadButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_OnClick" />
        <telerik:RadGrid ID="Grid_EmployeeDeviceLogs" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="500" AllowSorting="true"
            OnNeedDataSource="Grid_EmployeeDeviceLogs_NeedDataSource" OnDeleteCommand="Grid_EmployeeDeviceLogs_OnDeleteCommand" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="UserId,LogDate,DeviceId" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No device logs in this month.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnInitInsert" runat="server" Text="Add Employee Manual Entry" OnClientClick="return ShowEditForm('','',5,-1);" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="EditColumn">
                        <ItemTemplate><asp:HyperLink ID="EditLink" runat="server" Text="Assign" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="Name" DataField="Name" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="Company" DataField="Company" HeaderText="Company" />
                    <telerik:GridBoundColumn UniqueName="Department" DataField="Department" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="LogDate" DataField="LogDate" HeaderText="Log Date" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                    <telerik:GridBoundColumn UniqueName="AttDirection" DataField="AttDirection" HeaderText="Direction" />
                    <telerik:GridBoundColumn UniqueName="DeviceSName" DataField="DeviceSName" HeaderText="Device" />
                    <telerik:GridImageColumn UniqueName="AttImage" HeaderText="Photo" />
                    <telerik:GridBoundColumn UniqueName="UserId" DataField="UserId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="DeviceId" DataField="DeviceId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="DeviceLogId" DataField="DeviceLogId" Display="false" />
                    <telerik:GridTemplateColumn UniqueName="DeleteColumn">
                        <ItemTemplate><asp:ImageButton ID="btn_Delete" runat="server" CommandName="Delete" AlternateText="Delete" OnClientClick="return confirm('Delete this manual entry?');" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

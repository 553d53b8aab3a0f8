<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeAttendanceRegister" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Attendance Register</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server" />
        Month <asp:DropDownList ID="drp_Month" runat="server" />
        Year <asp:DropDownList ID="drp_Year" runat="server" />
        <telerik:RadButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_OnClick" />
        <asp:LinkButton ID="ExportToExcel" runat="server" Text="Export to CSV" OnClick="ExportToExcel_Click" />
        <telerik:RadGrid ID="Grid_EmployeeAttendanceRegister" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowFilteringByColumn="true" AllowCustomPaging="true" PageSize="500"
            OnNeedDataSource="Grid_EmployeeAttendanceRegister_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnItemCommand="Grid_EmployeeAttendanceRegister_OnItemCommand" OnItemCreated="RadGrid_ItemCreated">
            <ClientSettings><Selecting CellSelectionMode="MultiCell" /></ClientSettings>
            <MasterTableView DataKeyNames="EmployeeId" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No attendance for this month.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="lnk_ExportExcel" runat="server" CommandName="ExportToExcel" Text="Export to Excel" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridBoundColumn UniqueName="EmployeeId" DataField="EmployeeId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="CompanySName" DataField="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="Day1Status" DataField="Day1Status" AllowFiltering="false" HeaderText="1" />
                    <telerik:GridBoundColumn UniqueName="Day2Status" DataField="Day2Status" AllowFiltering="false" HeaderText="2" />
                    <telerik:GridBoundColumn UniqueName="Day3Status" DataField="Day3Status" AllowFiltering="false" HeaderText="3" />
                    <telerik:GridBoundColumn UniqueName="Day4Status" DataField="Day4Status" AllowFiltering="false" HeaderText="4" />
                    <telerik:GridBoundColumn UniqueName="Day5Status" DataField="Day5Status" AllowFiltering="false" HeaderText="5" />
                    <telerik:GridBoundColumn UniqueName="Day6Status" DataField="Day6Status" AllowFiltering="false" HeaderText="6" />
                    <telerik:GridBoundColumn UniqueName="Day7Status" DataField="Day7Status" AllowFiltering="false" HeaderText="7" />
                    <telerik:GridBoundColumn UniqueName="Day8Status" DataField="Day8Status" AllowFiltering="false" HeaderText="8" />
                    <telerik:GridBoundColumn UniqueName="Day9Status" DataField="Day9Status" AllowFiltering="false" HeaderText="9" />
                    <telerik:GridBoundColumn UniqueName="Day10Status" DataField="Day10Status" AllowFiltering="false" HeaderText="10" />
                    <telerik:GridBoundColumn UniqueName="Day11Status" DataField="Day11Status" AllowFiltering="false" HeaderText="11" />
                    <telerik:GridBoundColumn UniqueName="Day12Status" DataField="Day12Status" AllowFiltering="false" HeaderText="12" />
                    <telerik:GridBoundColumn UniqueName="Day13Status" DataField="Day13Status" AllowFiltering="false" HeaderText="13" />
                    <telerik:GridBoundColumn UniqueName="Day14Status" DataField="Day14Status" AllowFiltering="false" HeaderText="14" />
                    <telerik:GridBoundColumn UniqueName="Day15Status" DataField="Day15Status" AllowFiltering="false" HeaderText="15" />
                    <telerik:GridBoundColumn UniqueName="Day16Status" DataField="Day16Status" AllowFiltering="false" HeaderText="16" />
                    <telerik:GridBoundColumn UniqueName="Day17Status" DataField="Day17Status" AllowFiltering="false" HeaderText="17" />
                    <telerik:GridBoundColumn UniqueName="Day18Status" DataField="Day18Status" AllowFiltering="false" HeaderText="18" />
                    <telerik:GridBoundColumn UniqueName="Day19Status" DataField="Day19Status" AllowFiltering="false" HeaderText="19" />
                    <telerik:GridBoundColumn UniqueName="Day20Status" DataField="Day20Status" AllowFiltering="false" HeaderText="20" />
                    <telerik:GridBoundColumn UniqueName="Day21Status" DataField="Day21Status" AllowFiltering="false" HeaderText="21" />
                    <telerik:GridBoundColumn UniqueName="Day22Status" DataField="Day22Status" AllowFiltering="false" HeaderText="22" />
                    <telerik:GridBoundColumn UniqueName="Day23Status" DataField="Day23Status" AllowFiltering="false" HeaderText="23" />
                    <telerik:GridBoundColumn UniqueName="Day24Status" DataField="Day24Status" AllowFiltering="false" HeaderText="24" />
                    <telerik:GridBoundColumn UniqueName="Day25Status" DataField="Day25Status" AllowFiltering="false" HeaderText="25" />
                    <telerik:GridBoundColumn UniqueName="Day26Status" DataField="Day26Status" AllowFiltering="false" HeaderText="26" />
                    <telerik:GridBoundColumn UniqueName="Day27Status" DataField="Day27Status" AllowFiltering="false" HeaderText="27" />
                    <telerik:GridBoundColumn UniqueName="Day28Status" DataField="Day28Status" AllowFiltering="false" HeaderText="28" />
                    <telerik:GridBoundColumn UniqueName="Day29Status" DataField="Day29Status" AllowFiltering="false" HeaderText="29" />
                    <telerik:GridBoundColumn UniqueName="Day30Status" DataField="Day30Status" AllowFiltering="false" HeaderText="30" />
                    <telerik:GridBoundColumn UniqueName="Day31Status" DataField="Day31Status" AllowFiltering="false" HeaderText="31" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadContextMenu ID="RadContextMenu_AttendanceOverride" runat="server" OnItemClick="RadContextMenu_EmployeeAttendanceOverride_OnItemClick">
            <Targets><telerik:ContextMenuControlTarget ControlID="Grid_EmployeeAttendanceRegister" /></Targets>
            <Items><telerik:RadMenuItem Text="Override Attendance" Value="Override" /></Items>
        </telerik:RadContextMenu>
        <telerik:RadWindow ID="EditAttendanceOverrideDialog" runat="server" Title="Override Attendance">
            <ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        <asp:Label ID="lbl_EmployeCode" runat="server" /> <asp:Label ID="lbl_EmployeName" runat="server" /><br />
                        In <telerik:RadTimePicker ID="dtp_InTime" runat="server" />
                        Out <telerik:RadTimePicker ID="dtp_OutTime" runat="server" /><br />
                        Late By <telerik:RadNumericTextBox ID="txt_LateBy" runat="server" />
                        Early By <telerik:RadNumericTextBox ID="txt_EarlyBy" runat="server" /><br />
                        Work Duration <telerik:RadNumericTextBox ID="txt_WorkDuration" runat="server" />
                        Over Time <telerik:RadNumericTextBox ID="txt_OverTime" runat="server" /><br />
                        Status <asp:DropDownList ID="drp_AttStatus" runat="server">
                            <asp:ListItem Text="Present" Value="P" />
                            <asp:ListItem Text="½Present" Value="½P" />
                            <asp:ListItem Text="Absent" Value="A" />
                            <asp:ListItem Text="WeeklyOff" Value="WO" />
                            <asp:ListItem Text="Holiday" Value="HO" />
                        </asp:DropDownList>
                        <asp:CheckBox ID="chk_IsPreserveAttendance" runat="server" Text="Preserve (skip on recalculation)" /><br />
                        Remarks <asp:TextBox ID="txt_Remarks" runat="server" />
                        <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

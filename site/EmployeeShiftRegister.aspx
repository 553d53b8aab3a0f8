<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeShiftRegister" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Shift Register</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <p>Month <asp:DropDownList ID="drp_Month" runat="server" /> Year <asp:DropDownList ID="drp_Year" runat="server" />
           <asp:Label ID="lbl_EmployeeCode" runat="server" Text="Employee Code" /> <asp:TextBox ID="txt_EmployeeCode" runat="server" />
           <asp:Label ID="lbl_EmployeeName" runat="server" Text="Employee Name" /> <asp:TextBox ID="txt_EmployeeName" runat="server" /></p>
        <p><asp:Label ID="lbl_Company" runat="server" Text="Company" /> <asp:DropDownList ID="drp_Company" runat="server" />
           <asp:Label ID="lbl_Department" runat="server" Text="Department" /> <asp:DropDownList ID="drp_Department" runat="server" />
           <telerik:RadButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_OnClick" /></p>
        <p>Select day cells, then right-click and choose Change Shift.</p>
        <telerik:RadGrid ID="Grid_EmployeeShiftRegister" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowCustomPaging="true" PageSize="50" ExportSettings-IgnorePaging="true"
            OnNeedDataSource="Grid_EmployeeShiftRegister_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnPageIndexChanged="Grid_EmployeeShiftRegister_PageIndexChanged"
            OnItemCommand="Grid_EmployeeShiftRegister_OnItemCommand" OnItemCreated="RadGrid_ItemCreated">
            <ClientSettings><Selecting CellSelectionMode="MultiCell" /></ClientSettings>
            <MasterTableView CommandItemDisplay="Top" AutoGenerateColumns="false">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btnExportToExcel" runat="server" CommandName="ExportToExcel" Text="Export to Excel" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridBoundColumn UniqueName="EmployeeId" DataField="EmployeeId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="CompanySName" DataField="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="Day1Status" DataField="Day1Status" HeaderText="1" />
                    <telerik:GridBoundColumn UniqueName="Day2Status" DataField="Day2Status" HeaderText="2" />
                    <telerik:GridBoundColumn UniqueName="Day3Status" DataField="Day3Status" HeaderText="3" />
                    <telerik:GridBoundColumn UniqueName="Day4Status" DataField="Day4Status" HeaderText="4" />
                    <telerik:GridBoundColumn UniqueName="Day5Status" DataField="Day5Status" HeaderText="5" />
                    <telerik:GridBoundColumn UniqueName="Day6Status" DataField="Day6Status" HeaderText="6" />
                    <telerik:GridBoundColumn UniqueName="Day7Status" DataField="Day7Status" HeaderText="7" />
                    <telerik:GridBoundColumn UniqueName="Day8Status" DataField="Day8Status" HeaderText="8" />
                    <telerik:GridBoundColumn UniqueName="Day9Status" DataField="Day9Status" HeaderText="9" />
                    <telerik:GridBoundColumn UniqueName="Day10Status" DataField="Day10Status" HeaderText="10" />
                    <telerik:GridBoundColumn UniqueName="Day11Status" DataField="Day11Status" HeaderText="11" />
                    <telerik:GridBoundColumn UniqueName="Day12Status" DataField="Day12Status" HeaderText="12" />
                    <telerik:GridBoundColumn UniqueName="Day13Status" DataField="Day13Status" HeaderText="13" />
                    <telerik:GridBoundColumn UniqueName="Day14Status" DataField="Day14Status" HeaderText="14" />
                    <telerik:GridBoundColumn UniqueName="Day15Status" DataField="Day15Status" HeaderText="15" />
                    <telerik:GridBoundColumn UniqueName="Day16Status" DataField="Day16Status" HeaderText="16" />
                    <telerik:GridBoundColumn UniqueName="Day17Status" DataField="Day17Status" HeaderText="17" />
                    <telerik:GridBoundColumn UniqueName="Day18Status" DataField="Day18Status" HeaderText="18" />
                    <telerik:GridBoundColumn UniqueName="Day19Status" DataField="Day19Status" HeaderText="19" />
                    <telerik:GridBoundColumn UniqueName="Day20Status" DataField="Day20Status" HeaderText="20" />
                    <telerik:GridBoundColumn UniqueName="Day21Status" DataField="Day21Status" HeaderText="21" />
                    <telerik:GridBoundColumn UniqueName="Day22Status" DataField="Day22Status" HeaderText="22" />
                    <telerik:GridBoundColumn UniqueName="Day23Status" DataField="Day23Status" HeaderText="23" />
                    <telerik:GridBoundColumn UniqueName="Day24Status" DataField="Day24Status" HeaderText="24" />
                    <telerik:GridBoundColumn UniqueName="Day25Status" DataField="Day25Status" HeaderText="25" />
                    <telerik:GridBoundColumn UniqueName="Day26Status" DataField="Day26Status" HeaderText="26" />
                    <telerik:GridBoundColumn UniqueName="Day27Status" DataField="Day27Status" HeaderText="27" />
                    <telerik:GridBoundColumn UniqueName="Day28Status" DataField="Day28Status" HeaderText="28" />
                    <telerik:GridBoundColumn UniqueName="Day29Status" DataField="Day29Status" HeaderText="29" />
                    <telerik:GridBoundColumn UniqueName="Day30Status" DataField="Day30Status" HeaderText="30" />
                    <telerik:GridBoundColumn UniqueName="Day31Status" DataField="Day31Status" HeaderText="31" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadContextMenu ID="RadContextMenu_AttendanceOverride" runat="server" OnItemClick="RadContextMenu_EmployeeShiftDetails_OnItemClick">
            <Targets><telerik:ContextMenuControlTarget ControlID="Grid_EmployeeShiftRegister" /></Targets>
            <Items><telerik:RadMenuItem Text="Change Shift" Value="ChangeShift" /></Items>
        </telerik:RadContextMenu>
        <telerik:RadWindow ID="EditShifeDetailsDialog" runat="server" Title="Change Shift">
            <ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        Shift <asp:DropDownList ID="drp_Shift" runat="server" />
                        <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

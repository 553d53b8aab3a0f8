<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeLeaveSummary" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Leave Summary</title>
    <script type="text/javascript">
        function ShowImport() { window.radopen("ImportEmployeeLeaveBalance.aspx", "ImportEmployeeLeaveBalance"); return false; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="ImportEmployeeLeaveBalance" runat="server" Title="Import Employee Leave Balance" NavigateUrl="ImportEmployeeLeaveBalance.aspx" />
                <telerik:RadWindow ID="EditLeaveBalanceDialog" runat="server" Title="Edit Actual Leave Balance">
                    <ContentTemplate>
                        <p>Actual Leave Balance <telerik:RadNumericTextBox ID="txt_ActualLeave" runat="server" /></p>
                        <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                        <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                    </ContentTemplate>
                </telerik:RadWindow>
            </Windows>
        </telerik:RadWindowManager>
        <p>Leave service: <asp:Label ID="lbl_RunningMessage" runat="server" /></p>
        <p>Year <asp:DropDownList ID="drp_Year" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_year_OnSelectedIndexChanged" />
           <asp:RadioButtonList ID="rbtnlst_ShowLeaves" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbtnlst_ShowLeaves_OnSelectedIndexChanged">
               <asp:ListItem Value="Leave Taken">Leave Taken</asp:ListItem><asp:ListItem Value="Leave Allowed">Leave Allowed</asp:ListItem>
               <asp:ListItem Value="Leave Balance">Leave Balance</asp:ListItem><asp:ListItem Value="All" Selected="True">All</asp:ListItem></asp:RadioButtonList>
           <telerik:RadButton ID="btn_Import" runat="server" Text="Import Leave Balance" AutoPostBack="false" OnClientClick="return ShowImport();" /></p>
        <p><asp:Label ID="lbl_EmployeeCode" runat="server" Text="Employee Code" /> <asp:TextBox ID="txt_EmployeeCode" runat="server" />
           <asp:Label ID="lbl_EmployeeName" runat="server" Text="Employee Name" /> <asp:TextBox ID="txt_EmployeeName" runat="server" />
           <asp:Label ID="lbl_Company" runat="server" Text="Company" /> <asp:DropDownList ID="drp_Company" runat="server" />
           <asp:Label ID="lbl_Department" runat="server" Text="Department" /> <asp:DropDownList ID="drp_Department" runat="server" />
           <telerik:RadButton ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_OnClick" /></p>
        <telerik:RadContextMenu ID="RadContextMenu_EmployeeLeaveSummary" runat="server" OnItemClick="RadContextMenu_EmployeeLeaveSummary_OnItemClick">
            <Items><telerik:RadMenuItem Text="Edit Actual Leave Balance" /></Items>
        </telerik:RadContextMenu>
        <telerik:RadGrid ID="Grid_EmployeeLeaveSummary" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowCustomPaging="true" ExportSettings-IgnorePaging="true"
            OnNeedDataSource="Grid_EmployeeLeaveSummary_NeedDataSource" OnItemCommand="Grid_EmployeeLeaveSummary_OnItemCommand" OnPageIndexChanged="Grid_EmployeeLeaveSummary_PageIndexChanged">
            <ClientSettings><Selecting CellSelectionMode="MultiCell" /></ClientSettings>
            <MasterTableView DataKeyNames="EmployeeId" CommandItemDisplay="Top" AutoGenerateColumns="false" NoMasterRecordsText="No employees.">
                <CommandItemTemplate>
                    <asp:LinkButton ID="btn_Excel" runat="server" CommandName="ExportToExcel" Text="Excel" />
                    <asp:LinkButton ID="btn_Word" runat="server" CommandName="ExportToWord" Text="Word" />
                    <asp:LinkButton ID="btn_Csv" runat="server" CommandName="ExportToCsv" Text="CSV" />
                    <asp:LinkButton ID="btn_Pdf" runat="server" CommandName="ExportToPdf" Text="PDF" />
                </CommandItemTemplate>
                <Columns>
                    <telerik:GridBoundColumn UniqueName="EmployeeId" DataField="EmployeeId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="CompanySName" DataField="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="LeaveType1Allowed" DataField="LeaveType1Allowed" HeaderText="LeaveType1-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType1Taken" DataField="LeaveType1Taken" HeaderText="LeaveType1-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType1Balance" DataField="LeaveType1Balance" HeaderText="LeaveType1-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType2Allowed" DataField="LeaveType2Allowed" HeaderText="LeaveType2-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType2Taken" DataField="LeaveType2Taken" HeaderText="LeaveType2-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType2Balance" DataField="LeaveType2Balance" HeaderText="LeaveType2-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType3Allowed" DataField="LeaveType3Allowed" HeaderText="LeaveType3-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType3Taken" DataField="LeaveType3Taken" HeaderText="LeaveType3-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType3Balance" DataField="LeaveType3Balance" HeaderText="LeaveType3-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType4Allowed" DataField="LeaveType4Allowed" HeaderText="LeaveType4-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType4Taken" DataField="LeaveType4Taken" HeaderText="LeaveType4-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType4Balance" DataField="LeaveType4Balance" HeaderText="LeaveType4-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType5Allowed" DataField="LeaveType5Allowed" HeaderText="LeaveType5-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType5Taken" DataField="LeaveType5Taken" HeaderText="LeaveType5-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType5Balance" DataField="LeaveType5Balance" HeaderText="LeaveType5-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType6Allowed" DataField="LeaveType6Allowed" HeaderText="LeaveType6-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType6Taken" DataField="LeaveType6Taken" HeaderText="LeaveType6-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType6Balance" DataField="LeaveType6Balance" HeaderText="LeaveType6-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType7Allowed" DataField="LeaveType7Allowed" HeaderText="LeaveType7-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType7Taken" DataField="LeaveType7Taken" HeaderText="LeaveType7-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType7Balance" DataField="LeaveType7Balance" HeaderText="LeaveType7-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType8Allowed" DataField="LeaveType8Allowed" HeaderText="LeaveType8-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType8Taken" DataField="LeaveType8Taken" HeaderText="LeaveType8-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType8Balance" DataField="LeaveType8Balance" HeaderText="LeaveType8-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType9Allowed" DataField="LeaveType9Allowed" HeaderText="LeaveType9-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType9Taken" DataField="LeaveType9Taken" HeaderText="LeaveType9-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType9Balance" DataField="LeaveType9Balance" HeaderText="LeaveType9-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType10Allowed" DataField="LeaveType10Allowed" HeaderText="LeaveType10-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType10Taken" DataField="LeaveType10Taken" HeaderText="LeaveType10-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType10Balance" DataField="LeaveType10Balance" HeaderText="LeaveType10-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType11Allowed" DataField="LeaveType11Allowed" HeaderText="LeaveType11-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType11Taken" DataField="LeaveType11Taken" HeaderText="LeaveType11-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType11Balance" DataField="LeaveType11Balance" HeaderText="LeaveType11-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType12Allowed" DataField="LeaveType12Allowed" HeaderText="LeaveType12-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType12Taken" DataField="LeaveType12Taken" HeaderText="LeaveType12-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType12Balance" DataField="LeaveType12Balance" HeaderText="LeaveType12-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType13Allowed" DataField="LeaveType13Allowed" HeaderText="LeaveType13-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType13Taken" DataField="LeaveType13Taken" HeaderText="LeaveType13-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType13Balance" DataField="LeaveType13Balance" HeaderText="LeaveType13-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType14Allowed" DataField="LeaveType14Allowed" HeaderText="LeaveType14-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType14Taken" DataField="LeaveType14Taken" HeaderText="LeaveType14-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType14Balance" DataField="LeaveType14Balance" HeaderText="LeaveType14-Balance" />
                    <telerik:GridBoundColumn UniqueName="LeaveType15Allowed" DataField="LeaveType15Allowed" HeaderText="LeaveType15-Allowed" />
                    <telerik:GridBoundColumn UniqueName="LeaveType15Taken" DataField="LeaveType15Taken" HeaderText="LeaveType15-Taken" />
                    <telerik:GridBoundColumn UniqueName="LeaveType15Balance" DataField="LeaveType15Balance" HeaderText="LeaveType15-Balance" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeAnnualLeaveAccrual" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Carry Forward Employee Leave</title></head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <p>Leave Type <asp:DropDownList ID="drp_LeaveType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_LeaveType_OnSelectedIndexChanged" />
           Year <asp:DropDownList ID="drp_Year" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_Year_OnSelectedIndexChanged" />
           <asp:CheckBox ID="chk_CheckForthisYear" runat="server" Text="Limit the opening balance to the carry forward limit" AutoPostBack="true" OnCheckedChanged="chk_CheckForthisYear_CheckedChanged" />
           <telerik:RadButton ID="btn_CreditEmployeeLeaveEntry" runat="server" Text="Carry Forward" OnClick="btn_CreditEmployeeLeaveEntry_OnClick" /></p>
        <telerik:RadGrid ID="Grid_Employee" runat="server" AllowPaging="true" PageSize="50" AllowMultiRowSelection="true" AutoGenerateColumns="false"
            OnNeedDataSource="Grid_Employee_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeId" AutoGenerateColumns="false" NoMasterRecordsText="No employees with a balance to carry forward.">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridBoundColumn UniqueName="EmployeeId" DataField="EmployeeId" Display="false" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="TotalCredited" DataField="TotalCredited" HeaderText="Credited" />
                    <telerik:GridBoundColumn UniqueName="TotalTaken" DataField="TotalTaken" HeaderText="Taken" />
                    <telerik:GridBoundColumn UniqueName="SelectedYearRemainingBalance" DataField="SelectedYearRemainingBalance" HeaderText="Year Remaining" />
                    <telerik:GridBoundColumn UniqueName="RemainingBalance" DataField="RemainingBalance" HeaderText="Balance" />
                    <telerik:GridBoundColumn UniqueName="CarryForward" DataField="CarryForward" HeaderText="Carry Forward" />
                    <telerik:GridBoundColumn UniqueName="LeaveLapse" DataField="LeaveLapse" HeaderText="Lapse" />
                    <telerik:GridBoundColumn UniqueName="OpeningBalance" DataField="OpeningBalance" HeaderText="Next Year Opening" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

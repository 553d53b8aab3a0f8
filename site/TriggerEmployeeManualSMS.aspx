<%@ Page Language="C#" AutoEventWireup="true" Inherits="TriggerEmployeeManualSMS" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Manual SMS</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <p>From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></p>
        <p><asp:CheckBox ID="chk_FirstIn" runat="server" Text="First in" /> <asp:CheckBox ID="chk_LastOut" runat="server" Text="Last out" />
           <asp:CheckBox ID="chk_AllInOut" runat="server" Text="All in/out" /> <asp:CheckBox ID="chk_NoPunch" runat="server" Text="No punch" />
           <asp:CheckBox ID="chk_Present" runat="server" Text="Present" /> <asp:CheckBox ID="chk_Absent" runat="server" Text="Absent" />
           <asp:CheckBox ID="chk_Manual" runat="server" Text="Manual" /> <asp:TextBox ID="txt_ManualSMS" runat="server" Width="400px" /></p>
        <p><telerik:RadButton ID="btn_SendSMS" runat="server" Text="Send SMS" OnClick="btn_SendSMS_OnClick" /></p>
        <telerik:RadGrid ID="Grid_Employee" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowSorting="true" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_Employee_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeId" AutoGenerateColumns="false" NoMasterRecordsText="No employees.">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="CompanySName" DataField="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn UniqueName="DepartmentSName" DataField="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn UniqueName="ContactNo" DataField="ContactNo" HeaderText="Contact No" />
                    <telerik:GridBoundColumn UniqueName="EmployeeId" DataField="EmployeeId" Display="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

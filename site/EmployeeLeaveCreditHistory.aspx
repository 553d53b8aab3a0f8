<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeLeaveCreditHistory" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Employee Leave Credit History</title></head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <p>From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
           <asp:Label ID="lbl_EmployeeCode" runat="server" /> <asp:TextBox ID="txt_EmployeeCode" runat="server" />
           <asp:Label ID="lbl_EmployeeName" runat="server" /> <asp:TextBox ID="txt_EmployeeName" runat="server" />
           <asp:Button ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_OnClick" /></p>
        <telerik:RadGrid ID="Grid_EmployeeLeaveCreditHistory" runat="server" AllowPaging="true" PageSize="50" AutoGenerateColumns="false"
            OnNeedDataSource="Grid_EmployeeLeaveCreditHistory_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeLeaveCreditHistoryId" AutoGenerateColumns="false" NoMasterRecordsText="No leave credits.">
                <Columns>
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="LeaveTypeCode" DataField="LeaveTypeCode" HeaderText="Leave Type" />
                    <telerik:GridDateTimeColumn UniqueName="CreditedDate" DataField="CreditedDate" HeaderText="Credited On" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                    <telerik:GridDateTimeColumn UniqueName="CreditedCycle" DataField="CreditedCycle" HeaderText="Credit Cycle" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn UniqueName="Credited" DataField="Credited" HeaderText="Credited" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

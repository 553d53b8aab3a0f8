<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeHistory" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Employee History</title></head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadGrid ID="Grid_EmployeeHistory" runat="server" AllowPaging="true" PageSize="50" AutoGenerateColumns="false" OnNeedDataSource="Grid_EmployeeHistory_NeedDataSource">
            <MasterTableView DataKeyNames="EmployeeHistoryId" AutoGenerateColumns="false" NoMasterRecordsText="No history.">
                <Columns>
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="EmployeeDetails" DataField="EmployeeDetails" HeaderText="Details" />
                    <telerik:GridBoundColumn UniqueName="UpdatedOn" DataField="UpdatedOn" HeaderText="Updated On" DataFormatString="{0:dd-MMM-yyyy HH:mm}" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

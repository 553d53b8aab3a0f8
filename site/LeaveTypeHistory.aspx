<%@ Page Language="C#" AutoEventWireup="true" Inherits="LeaveTypeHistory" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Leave Type History</title></head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_LeaveTypeHistory" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnNeedDataSource="Grid_LeaveTypeHistory_NeedDataSource">
            <MasterTableView DataKeyNames="LeaveTypeHistoryId" AutoGenerateColumns="false" NoMasterRecordsText="No changes recorded.">
                <Columns>
                    <telerik:GridBoundColumn UniqueName="LeaveTypeCode" DataField="LeaveTypeCode" HeaderText="Code" />
                    <telerik:GridBoundColumn UniqueName="LeaveTypeName" DataField="LeaveTypeName" HeaderText="Name" />
                    <telerik:GridBoundColumn UniqueName="LeaveTypeDetails" DataField="LeaveTypeDetails" HeaderText="Details" />
                    <telerik:GridDateTimeColumn UniqueName="UpdatedOn" DataField="UpdatedOn" HeaderText="Updated On" DataFormatString="{0:dd-MMM-yyyy HH:mm}" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

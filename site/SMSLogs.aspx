<%@ Page Language="C#" AutoEventWireup="true" Inherits="SMSLogs" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>SMS Logs</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <p>From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
           <asp:Label ID="lbl_EmployeeCode" runat="server" /> <asp:TextBox ID="txt_EmployeeCode" runat="server" />
           <asp:Label ID="lbl_EmployeeName" runat="server" /> <asp:TextBox ID="txt_EmployeeName" runat="server" />
           Status <asp:DropDownList ID="drp_MessageStatus" runat="server"><asp:ListItem>All</asp:ListItem><asp:ListItem>Success</asp:ListItem><asp:ListItem>Failure</asp:ListItem></asp:DropDownList>
           <asp:Button ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_OnClick" /></p>
        <telerik:RadContextMenu ID="RadMenu1" runat="server" OnItemClick="RadMenu1_ItemClick">
            <Items><telerik:RadMenuItem Text="Resend SMS" Value="Resend" /></Items>
            <Targets><telerik:ContextMenuControlTarget ControlID="Grid_SMSLogs" /></Targets>
        </telerik:RadContextMenu>
        <telerik:RadGrid ID="Grid_SMSLogs" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" AllowSorting="true" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_SMSLogs_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="MessageLogId" AutoGenerateColumns="false" NoMasterRecordsText="No messages.">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="rowselect" />
                    <telerik:GridBoundColumn UniqueName="DownloadDate" DataField="DownloadDate" HeaderText="Sent On" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                    <telerik:GridBoundColumn UniqueName="EmployeeCode" DataField="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn UniqueName="EmployeeName" DataField="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn UniqueName="SMSLogMobileNumber" DataField="SMSLogMobileNumber" HeaderText="Mobile" />
                    <telerik:GridBoundColumn UniqueName="LogDate" DataField="LogDate" HeaderText="Log Date" />
                    <telerik:GridBoundColumn UniqueName="MessageText" DataField="MessageText" HeaderText="Message" />
                    <telerik:GridBoundColumn UniqueName="Status" DataField="Status" HeaderText="Gateway Answer" />
                    <telerik:GridBoundColumn UniqueName="MessageLogId" DataField="MessageLogId" Display="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>

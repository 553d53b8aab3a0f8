<%@ Page Language="C#" AutoEventWireup="true" Inherits="FetchControllerLogsPage" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Fetch Controller Logs</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server" />
        <telerik:RadWindow ID="ParallelDatabaseExportDialog" runat="server" Title="Controller Database" VisibleOnPageLoad="true">
            <ContentTemplate>
                <table>
                    <tr><td>Database type</td><td><asp:DropDownList ID="drp_DatabaseType" runat="server"><asp:ListItem>SQL Server</asp:ListItem><asp:ListItem>Oracle</asp:ListItem></asp:DropDownList></td></tr>
                    <tr><td>Authentication</td><td><asp:DropDownList ID="drp_AuthenticationType" runat="server"><asp:ListItem>Windows Authentication</asp:ListItem><asp:ListItem>SQL Server Authentication</asp:ListItem></asp:DropDownList></td></tr>
                    <tr><td>Server</td><td><asp:TextBox ID="txt_DatabaseServer" runat="server" /></td></tr>
                    <tr><td>Database</td><td><asp:TextBox ID="txt_DatabaseName" runat="server" /></td></tr>
                    <tr><td>User name</td><td><asp:TextBox ID="txt_UserName" runat="server" /></td></tr>
                    <tr><td>Password</td><td><asp:TextBox ID="txt_Password" runat="server" /></td></tr>
                    <tr><td>Service name (Oracle)</td><td><asp:TextBox ID="txt_ServiceName" runat="server" /></td></tr>
                    <tr><td>Port (Oracle)</td><td><asp:TextBox ID="txt_PortNumber" runat="server" /></td></tr>
                    <tr><td>From</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td></tr>
                </table>
                <p><telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" /> <telerik:RadButton ID="btn_TestConnection" runat="server" Text="Test Connection" OnClick="btn_TestConnection_OnClick" />
                   <telerik:RadButton ID="btn_Fetch" runat="server" Text="Fetch Logs" OnClick="btn_Fetch_Click" /> <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" /></p>
                <p><asp:Label ID="lbl_Message" runat="server" /></p>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

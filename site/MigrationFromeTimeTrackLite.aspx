<%@ Page Language="C#" AutoEventWireup="true" Inherits="MigrationFromeTimeTrackLite" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Migration From eTimeTrackLite</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadProgressManager ID="RadProgressManager1" runat="server" />
        <telerik:RadWindow ID="MigrationdDialog" runat="server" Title="Migrate from eTimeTrackLite" VisibleOnPageLoad="true">
            <ContentTemplate>
                <p>eTimeTrackLite database: <asp:DropDownList ID="drp_DatabaseType" runat="server"><asp:ListItem>SQL Server</asp:ListItem><asp:ListItem>Oracle</asp:ListItem></asp:DropDownList>
                   Authentication <asp:DropDownList ID="drp_AuthenTication" runat="server"><asp:ListItem>SQL Server Authentication</asp:ListItem><asp:ListItem>Windows Authentication</asp:ListItem></asp:DropDownList></p>
                <p>Server <asp:TextBox ID="txt_DatabaseServer" runat="server" /> Database <asp:TextBox ID="txt_DatabaseName" runat="server" /> Service (Oracle) <asp:TextBox ID="txt_ServiceName" runat="server" /></p>
                <p>User <asp:TextBox ID="txt_SQLUser" runat="server" /> Password <asp:TextBox ID="txt_SQLPass" runat="server" TextMode="Password" /></p>
                <p>Import: <asp:CheckBox ID="chk_Employee" runat="server" Text="Employees" /> <asp:CheckBox ID="chk_DeviceLogs" runat="server" Text="Device logs" />
                   <asp:CheckBox ID="chk_OutDoorEntries" runat="server" Text="Out-door entries" /> <asp:CheckBox ID="chk_EmployeeLeaveEntries" runat="server" Text="Leave entries" /></p>
                <p><telerik:RadButton ID="btn_TestConnection" runat="server" Text="Test Connection" OnClick="btn_TestConnection_OnClick" />
                   <telerik:RadButton ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
                   <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" /></p>
                <div id="RadProgess" runat="server"><telerik:RadProgressArea ID="RadProgressArea1" runat="server" /></div>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

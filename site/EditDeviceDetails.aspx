<%@ Page Language="C#" AutoEventWireup="true" Inherits="EditDeviceDetails" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Device Details</title>
    <script type="text/javascript">
        function CloseAndRebind(args) { var w = GetRadWindow(); if (w.BrowserWindow !== window && w.BrowserWindow.refreshGrid) w.BrowserWindow.refreshGrid(args); w.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <asp:HiddenField ID="hdn_OldDeviceDirection" runat="server" />
        <table>
            <tr><td>Device Name</td><td><asp:TextBox ID="txt_Name" runat="server" MaxLength="255" /></td></tr>
            <tr><td>Short Name</td><td><asp:TextBox ID="txt_ShortName" runat="server" MaxLength="50" /></td></tr>
            <tr><td>Serial Number</td><td><asp:TextBox ID="txt_SerialNumber" runat="server" MaxLength="50" /></td></tr>
            <tr><td>Direction</td><td><asp:DropDownList ID="drp_Direction" runat="server"><asp:ListItem>In Device</asp:ListItem><asp:ListItem>Out Device</asp:ListItem><asp:ListItem>Alternate In\Out Device</asp:ListItem><asp:ListItem>System Direction(In\Out Device)</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>Connection</td><td><asp:DropDownList ID="drp_ConnectionType" runat="server"><asp:ListItem>TCP/IP</asp:ListItem><asp:ListItem>USB</asp:ListItem></asp:DropDownList> IP Address <asp:TextBox ID="txt_IPAddress" runat="server" /></td></tr>
            <tr><td>Device Type</td><td><asp:RadioButtonList ID="rbtn_DeviveType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">Attendance</asp:ListItem><asp:ListItem>Access</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>Company</td><td><asp:DropDownList ID="drp_Company" runat="server" /></td></tr>
            <tr><td>Location</td><td><asp:DropDownList ID="drp_DeviceLocation" runat="server" /></td></tr>
            <tr><td id="td_Master" runat="server">Master Device</td><td><asp:DropDownList ID="drp_MasterDevice" runat="server" /></td></tr>
            <tr><td>Admin Id</td><td><asp:TextBox ID="txt_AdminId" runat="server" /></td></tr>
            <tr><td>Push</td><td><asp:CheckBox ID="chk_IsRealTime" runat="server" Text="Real time" /> Trans times <asp:TextBox ID="txt_TransTimes" runat="server" /> Time zone <asp:TextBox ID="txt_TimeZone" runat="server" /> Trans interval <asp:TextBox ID="txt_TransInterval" runat="server" /></td></tr>
            <tr><td>Transfer</td><td><asp:CheckBox ID="chk_AttLog" runat="server" Text="AttLog" /> <asp:CheckBox ID="chk_OpLog" runat="server" Text="OpLog" /> <asp:CheckBox ID="chk_AttPhoto" runat="server" Text="AttPhoto" /> <asp:CheckBox ID="chk_EnrollFP" runat="server" Text="EnrollFP" /> <asp:CheckBox ID="chk_EnrollUser" runat="server" Text="EnrollUser" />
                <asp:CheckBox ID="chk_FPImag" runat="server" Text="FPImag" /> <asp:CheckBox ID="chk_ChgUser" runat="server" Text="ChgUser" /> <asp:CheckBox ID="chk_ChgFP" runat="server" Text="ChgFP" /> <asp:CheckBox ID="chk_FACE" runat="server" Text="FACE" /> <asp:CheckBox ID="chk_UserPic" runat="server" Text="UserPic" /></td></tr>
        </table>
        <p><asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" /></p>
    </form>
</body>
</html>

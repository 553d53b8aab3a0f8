<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditRoleGroup" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Role Group Details</title>
    <script type="text/javascript">
        function CloseAndRebind(args) { var w = GetRadWindow(); if (w.BrowserWindow !== window && w.BrowserWindow.refreshGrid) w.BrowserWindow.refreshGrid(args); w.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <fieldset>
            <legend>Role Group Details</legend>
            <p>Role Group Name<br /><asp:TextBox ID="txt_Name" runat="server" MaxLength="50" /></p>
            <p>Description<br /><asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" /></p>
            <p>Employees<br /><asp:CheckBoxList ID="chk_Employees" runat="server" RepeatColumns="3" /></p>
            <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        </fieldset>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditAttMonthDetails" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Attendance Month Details</title>
    <script type="text/javascript">
        function CloseAndRebind(args) { var w = GetRadWindow(); if (w.BrowserWindow !== window && w.BrowserWindow.refreshGrid) w.BrowserWindow.refreshGrid(args); w.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <fieldset>
            <legend id="legend_title" runat="server">Attendance Month Details</legend>
            <p>Month<br /><telerik:RadMonthYearPicker ID="dtp_PayrollMonth" runat="server" /></p>
            <p>Begin Date<br /><telerik:RadDatePicker ID="dtp_PayrollBeginDate" runat="server" /></p>
            <p>End Date<br /><telerik:RadDatePicker ID="dtp_PayrollEndDate" runat="server" /></p>
            <p><asp:CheckBox ID="chk_IsAttendanceLocked" runat="server" Text="Attendance Locked" /></p>
            <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
        </fieldset>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebSMSSettingsPage" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Web SMS Settings</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><th>SMS</th><th>Schedule</th><th>Last run</th><th>Status</th></tr>
            <tr><td><asp:CheckBox ID="chk_IsAllInOut" runat="server" Text="All in/out punches" /></td><td></td>
                <td><telerik:RadDatePicker ID="dtp_AllInOutLastRun" runat="server" /> <asp:Label ID="lbl_AllInOutLastRun" runat="server" /></td><td><asp:Label ID="lbl_AllInOutRunningStatus" runat="server" /></td></tr>
            <tr><td><asp:CheckBox ID="chk_IsPresent" runat="server" Text="Present" /></td><td><telerik:RadTimePicker ID="dtp_PresentScheduleTime" runat="server" /></td>
                <td><telerik:RadDatePicker ID="dtp_PresentLastRun" runat="server" /> <asp:Label ID="lbl_PresentLastRun" runat="server" /></td><td><asp:Label ID="lbl_PresentRunningStatus" runat="server" /></td></tr>
            <tr><td><asp:CheckBox ID="chk_IsAbsent" runat="server" Text="Absent" /></td><td><telerik:RadTimePicker ID="dtp_AbsenttScheduleTime" runat="server" /></td>
                <td><telerik:RadDatePicker ID="dtp_AbsentLastRun" runat="server" /> <asp:Label ID="lbl_AbsentLastRun" runat="server" /></td><td><asp:Label ID="lbl_AbsentRunningStatus" runat="server" /></td></tr>
        </table>
        <p><telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" /></p>
    </form>
</body>
</html>

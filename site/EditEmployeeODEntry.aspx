<%@ Page Language="C#" AutoEventWireup="true" Inherits="EditEmployeeODEntry" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Edit Employee OutDoor Entry</title>
    <script type="text/javascript">
        function CloseAndRebind(args) { var w = GetRadWindow(); if (w.BrowserWindow !== window && w.BrowserWindow.refreshGrid) w.BrowserWindow.refreshGrid(args); w.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <fieldset><legend id="legend_title" runat="server">Employee OutDoor Entry</legend>
        <asp:Label ID="lbl_EmployeeId" runat="server" Visible="false" />
        <asp:HiddenField ID="hdn_OldFromDate" runat="server" /><asp:HiddenField ID="hdn_OldToDate" runat="server" /><asp:HiddenField ID="hdn_EmployeeCodeInDevice" runat="server" />
        <p>Employee <asp:TextBox ID="txt_EmployeeName" runat="server" ReadOnly="true" /> Type <asp:DropDownList ID="drp_OutDoorType" runat="server"><asp:ListItem>Official</asp:ListItem><asp:ListItem>Out of Station</asp:ListItem><asp:ListItem>Training</asp:ListItem></asp:DropDownList> Session <asp:DropDownList ID="drp_Session" runat="server"><asp:ListItem>All</asp:ListItem><asp:ListItem>First</asp:ListItem><asp:ListItem>Second</asp:ListItem></asp:DropDownList></p>
        <p>From <telerik:RadDatePicker ID="DTP_FromDate" runat="server" /> To <telerik:RadDatePicker ID="DTP_ToDate" runat="server" />
           Begin <telerik:RadTimePicker ID="dtp_BeginTime" runat="server" /> End <telerik:RadTimePicker ID="Dtp_EndTime" runat="server" /></p>
        <p><asp:CheckBox ID="chk_IsApproved" runat="server" Text="Approved" Checked="true" /> by <asp:TextBox ID="txt_ApprovedBy" runat="server" />
           Remarks <asp:TextBox ID="txt_Remarks" runat="server" /></p>
        <p><telerik:RadButton ID="btn_Update" runat="server" Text="Save" OnClick="btn_Save_OnClick" /></p>
        </fieldset>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EditEmployeeLeaveEntry" EnableEventValidation="false" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Edit Employee Leave Entry</title>
    <script type="text/javascript">
        function CloseAndRebind(args) { var w = GetRadWindow(); if (w.BrowserWindow !== window && w.BrowserWindow.refreshGrid) w.BrowserWindow.refreshGrid(args); w.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <asp:Label ID="lbl_EmployeeId" runat="server" Visible="false" />
        <p>Employee <asp:TextBox ID="txt_EmployeeName" runat="server" ReadOnly="true" /> Leave Type <asp:DropDownList ID="drp_LeaveType" runat="server" /></p>
        <p>From <telerik:RadDatePicker ID="DTP_FromDate" runat="server" /> To <telerik:RadDatePicker ID="DTP_ToDate" runat="server" /></p>
        <p><asp:RadioButtonList ID="rbtnlist_DayType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1.00" Selected="True">Full Day</asp:ListItem><asp:ListItem Value="0.50">Half Day</asp:ListItem></asp:RadioButtonList> Session <asp:DropDownList ID="drp_Session" runat="server"><asp:ListItem>All</asp:ListItem><asp:ListItem>First</asp:ListItem><asp:ListItem>Second</asp:ListItem></asp:DropDownList></p>
        <p><asp:CheckBox ID="chk_IsApproved" runat="server" Text="Approved" Checked="true" /> by <asp:TextBox ID="txt_ApprovedBy" runat="server" />
           Remarks <asp:TextBox ID="txt_Remarks" runat="server" /></p>
        <p><telerik:RadButton ID="btn_Update" runat="server" Text="Save" OnClick="btn_Save_OnClick" /></p>
    </form>
</body>
</html>

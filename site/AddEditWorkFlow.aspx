<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditApprovalWorkFlowDetails" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Work Flow Details</title>
    <script type="text/javascript">
        function CloseAndRebind(args) { var w = GetRadWindow(); if (w.BrowserWindow !== window && w.BrowserWindow.refreshGrid) w.BrowserWindow.refreshGrid(args); w.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <p>Entity Type <asp:DropDownList ID="drp_EntityType" runat="server"><asp:ListItem>Leave</asp:ListItem><asp:ListItem>Out Door</asp:ListItem><asp:ListItem>Attendance Regularization</asp:ListItem></asp:DropDownList></p>
        <p>Work Flow Name <asp:TextBox ID="txt_WorkFlowName" runat="server" MaxLength="50" /></p>
        <p>Description <asp:TextBox ID="txt_WorkFlowDescription" runat="server" MaxLength="50" /></p>
        <p>First Approver <asp:DropDownList ID="drp_RoleGroup1Id" runat="server" /></p>
        <p>Second Approver <asp:DropDownList ID="drp_RoleGroup2Id" runat="server" /></p>
        <p>Third Approver <asp:DropDownList ID="drp_RoleGroup3Id" runat="server" /></p>
        <p><telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" /></p>
    </form>
</body>
</html>

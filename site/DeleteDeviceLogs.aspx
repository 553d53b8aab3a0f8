<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeleteDeviceLogs" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Delete Device Logs</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindow ID="DailyDialog" runat="server" Title="Delete Device Logs" VisibleOnPageLoad="true">
            <ContentTemplate>
                Company <asp:DropDownList ID="drp_Company" runat="server" /><br />
                From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" />
                To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" /><br />
                <asp:Button ID="btn_Generate" runat="server" Text="Delete" OnClick="btn_Generate_OnClick" OnClientClick="return confirm('Delete the device logs of this company between these dates?');" />
                <asp:Label ID="lbl_Message" runat="server" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

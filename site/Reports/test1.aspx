<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_test1" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>test1</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadProgressManager ID="RadProgressManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="DailyDialog" runat="server" Title="test1" VisibleOnPageLoad="true">
            <ContentTemplate>
                <asp:CheckBox ID="chk_IsRecalculateAttendance" runat="server" Text="Recalculate Attendance" />
                <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
                <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
                <asp:Label ID="lbl_Message" runat="server" />
                <div id="RadProgess" runat="server"><telerik:RadProgressArea ID="RadProgressArea1" runat="server" /></div>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

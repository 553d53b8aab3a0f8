<%@ Page Language="C#" AutoEventWireup="true" Inherits="progessbar" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Progress</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadProgressManager ID="RadProgressManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="AbnormalitdDialog" runat="server" Title="Attendance Calculation" VisibleOnPageLoad="true">
            <ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <asp:Button ID="btn_Process" runat="server" Text="Process" OnClick="btn_Process_OnClick" />
                        <asp:Label ID="lbl_Process" runat="server" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <div id="RadProgess" runat="server"><telerik:RadProgressArea ID="RadProgressArea1" runat="server" /></div>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

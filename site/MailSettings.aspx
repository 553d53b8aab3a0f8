<%@ Page Language="C#" AutoEventWireup="true" Inherits="MailSettings" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Mail Settings</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="MailSettingsDialog" runat="server" Title="Mail Settings" VisibleOnPageLoad="true">
            <ContentTemplate>
                <p>From e-mail <asp:TextBox ID="txt_FromMailId" runat="server" /></p>
                <p>SMTP server <asp:TextBox ID="txt_SMTPServer" runat="server" /> Port <asp:TextBox ID="txt_SMTPort" runat="server" /> <asp:CheckBox ID="chk_EnableSSL" runat="server" Text="Enable SSL" /></p>
                <p>User name <asp:TextBox ID="txt_UserName" runat="server" /> Password <asp:TextBox ID="txt_Password" runat="server" TextMode="Password" /></p>
                <p><telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                   <telerik:RadButton ID="btn_SendTestMail" runat="server" Text="Send Test Mail" OnClick="btn_SendTestMail_OnClick" />
                   <telerik:RadButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" /></p>
            </ContentTemplate>
        </telerik:RadWindow>
        <telerik:RadWindow ID="TestMailDialog" runat="server" Title="Send Test Mail">
            <ContentTemplate>
                <p>To e-mail <asp:TextBox ID="txt_ToeMailId" runat="server" /></p>
                <p><telerik:RadButton ID="btn_Send" runat="server" Text="Send" OnClick="btn_Send_OnClick" />
                   <telerik:RadButton ID="btn_SendClose" runat="server" Text="Close" OnClick="btn_SendClose_OnClick" /></p>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="eTimeMate_Online._Default" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>torraNia Smart Office - Login</title>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="ralp" runat="server" />
        <div id="Div_Login" runat="server">
            <h2>torraNia Smart Office</h2>
            <p>Login Name<br /><asp:TextBox ID="txt_Login" runat="server" /></p>
            <p>Password<br /><asp:TextBox ID="txt_Password" runat="server" TextMode="Password" /></p>
            <telerik:RadButton ID="btn_Login" runat="server" Text="Login" OnClick="btn_Login_Click" />
            <asp:HyperLink ID="lnk_DatabaseSettings" runat="server" Text="Database Settings" />
            <p><asp:Label ID="lbl_error2" runat="server" ForeColor="Red" /></p>
        </div>
        <telerik:RadWindow ID="LicenseDialog" runat="server" Title="License">
            <ContentTemplate>
                <p>Activation Code<br /><asp:TextBox ID="txt_ActivationCode" runat="server" ReadOnly="true" /></p>
                <p>License Key<br /><asp:TextBox ID="txt_LicenseKey" runat="server" /></p>
                <telerik:RadButton ID="btn_EditLicenseKey" runat="server" Text="Update" OnClick="btn_EditLicenseKey_OnClick" />
                <asp:Label ID="lbl_LicenseMessage" runat="server" />
                <asp:Label ID="lbl_Error" runat="server" />
            </ContentTemplate>
        </telerik:RadWindow>
        <telerik:RadWindow ID="radwindowDropBoxAccount" runat="server" Title="DropBox">
            <ContentTemplate>
                <asp:TextBox ID="txt_DropBoxUserName" runat="server" />
                <asp:TextBox ID="txt_DropBoxPassword" runat="server" TextMode="Password" />
                <telerik:RadButton ID="btn_DropBox" runat="server" Text="Save" OnClick="btn_DropBox_OnClick" />
                <asp:Label ID="lbl_DropBoxError" runat="server" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
